namespace UtilLib
{
	using System;
    using System.Globalization;
	using System.Text;
	
    public class NMEAHelper
	{
		/// <param name="lat"></param>
		/// <param name="lon"></param>
		public static string latlonStr(decimal lat, decimal lon){
			// Gives the ddmm.mmm form, so 52.5 becomes 52.30 and is written as 5230.000. The sign
			// only picks the hemisphere letter.
			lat = Mmath.toMinutes(lat)*100;
            lon = Mmath.toMinutes(lon)*100;
			char s = lat < 0 ? 'S' : 'N';
			char w = lon < 0 ? 'W' : 'E';
			lat = Math.Abs(lat);
			lon = Math.Abs(lon);
			StringBuilder strb = new StringBuilder();
			strb.Append(lat.ToString("0000.000", CultureInfo.InvariantCulture));
			strb.Append(',').Append(s).Append(',');
			strb.Append(lon.ToString("00000.000", CultureInfo.InvariantCulture));
			strb.Append(',').Append(w).Append(',');
			// The trailing comma lets the following field be appended directly.
			return strb.ToString();
		}
		
		/// <summary>
		///  generate $GPGGA...
		/// </summary>
		/// <param name="zeit"></param>
		/// <param name="latlon"></param>
		/// <param name="alt"></param>
		public static string generateGGASentence(string zeit, string latlon, string alt){
			StringBuilder strb = new StringBuilder();
			strb.Append("$GPGGA,");
			strb.Append(zeit);
			strb.Append(',');
			strb.Append(latlon);
			// Fix quality 1, 6 satellites and an HDOP of 4.8 are always written as fixed values.
			strb.Append("1,06,4.8,");
			strb.Append(alt); //m amsl
			strb.Append(",M,48.0,M,,*");
			
			// The checksum must be taken while the builder still ends with '*'.
			int cs = checksum(strb);
			// Writes the checksum as two uppercase hex digits.
			strb.Append(cs.ToString("X2"));
			strb.Append('\r').Append('\n');
			
			return strb.ToString();
			
		}

		/// <summary>
		/// generate $GPRMC...
		/// </summary>
		/// <param name="zeit"></param>
		/// <param name="latlon"></param>
		/// <param name="datum"></param>
		/// <param name="kurs"></param>
		/// <param name="v"></param>
		public static string generateRMCSentence(string zeit, string latlon, string datum, string kurs, string v){
			StringBuilder strb = new StringBuilder();
			strb.Append("$GPRMC,");
			strb.Append(zeit);
			strb.Append(",A,");
			strb.Append(latlon);
			strb.Append(v);
			strb.Append(',');
			strb.Append(kurs);
			strb.Append(',');
			strb.Append(datum);
			strb.Append(",0.3,E,A*");
			//$GPRMC,121653.203,A,5153.8597,N,00705.3955,E,0.59,50.96,050500,0.3,E,A*31
			
			int cs = checksum(strb);
			strb.Append(cs.ToString("X2"));
			strb.Append('\r').Append('\n');
			
			return strb.ToString();
		}
		/** calculate a simple XOR checksum
		 * @return int checksum
		 * @param strb starts with '$' ends with '*'
		 */
		public static int checksum(StringBuilder strb){
			int sum = 0;
			// Starts at 1 and stops before the last character, which skips the leading '$' and the
			// trailing '*'.
			for(int i = 1; i < strb.Length -1; i++){
				sum=sum ^ strb[i];
			}
			
			return sum;					
		}
		
	}
}
