using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace UtilLib {
	/// <summary>
	/// Parses an IGC flight log into FixInfo entries in coordinates, then derives the flight
	/// statistics. After readIGCFile the fields start and end bound the flight inside coordinates.
	/// </summary>
	public class IGCReader {
		public ArrayList coordinates = new ArrayList();
		public ArrayList header = new ArrayList();

		const int ticksec = 10000000;
		
		public DateTime igcDate;
		public DateTime startDate;
		public DateTime endDate;
		public DateTime maxAltDate;
		public DateTime maxClimbDate;
		public DateTime maxSinkDate;
		public string filename;
		
		public string strPilot = "";
		public string strGlider = "";
		public string strGliderID = "";

		public bool pressAltAvailable = true;
		public bool elipsAltAvailable = true;
		
		public decimal percentCircle = 0.0m;
		public decimal percentLeftCircle = 0.0m;
		public decimal percentRightCircle = 0.0m;
		public decimal percentSinkCircle = 0.0m;
		public decimal percentCircleEights = 0.0m;
		public decimal percentBadFxaFixes = 0.0m;
		public decimal avgClimbInCircles = 0.0m;

		public decimal averageLatitude;
		public decimal averageLongitude;
		
		public double maxaltitude = 0.0;
		public double maxclimbrate = 0.0;
		public double maxsinkrate = 0.0;
		
		private int start = 0;
		private int end = 0;
		private int fxaStart = 0;
		private int fxaLength = 0;
		public int fxacount = 0;
		public int enlStart = 0;
		private int enlLength = 0;
		private double minTimeDiff = 1.0;
		
		public bool isFLARM = false;
		public bool isDateChanged = false;
		private bool balloon = false;
		
		private static readonly string decimalFormat = "0.00";
		private static readonly string decimalPFormat = "0.00 %";
		// Factor between m/sec and km/h
		private static double msTOkmh = 3.6;
		
		private static double EkFak = 1.0/(19.8*msTOkmh*msTOkmh);
		
		private bool isDateParsed = false;
		private FixInfo lastBFix = null;
		
		public void setMinFixDiff(double time) {
			this.minTimeDiff = time;
		}
		
		public void setBalloon(bool balloon) {
			this.balloon = balloon;
		}
		
		public void shiftElipsAlt(double shift) {
			foreach(FixInfo fix in this.coordinates) {
				fix.elipsAlt = fix.elipsAlt + shift;
			}
		}
		
		/*
		 * Search and return the fix nearest to location.
		 * Returns null if search not successful or no fix available
		 */ 
		public FixInfo getNearestFix(double lat, double lon) {
			  int minDistance = 1000*1000*1000;
			  FixInfo nearestFix = null;
			  if(this.coordinates.Count.Equals(0)) {
			  	return null;
			  }
			  int dist;
			  foreach(FixInfo fi in this.coordinates) {
			 	dist = FAIHelper.distanceF1(lat,(double) fi.lat,lon,(double) fi.lon);
			 	if(dist<minDistance) {
			 		minDistance = dist;
			 		nearestFix = fi;
			 	}
			  }		
			  return nearestFix;
		}
	
		
		/// <summary>
		/// Returns 1 on success and 0 when reading or any later step throws. The steps after
		/// reading depend on each other, so their order matters.
		/// </summary>
		public int readIGCFile(string igcfile) {
			Console.Out.WriteLine("readIGCFile: Try to read: " + igcfile);
			filename = igcfile;
			try {
				using(StreamReader reader = new StreamReader(igcfile)) {
			        string record = null;
					StringBuilder unknown = new StringBuilder();
			        while((record = reader.ReadLine()) != null) {
			        	
			        	if(record.Length >= 1) {
				        	// The record type is the first character. Types without a handler are
				        	// logged once each, tracked by the letters collected in unknown.
				        	string method = "parse" + record.Substring(0,1) + "Record";
				        	
				        	
							if(method.Equals("parseBRecord")) {
								this.parseBRecord(record);
							} else
							if(method.Equals("parseHRecord")) {
								this.parseHRecord(record);
							} else
							if(method.Equals("parseLRecord")) {
								this.parseLRecord(record);
							} else
							if(method.Equals("parseIRecord")) {
								this.parseIRecord(record);
							} else
							if(unknown.ToString().IndexOf(record.Substring(0,1), 0) < 0) {
								unknown.Append(record.Substring(0,1));
								Console.Out.WriteLine("Methode not found: " + method);
							}
			        	}
			        }
			       
				}
				
				
				this.completeFixInfos();
				// Velocities must exist before computeStartEnd, because start and landing
				// detection trims the list by velocity.
				this.addVelos();
				
				// Computation 
				if(!balloon) {
					this.computeStartEnd();
				}
				// Runs after trimming and before addVarios, because it decides whether climb rates
				// use pressure or GPS altitude.
				this.computeAltAvailable();
				this.addVarios();
				// Needs the varios from addVarios. It also sets end, startDate and endDate, which
				// addQfeAltitude relies on.
				this.computeThermicCycles();
				this.addQfeAltitude();
				Console.Out.WriteLine("IGCReader: Anzahl der Fixes in coordinates: " + coordinates.Count);
				Console.Out.WriteLine("IGCReader: " + this.getFXAResult());
				Console.Out.WriteLine("IGCReader: isFLARM " + isFLARM);
			} catch (Exception e) {
				Console.Out.WriteLine("readIGCFile: The file could not be parsed");
				Console.Out.WriteLine(e.Message);
				Console.Write(e.StackTrace);
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Additional info
		/// Look ahead to next fix (pitch),
		/// compute heading from the previous to the next fix
		/// </summary>
		private void completeFixInfos() {
			IEnumerator it = this.coordinates.GetEnumerator();
			FixInfo actualFix = null;
			FixInfo lastFix = null;
			// Ermitteln der Bounding-Box und Center
			decimal north = new decimal(-360);
			decimal south = new decimal(360);
			decimal east = new decimal(-360);
			decimal west = new decimal(360);
			if(it.MoveNext()) {
				actualFix = (FixInfo) it.Current;
			} else {
				throw new Exception("IGC-Datei enthält keine Daten");
			}
			lastFix = actualFix;
			while(it.MoveNext()) {
				FixInfo nextFix = (FixInfo) it.Current;
				double dist = FAIHelper.distanceF1((double) actualFix.lat, (double) nextFix.lat, (double) actualFix.lon, (double) nextFix.lon);
				double newKurs = FAIHelper.kurs((double) lastFix.lat, (double) nextFix.lat, (double) lastFix.lon, (double) nextFix.lon);
				// Pitch is only computed when the fixes are more than 4 distance units apart.
				// Dividing the height change by a tiny distance would give meaningless angles.
				actualFix.pitch = dist>4.0 ? Math.Atan((nextFix.elipsAlt-actualFix.elipsAlt)/dist) : 0.0;
				actualFix.setKurs(newKurs);
				lastFix = actualFix;
				actualFix = nextFix;

				// Ermitteln der Bounding-Box und Center
				if(actualFix.lat>north) {
					north = actualFix.lat;
				}
				if(actualFix.lat<south) {
					south = actualFix.lat;
				}
				if(actualFix.lon>east) {
					east = actualFix.lon;
				}
				if(actualFix.lon<west) {
					west = actualFix.lon;
				}

			}
			this.averageLatitude = (north + south) / new decimal(2);
			this.averageLongitude = (east + west) / new decimal(2);

			// The last fix has no next fix, so it never got a pitch or heading and is removed.
			coordinates.RemoveAt(coordinates.Count-1);
		}
		
		/*
		 * Count fixes with pressAlt = 0
		 */
		private void computeAltAvailable() {
			IEnumerator it = this.coordinates.GetEnumerator();
			FixInfo fix = null;
			FixInfo lastFix = null;
			int count = 0;
			int zeroPress = 0;
			int zeroGPS = 0;
			int qnh = 0;
			
			while(it.MoveNext()) {
				count++;
				fix = (FixInfo) it.Current;
				
				// Compute QNH-Height from GPS / Pressure
				if(fix.pressAlt>0 && fix.elipsAlt>1) {
					// Offset between GPS and pressure altitude from the latest fix that has both.
					// It is used to rebuild GPS altitude where only pressure altitude exists.
					qnh = (int) fix.elipsAlt - fix.pressAlt;
				}
				
				if(fix.pressAlt<=0) {
					zeroPress++;
				}
				
				// If elipsAlt == 0 use pressAlt corrected
				// is needed for drawing chart
				if(fix.elipsAlt == 0.0) {
					zeroGPS++;
					if(fix.pressAlt>0) {
						fix.elipsAlt = fix.pressAlt + qnh;
					} else if((lastFix!=null) && (lastFix.elipsAlt!=0.0)) {
						fix.elipsAlt = lastFix.elipsAlt;
					}
				} 
				lastFix = fix;
			}
			double percentZeroPress = 100.0 * zeroPress / count;
			double percentZeroGps = 100.0 * zeroGPS / count;
			if(percentZeroPress > 10.0) {
				this.pressAltAvailable = false;
			}
			if(percentZeroGps > 10.0) {
				this.elipsAltAvailable = false;
			}
			Console.Out.WriteLine("IGCReader: PressAlt available: " +  pressAltAvailable + " Percent: " + percentZeroPress);
			Console.Out.WriteLine("IGCReader: ElipsAlt available: " +  elipsAltAvailable + " Percent: " + percentZeroGps);
			// Drops the last fix, whose velocity was never set because addVelos only fills fixes
			// that have a successor.
			coordinates.RemoveAt(coordinates.Count-1);
		}
		

		/*
		 * Compute start and end of flight
		 */
		private void computeStartEnd() {
			
			// Hat der Flug keine speed oder keine Richtung
			// dann ist vermutlich die Erkennung von Start und
			// Landung nicht gut
			
			int count = coordinates.Count;
			this.start = 0;

			// find start
			int seconds = 8;
			bool possibleStart = true;
			for(int i=0; i<count-seconds; i++) {
				possibleStart = true;
				
				for(int j=i; j< i+seconds; j++) {
					FixInfo fix = (FixInfo) (this.coordinates[j]);
					if(fix.velocity<20.0) {
						possibleStart = false;
						break;
					}
				}
				if(possibleStart) {
					// Remove fixes before square run
					coordinates.RemoveRange(0, Math.Max(0, i-4));
					start = Math.Min(i, 4);
					break;
				}
			}
			
			// find end
			count = coordinates.Count;
			for(int i=count-1; i>0; i--) {
				FixInfo fix = (FixInfo) (this.coordinates[i]);
				if(fix.velocity>10.0) {
					// add some fixes
					int end = Math.Min(count-1, i+4);
					coordinates.RemoveRange(end, count-end);
					break;
				}
			}
			
			// Seconds between the kept lead-in fixes and the detected start. If this exceeds 60,
			// the lead-in fixes are dropped and start becomes 0.
			long timeToStart = (((FixInfo) this.coordinates[start]).date.Ticks-((FixInfo) this.coordinates[0]).date.Ticks) / ticksec;
			// Wenn der Pilot Schleife fliegt, dann startet der Pilot
			// wirklich im Startschlauch
			if(timeToStart > 60) {
				coordinates.RemoveRange(0, start);
				start = 0;
			}
			Console.Out.WriteLine("TimeToStart: " + timeToStart);
		}

		/*
		 * Compute cycles with 50 second loop
		 */
		private void computeThermicCycles() {
			int count = coordinates.Count;
			// The last 4 fixes are outside the evaluated flight.
			this.end = count-4;
			this.startDate = ((FixInfo) this.coordinates[start]).date;
			this.endDate = ((FixInfo) this.coordinates[end]).date;
			
			long duration = (this.endDate.Ticks-this.startDate.Ticks) / ticksec;
			double secPerFix= duration*1.0/(end-start);
			int circleTime = 50;
			/// The faster blitz cycles 360° in ca. 40 secs
			long halfLoopTime = (1000*circleTime)/2;
			int addFix = start+1; // after start should have been "blitzen" for less then 25 sec
			
			int subFix = start;
			Console.Out.WriteLine("SecPerFix: " + secPerFix);
			Console.Out.WriteLine("Circletime: " + circleTime);
			Console.Out.WriteLine("Duration in sec: " + duration);
			
			double deltaK = 0.0; // Accumulated headingchange
			double deltaA = 0.0; // Accumulated abs. headingchange
			for(int i=start; i<end; i++) {
				FixInfo nextFix = (FixInfo) this.coordinates[i];
				// Ticks divided by 10000 give milliseconds.
				long nextLong = nextFix.date.Ticks / 10000;
				// Extends the window forward, adding heading changes of fixes up to 25 s ahead.
				// subFix remembers where to resume.
				for(int j=subFix+1; j<=end; j++) {
					FixInfo tmpFix = (FixInfo) this.coordinates[j];
					long diffTime= tmpFix.date.Ticks / 10000 - nextLong;
					if(j==end) {
						subFix = end+1;
					} else if(diffTime<=halfLoopTime) {
						deltaK += tmpFix.deltak;
						deltaA += Math.Abs(tmpFix.deltak);
					} else {
						subFix = j-1; // In the next
						break;
					}
				}
				// Remove fixes older then halfLoopTime ms
				for(int j=addFix; j<=i; j++) {
					FixInfo tmpFix = (FixInfo) this.coordinates[j];
					long diffTime= nextLong - tmpFix.date.Ticks / 10000;
					if(diffTime>=halfLoopTime) {
						deltaK -= tmpFix.deltak;
						deltaA -= Math.Abs(tmpFix.deltak);
					} else {
						addFix = j;
						break;
					}
				}
				if(deltaK>350) {
					nextFix.cycling = 1; // right cycle
				} else if(deltaK<-350) {
					nextFix.cycling = -1; // left cycle
				} else 
				// Fliegt der Pilot 7-er oder 8-er
				// Dann sind potentiell 2 Fixes = 0
				// Das machen wir uns aber zu eigen
				if(Math.Abs(nextFix.deltak)>160.0) {
					nextFix.cycling = 2;
				}
				// More than 300° of absolute heading change in the window counts as circling or
				// figure-eights, whatever the direction.
				if(deltaA>300.0) {
					nextFix.cycleandeights = 1;
				}
				
			}
			
			// New Code for removal of singletons
			// If a fix is different to the cycle of the two cycles before
			// and the last but one fix has the same cycle, then
			// we assume the last fix is a singleton (sometimes in 8-ers this may happen)
			// These singletons are eliminated.
			this.elimSingletons(start, end);
			this.elimShortPeriods(start, end);
			
			int leftCirclePoints=0;
			int rightCirclePoints=0;
			int sinkPoints = 0;
			int cycleAandE = 0;
			
			// Now compute percentage of thermal circles
			// = Thermal climb
			double turnClimb = 0.0;
			for(int i=start; i<end; i++) {
				FixInfo fix = (FixInfo) this.coordinates[i];
				if(fix.cycling!=0) {
					turnClimb += fix.vario;
					if(fix.cycling==1) {
						rightCirclePoints++;
					} else if(fix.cycling==-1) {
						leftCirclePoints++;
					}
					if(fix.vario<0.0) {
						sinkPoints++;
					}
				}
				if(fix.cycleandeights>0) {
					cycleAandE++;
				}
			}
			int circlePoints = leftCirclePoints + rightCirclePoints;
			int flightpoints = this.end-this.start;
			if(circlePoints!=0) {
				// Shares are fractions, so 1 means 100 %. They are later printed with a percent
				// format.
				this.percentCircle = 1.0m*circlePoints/flightpoints;
				this.percentLeftCircle = 1.0m*leftCirclePoints/circlePoints;
				this.percentRightCircle = 1.0m*rightCirclePoints/circlePoints;
				this.avgClimbInCircles = (decimal) turnClimb/circlePoints;
			}
			
			this.percentSinkCircle = 1.0m*sinkPoints / flightpoints;
			this.percentCircleEights =1.0m*cycleAandE / flightpoints;
			
		}
		
		/*
		 * Compute qfeAlt
		 */
		private void addQfeAltitude() {
			int startPos = this.start == 0 ? this.start : this.start-1;
			double pressure = 0.0;
			int deltaL = 20;
			int ldIndex = deltaL;
			double timeNorm = 60000.0;
			double dist = 0.0;
			double startAlt = 0.0;
			
			if(this.pressAltAvailable) {
				startAlt = ((FixInfo) this.coordinates[startPos]).pressAlt;
			} else {
				startAlt = ((FixInfo) this.coordinates[startPos]).elipsAlt;
			}
			
			for(int i=this.start; i<this.end; i++) {
				// Consider only fixes from start to end of recording
				
				FixInfo fix = (FixInfo) this.coordinates[i];
				if(this.pressAltAvailable) {
					pressure = fix.pressAlt;
				} else {
					pressure = fix.elipsAlt;
				}
				
				fix.qfeAlt =  pressure - startAlt;
				if(pressure>this.maxaltitude) {
					this.maxaltitude = pressure;
					this.maxAltDate = fix.date;
				}
				// The first 10 minutes after start are ignored for maximum climb.
				if( (fix.date-this.startDate) > TimeSpan.FromMinutes(10)) {
					if(fix.vario > this.maxclimbrate) {
						this.maxclimbrate = fix.vario;
						this.maxClimbDate = fix.date;
					}
				}
				// The last 7 minutes before landing are ignored for maximum sink.
				if( (this.endDate-fix.date) > TimeSpan.FromMinutes(7)) {
					if(fix.vario < this.maxsinkrate) {
						this.maxsinkrate = fix.vario;
						this.maxSinkDate = fix.date;
					}
				}
				if( (i>10) && i<(this.end-10)) {
					FixInfo fix2 = (FixInfo) this.coordinates[i+1];
					TimeSpan ts = fix2.date-fix.date;

					double deltaT = ts.TotalMilliseconds/1000;
					double deltaV1 = ((FixInfo) this.coordinates[i+1]).velocity - 
							((FixInfo) this.coordinates[i]).velocity;
					double deltaV2 = ((FixInfo) this.coordinates[i+1]).velocity - 
							((FixInfo) this.coordinates[i-1]).velocity;

					// Kinetic energy change expressed as a height rate. (v+Δv)² − v² = Δv² + 2vΔv,
					// with km/h converted to m/s and divided by 2g (19.8 ≈ 2·9.9).
					fix.deltatek1 = EkFak * (deltaV1*deltaV1+2*deltaV1*fix.velocity)/ deltaT;
					fix.deltatek2 = EkFak * (deltaV2*deltaV2+2*deltaV2*fix.velocity)/
						( 2 * deltaT);
				}
				// Now compute LD - Gleitzahlen
				if( (i>=deltaL) && i<(this.end-10)) {
					dist += fix.dist;
					double timeSpan = 0.0;
					// Moves ldIndex forward until the fix at ldIndex is at most 60 s older than
					// the current fix. The distances of the skipped fixes leave the sum, so dist
					// covers roughly the last minute.
					for(;;ldIndex++) {
						TimeSpan ts = (fix.date-((FixInfo) this.coordinates[ldIndex]).date);
						// Use milliseconds because date is in 10.000 ticks
						timeSpan = ts.TotalMilliseconds;
						if(timeSpan>timeNorm) {
							dist-=((FixInfo) this.coordinates[ldIndex]).dist;
						} else {
							break;	
						}
					}

					FixInfo fix2 = (FixInfo) this.coordinates[i+1];
					FixInfo fix3 = (FixInfo) this.coordinates[ldIndex];
					int deltaHeightIn;
					if(this.pressAltAvailable) {
						deltaHeightIn = fix2.pressAlt - fix3.pressAlt;
					} else {
						deltaHeightIn = (int) fix2.elipsAlt - (int) fix3.elipsAlt;
					}
					if(deltaHeightIn!=0) {
						// The glide ratio is positive while height is lost. It is left unchanged
						// when the height difference is zero.
						fix2.ldav = -1.0 * dist / deltaHeightIn;
					}
				}
			}
			
		}
		
		/*
		 * Compute velocity, turn rate and banking to next index
		 */
		private void addVelos() {
			IEnumerator it = this.coordinates.GetEnumerator();
			FixInfo fix = null;
			FixInfo lastFix = null;
			FixInfo nextFix = null;
			if(it.MoveNext()) {
				lastFix = (FixInfo) it.Current;
			} else {
				throw new Exception("IGC-Datei enthält keine Daten");
			}
			if(it.MoveNext()) {
				fix = (FixInfo) it.Current;
			} else {
				throw new Exception("IGC-Datei enthält keine Daten");
			}
			while(it.MoveNext()) {
				nextFix = (FixInfo) it.Current;
				double dist = FAIHelper.distanceF1((double) lastFix.lat, (double) nextFix.lat, (double) lastFix.lon, (double) nextFix.lon);
				
				double tmpAlt = 0.0;
				// if pressure height is 0, compute dist with altitude over ground
				// pressure might be 0 because sensor may be occasionally erroneous
				if((nextFix.pressAlt>0) && (lastFix.pressAlt>0) ) {
					tmpAlt = nextFix.pressAlt - lastFix.pressAlt;
				} else {
					tmpAlt = nextFix.elipsAlt - lastFix.elipsAlt;
				}
				// The horizontal distance is combined with the height change over the same two
				// intervals into a 3D distance. Pressure altitude is used only when both fixes have it.
				dist = Math.Sqrt(dist*dist+tmpAlt*tmpAlt);
				// Berechnung des Winkels mit kartesischen Koordinaten wäre einfacher
				double newKurs = nextFix.kurs;
				double kurs = fix.kurs;
				TimeSpan time = nextFix.date - lastFix. date;
				TimeSpan time2 = nextFix.date - fix.date;
				double deltaK = FAIHelper.deltaHeading(kurs, newKurs);

				double deltaT = time.TotalMilliseconds/1000; // Umrechnung in Sekunden aus 10.000 ticks
				double deltaT2 = time2.TotalMilliseconds/1000;
				// The heading change in radians, capped at π. The small offset avoids 0/0 in the
				// factor when the heading stays the same.
				double winkel = Math.Min(Math.Abs(deltaK  * Math.PI / 180.0 ), Math.PI) + 0.00001; 
				// Arc-to-chord ratio, which turns the straight distance into a curved path length.
				// Example: a 90° turn gives 1.5708 / (2·sin 45°) ≈ 1.11.
				double factor = winkel / (2*Math.Sin(winkel/2));

				dist *= factor;
				
				// Compute speed on the ground in km/h
				if(deltaT>0.0) {
					double speed = dist / deltaT;
					fix.velocity = msTOkmh * speed; // Compute kmh
					fix.omega = deltaK / deltaT2;
					fix.dist = FAIHelper.distanceF1((double) fix.lat, (double) nextFix.lat, (double) fix.lon, (double) nextFix.lon);
					// Bank angle from tan φ = v·ω/g, with ω converted from degrees to radians.
					fix.banking = -Math.Atan(speed * fix.omega * FAIHelper.gradToRad / FAIHelper.gravityConst) / FAIHelper.gradToRad;
				}
				nextFix.deltak = deltaK;
				lastFix = fix;
				fix = nextFix;
			}
		}

		/*
		 * Compute variation to last fix
		 */
		private void addVarios() {
			IEnumerator it = this.coordinates.GetEnumerator();
			FixInfo fix = null;
			FixInfo lastFix = null;
			FixInfo nextFix = null;
			if(it.MoveNext()) {
				lastFix = (FixInfo) it.Current;
			} else {
				throw new Exception("IGC-Datei enthält keine Daten");
			}
			if(it.MoveNext()) {
				fix = (FixInfo) it.Current;
			} else {
				throw new Exception("IGC-Datei enthält keine Daten");
			}

			while(it.MoveNext()) {
				nextFix = (FixInfo) it.Current;
				double delta1 = 0.0;
				double delta2 = 0.0;
				if(this.pressAltAvailable) {
					delta1 = nextFix.pressAlt - lastFix.pressAlt;
					delta2 = nextFix.pressAlt - fix.pressAlt;			
				} else {
					delta1 = nextFix.elipsAlt - lastFix.elipsAlt;
					delta2 = nextFix.elipsAlt - fix.elipsAlt;
				}
				TimeSpan time = nextFix.date - lastFix. date;
				TimeSpan time2 = nextFix.date - fix.date;

				double deltaT = time.TotalMilliseconds/1000;
				double deltaT2 = time2.TotalMilliseconds/1000;
				if(deltaT>0.0) {
					fix.vario = delta1 / deltaT;
					fix.varioD1 = delta2 / deltaT2;
					if(Math.Abs(delta2)>0.1) {
						fix.ld = -1.0 * fix.dist / delta2;
					}
				}
				lastFix = fix;
				fix = nextFix;
			}
		}
		
		/*
		 * Convert Time String hh, mm, ss and combine it with igcDate
		 */
		private DateTime getDate(string h, string m, string s) {
			if(!isDateParsed) {
				throw new Exception("IGC-Datei enthält kein Flugdatum");
			}
			if(this.lastBFix!=null && h.Equals("00") && this.lastBFix.hour.Equals("23")) {
				this.isDateChanged = true;
			}
			DateTime result = igcDate;
			if(this.isDateChanged) {
				result = result.AddDays(1);
			}
			
			result = result.AddHours(double.Parse(h));
			result = result.AddMinutes(double.Parse(m));
			result = result.AddSeconds(double.Parse(s));
			return result;
		}
		
		public void parseLRecord(string record) {
		}

		/*
		 * IGC - B-Record
		 **/
		public void parseBRecord(string record) {
			try {
			int fxa=0;
			string validity = record.Substring(24,1);
			// Validation 
			if(!("A".Equals(validity)) && !("V".Equals(validity))) {
				return;
			}
			
			// retrieve coordinate informations
			string tmpTime = record.Substring(1,6);
			string hour = tmpTime.Substring(0,2);
			string min = tmpTime.Substring(2,2);
			string sec = tmpTime.Substring(4,2);
			DateTime date = this.getDate(hour, min, sec);
			if(this.lastBFix!=null) {
				TimeSpan timedif = date-this.lastBFix.date;
				if(timedif.TotalSeconds==0.0) { // do not save records with equal timestamp
					return;
				} else if(timedif.TotalSeconds<this.minTimeDiff) {
					return;
				}
			} 
			string deg1 = record.Substring(7,2);
			string dec1 = record.Substring(9,5);
			string ns = record.Substring(14,1);
			string deg2 = record.Substring(15,3);
			string dec2 = record.Substring(18,5);
			string we = record.Substring(23,1);
			string pressAlt = record.Substring(25,5);
			string elipsAlt = record.Substring(30,5);
			decimal	lat = 0.1m;
			decimal lon = 0.1m;
			double alt = 0.0;
			int pressAltitude = 0;
			try {
				lat = decimal.Parse(deg1);
				// Minutes are given with three decimals. Dividing by 60000 gives degrees, e.g.
				// "12345" → 12.345 min → 0.20575°.
				lat += decimal.Round(decimal.Parse(dec1) / 60000m,5,MidpointRounding.AwayFromZero);
				lon = decimal.Parse(deg2);
				lon += decimal.Round(decimal.Parse(dec2) / 60000m,5,MidpointRounding.AwayFromZero);
				pressAltitude = (int) decimal.Parse(pressAlt);
			} catch (FormatException ef) {
				Console.Out.WriteLine("parseBRecord Lesefehler at line " + record + "  " + ef.Message);
				return;
			}
			
			// Validate pos & alt
			if(lat.Equals(0.1m) || lon.Equals(0.1m)) {
				return;
			}
			// South lat is negative
			if(ns.Equals("S")) {
				lat*=-1;
			}
			// West lon is negative
			if(we.Equals("W")) {
				lon*=-1;
			}
			
			if(validity.Equals("A")) {
				// GPS altitude is read only for A fixes. V fixes keep 0 and are dropped when
				// pressure altitude is also 0.
				alt = (double) decimal.Parse(elipsAlt);
			} else if (validity.Equals("V") && pressAltitude==0) {
				Console.Out.WriteLine("IGCReader found 2D Fix with no PressAlt. Ignore. " + date.ToLongTimeString());
				return;
			}
			
			FixInfo fix = new FixInfo(lat, lon, pressAltitude, alt);
			fix.setTime(hour, min, sec);
			fix.date = date;
			
			if(enlStart>0) {
				fix.enl = int.Parse(record.Substring(enlStart, enlLength));
			}
			
			if(fxaStart>0) {
				fxa = int.Parse(record.Substring(fxaStart, fxaLength));
			}
			// Fixes with an FXA value of 999 or more are not stored, only counted in fxacount.
			if(fxa<999) {
				coordinates.Add(fix);
				lastBFix = fix.copy();
			} else {
				fxacount++;
			}
			} catch(Exception e) {
				Console.Out.WriteLine("Exception in parseB");
				Console.Out.WriteLine("Record: " + record);
				throw e;
			}
		}
		
		/*
		 * IGC - I-Record, positions of the ENL and FXA extensions in B-Records
		 */
		public void parseIRecord(string record) {

			int enlIndex = record.IndexOf("ENL");
			if(enlIndex>0) {
				enlStart = int.Parse(record.Substring(enlIndex-4,2))-1;
				enlLength = int.Parse(record.Substring(enlIndex-2,2))-enlStart;
			}
			int fxaIndex = record.IndexOf("FXA");
			if(fxaIndex>0) {
				fxaStart = int.Parse(record.Substring(fxaIndex-4,2))-1;
				fxaLength = int.Parse(record.Substring(fxaIndex-2,2))-fxaStart;
			}
		}

		/*
		 * IGC - H-Record
		 */
		public void parseHRecord(string record) {
			int length = record.Length;
			
			int i = record.LastIndexOf(':');
			string key=record.Substring(2, 3);
			string value=null;
			string res=null;
			string dataSrc = "";
			if (i>0) {
				value=record.Substring(5, i-5);
				dataSrc = record.Substring(i+1, (length-i-1));
				res=value + " = " + dataSrc;
			}
			if(key.Equals("DTE")) {
				// DTE is ddmmyy, after the colon in the labelled form "HFDTEDATE:ddmmyy,nn". Years
				// below 50 are read as 20yy, the rest as 19yy.
				string date = i>0 ? dataSrc : record.Substring(5, length-5);
				string century = ".20";
				int year = (int) decimal.Parse(date.Substring(4,2));
				if(year<50) {
					year+=2000;
				} else {
					century = ".19";
				}
				string strDate = date.Substring(0,2) + "." + date.Substring(2,2) 
							+ century + date.Substring(4,2);
				string format = "dd.MM.yyyy";
				Console.Out.WriteLine("parseHRecord: date: " + strDate);
				IFormatProvider culture = new CultureInfo("de-DE", true);
                igcDate = DateTime.ParseExact(strDate, format, culture);
                
                this.isDateParsed = true;
                Console.Out.WriteLine("parseHRecord: igcDate: " + igcDate);
                res = "Datum: " + strDate;
                dataSrc = strDate;
			}
			if(key.Equals("PLT")) {
				strPilot = dataSrc;
			}
			if(key.Equals("GTY")) {
				strGlider = dataSrc;
			}
			if(key.Equals("GID")) {
				strGliderID = dataSrc;
			}
			if(key.Equals("FTY") && dataSrc.ToUpper().IndexOf("FLARM")>=0) {
				this.isFLARM = true;
			}
			if(res != null && (!dataSrc.Equals(""))) {
				this.header.Add(res);
			}
		}
		
		/*
		 * Methods to eliminate fixes with short duration
		 */
		
		private void elimSingletons(int start, int end) {
			 // Intiale Belegung der letzten drei Fixes
			FixInfo firstLi = (FixInfo) this.coordinates[start];
			FixInfo lastLi = (FixInfo) this.coordinates[start+1];
			FixInfo actLi = (FixInfo) this.coordinates[start+2];
			firstLi.cycling = lastLi.cycling = actLi.cycling = 0;
			int lastCycling = 1;
			for(int i=start+3; i<end; i++) {
				/// Ignore sum = 0
				if(lastLi.cycling==2) {
					// if direction is chaning
					// in the order L-L-0-R-R we have the wrong 0
					// so we should go on directions of firstLi and actLi
					if(firstLi.cycling==1 || firstLi.cycling==-1) {
						lastLi.cycling=firstLi.cycling;
					} else if(actLi.cycling==1 || actLi.cycling==-1) {
						lastLi.cycling=actLi.cycling;
					} else {
						// We have no direction so choose last
						lastLi.cycling=lastCycling;
					}
				} else
				// Wenn vor mir Links und hinter mir links Kreise gedreht werden
				// Fehler L-R-L 
				// dann lies den Fehler als L-L-L
				if(firstLi.cycling!=lastLi.cycling && firstLi.cycling==actLi.cycling) {
					lastLi.cycling = firstLi.cycling;
				} 
				
				/// Same for 8-ers and +/-45
				if(firstLi.cycleandeights!=lastLi.cycleandeights && firstLi.cycleandeights==actLi.cycleandeights) {
					lastLi.cycleandeights = firstLi.cycleandeights;
				}
				
				if(lastLi.cycling==1 || lastLi.cycling==-1) {
					lastCycling = lastLi.cycling;
				}
				firstLi = lastLi;
				lastLi = actLi;
				actLi = (FixInfo) this.coordinates[i];
			}
		 }
		
		/// <summary>
		/// Groups runs of equal cycling into periods. Short circling bursts are merged with
		/// neighbouring straight periods under 30 s, or widened around their ends.
		/// </summary>
		private void elimShortPeriods(int start, int end) {
			FixInfo periodStart = (FixInfo) this.coordinates[start];
			FixInfo periodEnd = (FixInfo) this.coordinates[start];
			
			
			int currentCycle = periodStart.cycling;
			int ps = start;
			
			int cycleLength = 30;
			
			ArrayList allPeriods = new ArrayList();
			for(int i=start+1; i<end; i++) {
				FixInfo fix = (FixInfo) this.coordinates[i];
				if(fix.cycling==currentCycle) {
					periodEnd = fix;
				} else {
					period p = new period(ps, i-1, (periodEnd.date.Ticks - periodStart.date.Ticks)/ticksec, currentCycle);
					allPeriods.Add(p);
					periodStart = fix;
					periodEnd = fix;
					ps = i;
					currentCycle=fix.cycling;
				}
			}
			
			// pass 1 : find general turn which is shorter then a cycle
			for(int i=1; i<allPeriods.Count-1; i++) {
				period actual=(period) allPeriods[i];
				period last=(period) allPeriods[i-1];
				period next=(period) allPeriods[i+1];
				
				// general turn but shorter then 25 secs
				if(actual.durationSec<25 && actual.cycleType!=0) {
					// and next an last period are shorter then cycletime
					if(last.durationSec<cycleLength && last.cycleType==0) {
						// connect last with actual (=last is general turn)
						last.mark = actual.cycleType;
					} else if(next.durationSec<cycleLength && next.cycleType==0) {
						// connect last with actual (=last is general turn)
						next.mark = actual.cycleType;
					} else {
						// nothing to connect, so interpolate general turn later
						actual.mark = 100;
					}
				} else if(actual.durationSec<cycleLength && actual.cycleType==0) {
					if(last.durationSec>cycleLength) {
						// connect as last arm of general turn
						actual.mark = last.cycleType;
					}
				}
			}
			
			// pass 2 : observe all periods
			// General Turn interpolation for Short turns
			for(int i=1; i<allPeriods.Count-1; i++) {
				period actual=(period) allPeriods[i];
				// Mark 99 means unchanged. Marks below 10 (-1, 0, 1, 2) overwrite the whole
				// period.
				if(actual.mark < 10) {
					for(int j=actual.startIndex; j<=actual.endIndex; j++) {
						((FixInfo) this.coordinates[j]).cycling=actual.mark;
					}
				} else if(actual.mark==100) {
					// interpolate a general turn
					int cycleCount = 3;
					if(actual.endIndex>actual.startIndex) {
						int deltaCycle = cycleLength-(int) actual.durationSec;
						/// How many seconds per fix?
						int fixDelta = (int) actual.durationSec / (actual.endIndex-actual.startIndex);
						// Example: 10 s over 5 fix steps gives 2 s per fix and a 20 s deficit, so
						// 20/(2·2) = 5 fixes are added on each side.
						cycleCount = Math.Max(1, deltaCycle/(fixDelta*2));
					}
					
					// No widening within 10 fixes of either end of the list.
					if(actual.endIndex+cycleCount>this.coordinates.Count-10) {
						cycleCount = 0;
					}
					if(actual.startIndex-cycleCount<10) {
						cycleCount = 0;
					}
					for(int j=1; j<=cycleCount; j++) {
						((FixInfo) this.coordinates[actual.startIndex-j]).cycling=actual.cycleType;
						((FixInfo) this.coordinates[actual.endIndex+j]).cycling=actual.cycleType;
					}
				}
			}
		}
		
		/*
		 * Accessor Methods
		 */
		
		/*
		 * Information about fixes with bad FXA values
		 * */
		public string getFXAResult() {
			if(this.fxaStart==0) {
				return "No FXA Data in Records";
			}
			// Integer percentage, so the fraction is cut off.
			percentBadFxaFixes = 100 * fxacount / this.coordinates.Count;
			return "FXA not good, Number of Fixes: " + fxacount + " Percentage: " + percentBadFxaFixes;
		}
		
		/*
		 * Compute the engine run times
		 * 
		 */ 
		public string getEngineRuntimes(int threshold) {
			if(this.enlStart==0) return "";
			bool started = false;
			StringBuilder rts = new StringBuilder();
			DateTime start = DateTime.Now;
			int heightAtStart=0;
			for(int i=this.start; i<this.end; i++) {
				FixInfo fix = (FixInfo) coordinates[i];
				if(fix.enl>threshold && (started==false)) {
					started = true;
					start = fix.date;
					heightAtStart = fix.pressAlt;
				} else if(fix.enl<threshold) {
					if(started) {
						started = false;
						rts.AppendLine("From " + start.ToLongTimeString() + 
						                        " to " + fix.date.ToLongTimeString() +
						                        " Alt.Gain " + (fix.pressAlt - heightAtStart));
					}
				}
			}
			if(rts.Length>0) {
				rts.Insert(0, "Engine Runtimes:\n");
			}
			return rts.ToString();
		}
		/* 
		 * Information string with main information
		 **/
		public string getDescription() {
			TimeSpan duration = this.endDate-this.startDate;
			StringBuilder res = new StringBuilder(1024);
			string enl = this.enlStart > 0 ? "yes" : "no";
			res.AppendLine("File: " + this.filename.Substring(this.filename.LastIndexOf("\\")+1));
			res.AppendLine("\nDate: " + this.startDate.ToLongDateString());
			res.AppendLine("Start (UTC): " + this.startDate.ToLongTimeString());
			res.AppendLine("Landing (UTC): " + this.endDate.ToLongTimeString());
			res.AppendLine("Duration: " + duration.ToString() );
			res.AppendLine("\nThermalling: " + percentCircle.ToString(decimalPFormat));
			res.AppendLine("Right Circles: " + percentRightCircle.ToString(decimalPFormat));
			res.AppendLine("Left  Circles: " + percentLeftCircle.ToString(decimalPFormat));
			res.AppendLine("Avg. Climb in Circles: " + this.avgClimbInCircles.ToString(decimalFormat) + " m/sec");
			res.AppendLine("\n----  IGC-Header ---- \n");

			IEnumerator it = this.header.GetEnumerator();
			while(it.MoveNext()) {
				res.AppendLine((string) it.Current);
			}
			res.AppendLine("\nENL Available: " + enl);
			return res.ToString();
		}
		
		/*
		 * Helper classes for cycle detection
		 */
		private class period {
			public int startIndex;
			public int endIndex;
			public long durationSec;
			public int cycleType;
			public int mark = 99;
			
			public period(int start, int end, long dur, int cycle) {
				this.startIndex = start;
				this.endIndex = end;
				this.durationSec = dur;
				this.cycleType=cycle;
			}
		}
	}
}
