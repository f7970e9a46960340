/*
 * Converts metric flight values and labels into one of three unit sets (metric, imperial,
 * american) through the singleton Instance. initialize must run first: it builds the sets and
 * selects index 0, and until then currentSet is null. UnitIndex or toggleUnitSet pick the set. The
 * get...AsString methods scale and format values with the set's factors and labels. setUnitsGUI
 * sets gauge scales from the set's limits and from the type chosen by setVeloType.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AGaugeApp;
using UtilLib;

namespace IGCGeFlight {
    public sealed class Units {
        private ArrayList unitsets = new ArrayList();
        private int unitIndex = 0;

		/// <summary>
		/// Factors convert from m/s, km/h and m. set3 reuses mToFts for vario, giving feet per
		/// second.
		/// </summary>
		private static readonly double msecToKnots = 1.9438444924406046;
		private static readonly double kmhToKnots = 0.5399568034557235;
		private static readonly double kmhToMph = 0.621371192237334;
		private static readonly double mToFts = 3.280839895013123;		

        private class UnitSet {
			public String unitsName;
			public String unitvario, unitvelos, unitaltde,unitaltlo;
			/// <summary>
			/// Defaults are the metric gauge limits in km/h and m/s; setScales overrides them for
			/// the other sets.
			/// </summary>
			public int veloScaleMax = 200, veloScaleMin = 40, greenScaleStart = 75, greenScaleEnd = 170, yellowScaleEnd = 195, scaleStep = 40, varioMax = 6, varioStep = 2;
			public double variofac = 1, velofac = 1, altifac = 1;
			
			public UnitSet(String name, String unitvario, String unitvelos, String unitaltde, String unitaltlo) {
				this.unitsName = name;
				this.unitvario = unitvario;
				this.unitvelos = unitvelos;
				this.unitaltde = unitaltde;
				this.unitaltlo = unitaltlo;
			}
			
			public void setScales(int vmax,  int vmin, int grstart, int grend, int yend, int step, int vario, int variostep) {
				this.veloScaleMax = vmax;
				this.veloScaleMin = vmin;
				this.greenScaleStart = grstart;
				this.greenScaleEnd = grend;
				this.yellowScaleEnd = yend;
				this.scaleStep = step;
				this.varioMax = vario;
				this.varioStep = variostep;
			}
        }
        
        public void initialize() {
        	UnitSet set1 = new UnitSet("metricsi", "m/sec", "km/h", "m", "meter");
            unitsets.Add(set1);
            
            UnitSet set2 = new UnitSet("imperial", "kts", "kts", "ft", "feet");
            set2.setScales(120, 20, 42, 95, 113, 20, 10, 4);
            set2.variofac = msecToKnots;
            set2.velofac = kmhToKnots;
            set2.altifac = mToFts;            
            unitsets.Add(set2);

            UnitSet set3 = new UnitSet("american", "fps", "mph", "ft", "feet");
            set3.setScales(140, 20, 45, 100, 130, 20, 15, 5);
            set3.variofac = mToFts;
            set3.velofac = kmhToMph;
            set3.altifac = mToFts;            
            unitsets.Add(set3);
            
            UnitIndex = 0;
        }
        
        public static Units Instance {
            get {
                return instance;
            }
        }
        
        /// <summary>
        /// The value is always stored, but currentSet changes only for an index from 0 to
        /// unitsets.Count-1, so an out-of-range value leaves the previous set active.
        /// </summary>
        public int UnitIndex {
            get {
                return unitIndex;
            }
            set {
                this.unitIndex = value;
				if (value < unitsets.Count && value >= 0) currentSet = (UnitSet) unitsets[unitIndex];
            }
        }
        
        /// <summary>
        /// Cycles 0, 1, 2, 0; the modulus 3 matches the three sets added in initialize.
        /// </summary>
        public void toggleUnitSet() {
        	UnitIndex = (unitIndex+1)%3;
        }
        
        public String UnitVario {
        	get {
        		return currentSet.unitvario;
        	}
        }
        public String UnitVelos {
        	get {
        		return currentSet.unitvelos;
        	}
        }
        public String UnitAlt {
        	get {
        		return currentSet.unitaltde;
        	}
        }
        public String UnitAltLong  {
        	get {
        		return currentSet.unitaltlo;
        	}
        }
        
		private static readonly Units instance = new Units();
        
        private enum maxVeloTypes {soarVeloType, paraVeloType, motorVeloType};
        private UnitSet currentSet;
        
        private maxVeloTypes maxVeloType;
        
        /// <summary>
        /// Values other than 0, 1 or 2 leave the type unchanged; the field defaults to
        /// soarVeloType.
        /// </summary>
        public void setVeloType(int i) {
        	if (i == 0) maxVeloType = maxVeloTypes.soarVeloType;
        	else if (i == 1) maxVeloType = maxVeloTypes.paraVeloType;
        	else if (i == 2) maxVeloType = maxVeloTypes.motorVeloType;        	
        }

        private static readonly String decimalFormat = "0.00";
        private static readonly String intFormat = "0";
        
 		/// <summary>
 		/// Returns "+++" for values at or below 0 or above 70, otherwise two decimals, e.g. 35.456
 		/// gives "35.46".
 		/// </summary>
 		public String getLDAsString(double ld) {
			if (ld <= 0 || ld > 70) {
				return "+++";
			} else {
				return ld.ToString(decimalFormat);
			}		
		}
		
        /// <summary>
        /// E.g. 100 in the imperial set gives 100*0.53996 = 53.9957, shown as "54.00 kts".
        /// </summary>
        public String getVeloAsString(double velo) {
        	return this.getVelo(velo).ToString(decimalFormat) + " " + currentSet.unitvelos;
        }
        
		public String getVarioAsString(double vario) {
        	return this.getVario(vario).ToString(decimalFormat) + " " + currentSet.unitvario;
        }
        
        /// <summary>
        /// Rounded to whole units, e.g. 1000 in the imperial set gives 3280.84, shown as "3281 ft".
        /// </summary>
        public String getAltiAsString(double alti) {
        	return this.getAlti(alti).ToString(intFormat) + " " + currentSet.unitaltde;
        }

        public double getVario(double vario) {
        	return vario*currentSet.variofac;
        }
        public double getVelo(double velo) {
        	return velo*currentSet.velofac;
        }
        public double getAlti(double alti) {
        	return alti*currentSet.altifac;
        }
                
        /// <summary>
        /// The soar type uses the set's own limits with two bands. The para type runs from zero to
        /// half the maximum, and the motor type from half the minimum to 1.7 times the maximum,
        /// both without bands. Metric thus gives 40–200, 0–100 and 20–340. The vario scale is
        /// always symmetric, from -varioMax to varioMax.
        /// </summary>
        public void setUnitsGUI(Label labelVario, Label labelVelo, AGauge Vario, AGauge Velo) {
        	labelVario.Text = currentSet.unitvario;
        	labelVelo.Text = currentSet.unitvelos;

        	if (maxVeloType == maxVeloTypes.soarVeloType) {
        		//kmh
				Velo.MaxValue = currentSet.veloScaleMax;		
				Velo.MinValue = currentSet.veloScaleMin;		
				// Range_Idx picks the band that the following Range settings apply to: band 1 runs
				// from greenScaleStart to greenScaleEnd, band 2 from greenScaleEnd up to
				// yellowScaleEnd.
				Velo.Range_Idx = 1;
				Velo.RangeEnabled = true;
				Velo.RangeEndValue = currentSet.greenScaleEnd;	
				Velo.RangeStartValue = currentSet.greenScaleStart;
				Velo.Range_Idx = 2;		
				Velo.RangeEnabled = true;
				Velo.RangeStartValue = currentSet.greenScaleEnd;		
				Velo.RangeEndValue = currentSet.yellowScaleEnd;		
				if (Velo.Font.Size <= 6) Velo.ScaleLinesMajorStepValue = currentSet.scaleStep; // kmh
				// 40 and 20 are the sets' veloScaleMin values, so a needle still resting at a
				// previous set's minimum moves to the new set's minimum.
				if (Velo.Value == 40 || Velo.Value == 20) Velo.Value = currentSet.veloScaleMin;		
				// Keeps the needle from showing below the new minimum.
				Velo.Value = Math.Max(Velo.Value, Velo.MinValue); // falls zeitreise rückwaerts
        	
        	} else if (maxVeloType == maxVeloTypes.paraVeloType) {
        		Velo.MaxValue = 0.5f*currentSet.veloScaleMax;		
				Velo.MinValue = 0f;		
				Velo.Range_Idx = 1;
				Velo.RangeEnabled = false;
				Velo.Range_Idx = 2;		
				Velo.RangeEnabled = false;
				if (Velo.Font.Size <= 6) Velo.ScaleLinesMajorStepValue = 0.5f*currentSet.scaleStep;				
				if (Velo.Value == 40 || Velo.Value == 20) Velo.Value = currentSet.veloScaleMin;				
        	} else if (maxVeloType == maxVeloTypes.motorVeloType) {
        		Velo.MaxValue = 1.7f*currentSet.veloScaleMax;		
        		Velo.MinValue = 0.5f*currentSet.veloScaleMin;		
        		Velo.Range_Idx = 1;
        		Velo.RangeEnabled = false;
        		Velo.Range_Idx = 2;		
        		Velo.RangeEnabled = false;
        		if (Velo.Font.Size <= 6) Velo.ScaleLinesMajorStepValue = 2f*currentSet.scaleStep;				
        		if (Velo.Value == 40 || Velo.Value == 20) Velo.Value = currentSet.veloScaleMin;        		
        	}
					
			Vario.MinValue = (float) -currentSet.varioMax;
			Vario.MaxValue = (float) currentSet.varioMax;
			// The vario major step is set only above font size 4, while the velocity step is set
			// only at size 6 or below.
			if (Vario.Font.Size > 4) Vario.ScaleLinesMajorStepValue = (float) currentSet.varioStep;
					
        }
    }
}
