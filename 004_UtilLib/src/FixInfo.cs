using System;

namespace UtilLib
{
  /// <summary>
  /// Zusätzliche Infos zum Fix
  /// </summary>
  public class FixInfo
  {
    // Positions-Info
    public decimal lat;
    /// <summary>
    /// lat and lon are decimal, while the altitudes are int or double. The arithmetic methods below
    /// cast between these types.
    /// </summary>
    public decimal lon;
    public int pressAlt;
    public double elipsAlt;
	public double qfeAlt;

    // Log-Datei Info
    public string hour = null; 
    public string minute = null;
    public string second = null;
	// Pfad des Dateiordners Variometerzugehörigkeit
    public int varPath = 0; 
    public double kurs;
	public DateTime date;
	public double vario;
	public double varioD1;
	public double deltatek1;
	public double deltatek2;
	public double ld;
	public double ldav;
	public double dist;
	public double velocity;
	public double pitch;
	public double omega;
	public int cycling;
	public int cycleandeights;
	public double deltak;
	public double thermicAltWin;
	public int enl;
	public double banking;
	public bool windmeasure;

    public FixInfo(decimal lat, decimal lon, int pressAlt, double elipsAlt)
    {
      this.lat = lat;
      this.lon = lon;
      this.pressAlt = pressAlt;
      this.elipsAlt = elipsAlt;
    }

    public void setTime(string hour, string minute, string second)
    {
      this.hour   = hour;
      this.minute = minute;
      this.second = second;
    }

    /// <summary>
    /// Kurs-Info hinterlegen
    /// </summary>
    /// <param name="kurs"></param>
    public void setKurs(double kurs)
    {
      this.kurs = kurs;
    }


    /// <summary>
    /// Component-wise sum, for example to move a fix by a difference. Only position, altitudes and
    /// kurs are carried over, and every other field stays at its default. The kurs is normalized, so
    /// a sum of headings does not suit averaging.
    /// </summary>
    public FixInfo add(FixInfo addFix)
    {
      FixInfo sFix = new FixInfo(this.lat+addFix.lat, 
                                 this.lon+addFix.lon, 
                                 this.pressAlt+addFix.pressAlt, 
                                 this.elipsAlt+addFix.elipsAlt);
      // The summed heading can fall outside ±180, so it is normalized back into range.
      sFix.setKurs(FAIHelper.normalizeKurs(this.kurs+addFix.kurs));

      return sFix;
    }

    public FixInfo minus(FixInfo addFix)
    {
      FixInfo sFix = new FixInfo(this.lat-addFix.lat, 
        this.lon-addFix.lon, 
        this.pressAlt-addFix.pressAlt, 
        this.elipsAlt-addFix.elipsAlt);
      // deltaHeading gives the short-way turn from this to addFix. It is negated so the result
      // reads this minus addFix.
      double ink = FAIHelper.deltaHeading(this.kurs, addFix.kurs); 
      sFix.setKurs(-ink);

      return sFix;
    }

	// Wert mit Faktor multiplizieren
	public FixInfo multiply(double fak) {
		// The cast to decimal throws OverflowException for NaN, infinity or values out of decimal
		// range. The cast to int truncates toward zero.
		FixInfo sFix = new FixInfo(this.lat*(decimal)fak, 
			this.lon*(decimal)fak, 
			(int)(this.pressAlt*fak), 
			this.elipsAlt*fak);
		sFix.setKurs(this.kurs*fak);
		
		return sFix;
	}

	/// <summary>
	/// Copies only position, time, kurs, date, velocity and banking. Vario, ld, enl and the other
	/// fields are left at their defaults.
	/// </summary>
	public FixInfo copy() {
		
		FixInfo sFix = new FixInfo(this.lat, 
			this.lon, 
			this.pressAlt, 
			this.elipsAlt);
		sFix.setTime(this.hour, this.minute, this.second);
		sFix.setKurs(this.kurs);
		sFix.date = this.date;
		sFix.velocity = this.velocity;
		sFix.banking = this.banking;
		
		return sFix;
	}

    /// <summary>
    /// Gibt den Längen und Breitengrad als string wieder
    /// </summary>
    /// <returns></returns>
    public string getCoordinatenText()
    {
      // Longitude comes first. The numbers are formatted with the current culture, so the decimal
      // separator can be a comma.
      return lon+","+lat+","+elipsAlt;
    }
  }
}
