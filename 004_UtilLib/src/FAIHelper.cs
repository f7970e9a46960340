using System;

// Helfer für FAI-Aufgaben

namespace UtilLib
{
  /// <summary>
  /// Static helpers for flight-log geometry: distances, headings and the FAI triangle check. Angles
  /// are in degrees unless a method says otherwise.
  /// </summary>
  public class FAIHelper {
	  
	public static double gradToRad=2*Math.PI/360.0;			///< Umrechnungsfaktor Grad in Bogenmaß

	public static double gravityConst = 9.8;

	// Abstand in Metern
	public static int distanceF1(double lat1, double lat2, double lon1, double lon2) {
		// Identical points return 0 early, so the conversion and the acos below are skipped.
		if(lat1.Equals(lat2) && lon1.Equals(lon2)){
			return 0;
		}
		lat1 = gradToRad * lat1;
		lat2 = gradToRad * lat2;
		lon1 = gradToRad * lon1;
		lon2 = gradToRad * lon2;
		// mittlerer Erdradius in m (offizieller FAI Radius)
		double distance = FAIHelper.distance(lat1, lat2, lon1, lon2)*6371000.0;
		return (int)distance;
	}

	// lat/lon in Bogenmaß
	public static double distance(double lat1, double lat2, double lon1, double lon2) {
		// For two identical points, rounding can push a+b slightly above 1, and Acos would then
		// return NaN. This early return keeps that case at exactly 0.
		if(lat1.Equals(lat2) && lon1.Equals(lon2)){
			return 0;
		}
		double a = Math.Sin(lat1) * Math.Sin(lat2);
		double b = Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2);
		// Spherical law of cosines, so the result is the central angle in radians. Points that are
		// close but not identical can make a+b exceed 1 by rounding, so it is capped at 1.
		return Math.Acos(Math.Min(a+b, 1.0));
	}

	/** Helper: Kurswert aus der aktuellen und letzten Position
	   berechnen: ausgedrückt in Rad Winkel zur Nord-Referenz
	      0 = Nord, M_PI = Süd, ...
	   Möglicherweise ist hier ein Optimierungspotential in Form
	   frei von Cosinus und Sinus Berechnungen.*/
	public static double kurs(double lat1, double lat2, double lon1, double lon2) 	{

		// In Bogenmaß umrechnen in positvie Längenwerte (Quadrant 1)
		lat1 = gradToRad * lat1;
		lat2 = gradToRad * lat2;
		// The longitudes are negated, which flips the sign of the test sin(lon2-lon1) below.
		lon1 = -gradToRad * lon1;
		lon2 = -gradToRad * lon2;
	    
		// Großkreisabstand als Winkel
		double c = distance(lat1, lat2, lon1, lon2);
	    
		double kurs = 0;
	    
		// Unterscheidung der 4 Quadranten
		// gleiche Länge, dann Nord, bzw. bei Kurs = M_PI, Süd
		if (lon2.Equals(lon1)) {
			if (lat2 > lat1) {
				kurs = 0;
			}else {
				kurs = Math.PI;
			} 
		// Linkskurve
		}else if(Math.Sin(lon2-lon1) < 0) {
			// When c is 0, the divisor Sin(c) is zero and the result is NaN. That NaN is mapped to
			// 0 further down.
			kurs = Math.Acos((Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(c)) / (Math.Sin(c) * Math.Cos(lat1)));
		// Rechtskurve
		}else {
			kurs = 2*Math.PI - Math.Acos((Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(c)) / (Math.Sin(c) * Math.Cos(lat1)));
		}
	            
		// aus dem Bereich 0 - 2*M_PI  kommt die Angabe in den Bereich +-M_PI
		if (kurs > Math.PI) {
			kurs-=2*Math.PI;
		}else if(Double.IsNaN(kurs)) {
			// NaN here comes from identical or near-identical points, or from a result outside
			// acos's range. The heading then defaults to north.
			kurs = 0;
		}

		// The result is in degrees in the range (-180, 180]. 0 is north and the angle grows
		// clockwise.
		return kurs/gradToRad;
	}
	  
	/// <summary>
	/// Signed turn from currHeading to nextHeading for headings in ±180. When the signs differ and
	/// the jump exceeds 180, one side is shifted by 360 so the short way round is returned. For
	/// example, curr 170 and next -170 give +20, not -340.
	/// </summary>
	public static double deltaHeading(double currHeading, double nextHeading) {
		if(Math.Sign(nextHeading) != Math.Sign(currHeading)) {
			if(nextHeading > 0 && nextHeading-currHeading > 180) {
				currHeading = currHeading+360;
			}else if(currHeading > 0 && currHeading-nextHeading > 180) {
				nextHeading = nextHeading+360;
			}
		}
		return nextHeading-currHeading;
	}

	/** Helper:  Kurswert auf +-180 Grad normalisieren
	   Der Kurs ist positiv im Uhrzeigersinn rotiert. */
	public static double normalizeKurs(double ink) {
		// C# % keeps the sign of the dividend, so ink is now in (-360, 360). It is then folded
		// into [-180, 180]. For example, 540 becomes 180 and 350 becomes -10.
		ink %= 360;
		if (ink > 180) {
			return ink-360;
		}else if(ink < -180){
			return 360+ink;
		}
		return ink;
	}
	  

	/** Prüft Seite der Dreiecksanordnung (Parameter in m),
	  *	return false keine Übereinstimmung
	  */
	public static bool isFAI3EckInt(int s1, int s2, int s3) {
		// The sides are in metres. The int sum can overflow above about 2.1e9 m, and so can
		// sumS*45 above about 47,700 km.
		int sumS = s1+s2+s3;
		// FAI 3-Eck Check
		if(sumS<500000) { // 500 km
			// Under 500 km, every side must be at least 28% of the total. For example, a total of
			// 300000 m gives a minimum side of 84000 m.
			int min3v100 = (sumS*28)/100;
			if(s1<min3v100) return false;
			if(s2<min3v100) return false;
			if(s3<min3v100) return false;  
		}else{ // 500km
			// From 500 km up, every side must lie between 25% and 45% of the total. Integer
			// division rounds both bounds down.
			int ev25 = sumS/4;
			int ev45 = (sumS*45)/100;
			// kein Schenkel größer 45% der Strecke, Schenkel aber min. 25% der Strecke
			if(s1<ev25 || s1>ev45) return false;
			if(s2<ev25 || s2>ev45) return false;
			if(s3<ev25 || s3>ev45) return false;
		}
		return true;
	}
  }
}
