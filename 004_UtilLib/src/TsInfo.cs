using System;

namespace UtilLib
{
	public class TsInfo
	{
		public string name = null;
		/// <summary>
		/// xml
		/// </summary>
		public string desc = null;
		
		public string coordinaten =null;
		public string timestamp;
		public string camLongitude;
		public string camLatitude;
		public string camAltitude;
		public string camHeading;
		public string camTilt;
		public string camRoll;
		public string iconcolor;
		
		private static int transparency = 0x7F000000;
		private static int red 			= 0x000000FF;
		private static int green 		= 0x0000FF00;	
		private static int blue 		= 0x00FF0000;	
		
		/// <summary>
		/// val = ZRGBA
		/// </summary>
		/// <param name="igc"></param>
		/// <param name="encodeType"></param>
		/// <remarks>
		/// VarioEncoding: RGB/Alarm-Color: ON OFF
		/// </remarks>
		public TsInfo(DateTime igc, int encodeType)
		{
			if(encodeType == 1){//VarioEncoding
				iconcolor = getVarioEncode(1.0);
			}else if(encodeType == 2){//CircleEncoding
				iconcolor = getCircleEncode(1);				
			}
		}
		
		/*
		 *sinusoidal encoding of the vario
		 *or sink=red,climb=green,climb>4.0=white,sink>4.0=black
		 */
		private string getVarioEncode(double vario){
			//sinusoidal vario: 255 weniger:stärker bei ca -2.6
			double sat = 255*Math.Min(Math.Abs(vario)/4.0, 1.0);
			
			int isaturation =(int)sat;  //weniger:stärker
			// Red is in the low byte, so the int reads as alpha, blue, green, red from top to
			// bottom.
			int val = transparency; 	//flags
			if(vario <= 0.0){ //sink=red or saturated
				// 65792 is 0x10100, which adds the same amount to green and blue so red pales
				// toward white.
				val = val+red + 65792*(255-isaturation);				
			}else{ //climb=green or saturated
				// 65537 is 0x10001, which adds to red and blue. For vario 1.0, sat is 63 and 192
				// is added to each, giving a pale green.
				val = val+green +65537*(255-isaturation);
			}
			
			return val.ToString();
		}
		/// <summary>
		/// encoding of circling: blue
		/// 
		/// </summary>
		/// <param name="cycling"></param>
		/// <returns></returns>
		private string getCircleEncode(int cycling){
			return blue.ToString();
		}
		
		private string getDescriptionText(string v, string kurs, string vario, string om){
			System.Text.StringBuilder strb = new System.Text.StringBuilder();
			strb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
			strb.Append("<tr><td>Zeit:</td>");
			strb.Append("<tr><td>V :</td><td>"+v+" km/h</td></tr>");
			strb.Append("<tr><td>Kurs:</td><td>"+kurs+" Grad</td></tr>");
			strb.Append("<tr><td>Vario:</td><td>"+vario+" m/sec</td></tr>");
			strb.Append("<tr><td>&omega;:</td><td>"+om+" Grad/sec</td></tr></table>");

			return strb.ToString();
		}
		

	}
}
