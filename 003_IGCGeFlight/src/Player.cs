/*
 * Moves the camera of form1.geInst through timed sequences, pacing frames against
 * form1.framerateInSec with the shared YWPerfTimer instance, which playTrack, playFromTo and
 * playArrowKey each init, measure and stop. playFromTo is the core glide that eases position,
 * heading, tilt and banking toward a target fix. playIntro, testPlay and playFromToThreaded build
 * on it, while playGoto, playTrack and playArrowKey drive the camera or form1 directly. Most
 * sequences finish by calling a form1 method that reports their end.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using UtilLib;

namespace IGCGeFlight {
    public class Player
    {
        private Form1 form1;
        private YWPerfTimer pt = YWPerfTimer.Instance;
        
        public Player(Form1 form1) {
            this.form1 = form1;
        }
                		
		/// <summary>
		/// Demo glide at one position from heading 133 to -177 and from tilt 10 to 90, over 6
		/// seconds with tgamma 1.
		/// </summary>
		public void testPlay() {
			FixInfo fix1 = new FixInfo(47.260M, 11.35M, 2000, 2000);
			fix1.setKurs(133);
			FixInfo fix2 = fix1.copy();
			fix2.setKurs(-177);
			playFromTo(fix1, fix2, 10.0, 9.0*10, 1.0, 6);
		}

		/// <summary>
		/// Starts 800 above pastFix plus altOffsetValue, looking down, then sinks to 100 above with
		/// tilt 80. It then glides for 2 seconds to fxi2, which was copied before the 800 was
		/// added, so the camera ends at the offset altitude.
		/// </summary>
		public void playIntro() {
			FixInfo fxi = form1.pastFix.copy();
			fxi.elipsAlt += form1.altOffsetValue;
			FixInfo fxi2 = fxi.copy();
			fxi.elipsAlt = fxi.elipsAlt + 800;
			if (form1.isExitRequested) return;
			form1.geInst.setCamera((double) fxi.lat, (double) fxi.lon, fxi.elipsAlt, 0, fxi.kurs, 0.26);
			Thread.Sleep(4500);
			fxi.elipsAlt = fxi.elipsAlt - 700;
			if (form1.isExitRequested) return;
			form1.geInst.setCamera((double) fxi.lat, (double) fxi.lon, fxi.elipsAlt, 80, fxi.kurs, 0.3);
			Thread.Sleep(4000);
			playFromTo(fxi, fxi2, 80, 80, 0.2, 2.0);
			form1.setThreadIntroEnd();
		}

		/// <summary>
		/// fix.cycling picks the sequence. Below 3 it zooms out to 50000 and back, returning to the
		/// fix only for 1. Values 3 and 5 fly to the fix and call different form1 methods after 4
		/// seconds. 4 only calls setFView, and other values do nothing.
		/// </summary>
		public void playGoto(object param) {
			FixInfo fix = (FixInfo) param;
			if (fix.cycling<3) {
				form1.geInst.setCamera((double)fix.lat, (double)fix.lon, 50000.0, 0.0, 0.0, 0.2);
				Thread.Sleep(((int)form1.numericZoomSec.Value)*1000 + 1000);
				if (fix.cycling==1) {
					form1.geInst.setCamera((double)fix.lat, (double)fix.lon, fix.elipsAlt, fix.pressAlt, fix.kurs, 0.4, fix.banking, false);
				}
				Thread.Sleep(3000);
				form1.setThreadZoomEnd();
			} else if (fix.cycling == 3) {
				form1.geInst.setCamera((double) fix.lat, (double) fix.lon, fix.elipsAlt, fix.pressAlt, fix.kurs, 0.4, fix.banking, false);
				Thread.Sleep(4000);
				form1.setThreadFlightOverviewEnd();
			} else if (fix.cycling == 4) {				
			    form1.geInst.setFView(fix.minute, 0.5);
			} else if (fix.cycling == 5) {
			    form1.geInst.setCamera((double) fix.lat, (double) fix.lon, fix.elipsAlt, fix.pressAlt, fix.kurs, 0.4, fix.banking, false);			    
			    Thread.Sleep(4000);
			    form1.setThreadPlayButton();
			}
		}
		
		/// <summary>
		/// Calls form1.timerGo each frame while form1.playerRuns holds. It passes true once more
		/// than 0.2 accumulated seconds have passed, e.g. about every sixth frame at 0.04 s.
		/// </summary>
		public void playTrack() {
			Thread.Sleep(100);
			pt.init();
			double secondsSinceUpdate = 0;
			while (form1.playerRuns) {
				// Sleeps in 15 ms steps until 30 ms before the frame is due, then spins, so timing
				// stays tight without spinning through the whole interval.
				while (pt.duration() < form1.framerateInSec - 0.03) {
					Thread.Sleep(15);
				}
				while (pt.duration() < form1.framerateInSec) {
					//do nothing
				}
				double secondsPassed = pt.measure();
				secondsSinceUpdate += secondsPassed;
				if (secondsSinceUpdate > 0.2) {
					form1.timerGo(secondsPassed, true);
					secondsSinceUpdate = 0;
				} else {
					form1.timerGo(secondsPassed, false);
				}
				
				Thread.Sleep(1);
			}
			pt.stop();			
		}
		
	   	public void playFromToThreaded(object args) {
	   		PlayerFromToArgs pftArgs = (PlayerFromToArgs) args;
	   		playFromTo(pftArgs.fromFix, pftArgs.toFix, pftArgs.fromTilt, pftArgs.toTilt, pftArgs.tgamma, pftArgs.secs); 
			form1.handleSkipThermalsEnd();
	   	}
	   			
		/// <summary>
		/// Each frame closes the share secPassed*gammaFac of the remaining gap, so motion slows
		/// near the target. gammaFac ramps linearly from 0 to 1/tgamma over min(secs/5, 2) seconds.
		/// E.g. tgamma 0.2 with 0.04 s frames closes 20% of the gap per frame after the ramp. The
		/// loop ends after secs seconds, whether or not the target is reached.
		/// </summary>
		public void playFromTo(FixInfo fromFix, FixInfo toFix, double fromTilt, double toTilt, double tgamma, double secs) {
			if (form1.checkDebug.Checked) Console.Out.WriteLine("PLAYFROMTO START ");
			
            pt.init();
			double secondsPassed = 0;
			FixInfo currentFix = fromFix.copy();
		    double currentTilt = fromTilt;

		    double gamma = 1.0/tgamma;
		    double gammaFac = 0;
		    double secondsDeral = Math.Min(secs/5, 2);
		    

		    double currentBanking = fromFix.banking;
					
			while (secondsPassed < secs) {
                while (pt.duration() < form1.framerateInSec) {
                    //do nothing
                }
				double secPassed = pt.measure();
				secondsPassed += secPassed;
				gammaFac = gamma * ((secondsPassed>secondsDeral)?1:(secondsPassed/secondsDeral));
				
				FixInfo diffFix = toFix.minus(currentFix).multiply(secPassed * gammaFac);
				currentFix = currentFix.add(diffFix);
			    currentTilt = currentTilt + secPassed * gammaFac * (toTilt - currentTilt);
			    currentBanking = currentBanking + secPassed * gammaFac * (toFix.banking - currentBanking);
			    if (form1.isExitRequested) return;
				form1.geInst.setCamera((double) currentFix.lat, (double) currentFix.lon, currentFix.elipsAlt, currentTilt, currentFix.kurs, (double) form1.numericCamSpeed.Value, currentBanking, false);
			}
			pt.stop();
			if (form1.checkDebug.Checked) Console.Out.WriteLine("PLAYFROMTO ENDE ");
			if (form1.checkDebug.Checked) Console.Out.Flush();
		}
        		
		/// <summary>
		/// Eases heading and tilt toward viewValue and tiltValue at 1/0.15 per second, about 27% of
		/// the gap per 0.04 s frame. It keeps running 0.6 s after the view key is released, then
		/// stores kurs and tilt in form1.
		/// </summary>
		public void playArrowKey() {
		    FixInfo fxi = form1.cameraFix.copy();
		    double kurs = FAIHelper.normalizeKurs(fxi.kurs + FormProxy.Instance.viewValue);
		    double tilt = FormProxy.Instance.tiltValue;
		    double elipsAlt = fxi.elipsAlt + form1.altOffsetValue;
		    double secTilStay = 0;
		    double gamma = 0.15;

            double BACK_TO_REPLAY_WAIT_SECONDS = 4 * gamma;
		    double lambda = 1.0/gamma;
		    
		    FormProxy.Instance.playArrowRuns = true;

            pt.init();
            

			while (KeyHandler.Instance.isViewKeyPressed || secTilStay < BACK_TO_REPLAY_WAIT_SECONDS) {
				form1.setThreadTrackView();
			    Thread.Sleep(1);
			    while (pt.duration() < form1.framerateInSec) {
			        //do nothing
			    }
		    	double sec = pt.measure();
		    	double newkurs = FAIHelper.normalizeKurs(fxi.kurs + FormProxy.Instance.viewValue);
				double newtilt = FormProxy.Instance.tiltValue;
				kurs = kurs + lambda * sec *  FAIHelper.deltaHeading(kurs, newkurs);
				tilt = tilt + lambda * sec * (newtilt-tilt);
				form1.geInst.setCamera((double)fxi.lat, (double)fxi.lon, elipsAlt, tilt, kurs, (double) form1.numericCamSpeed.Value, 0.0, form1.checkDebug.Checked);
				if (KeyHandler.Instance.isViewKeyPressed) {
					secTilStay = 0;
				} else {
					secTilStay += sec;
				}
			}
			FormProxy.Instance.playArrowRuns = false;
		    form1.kurs = kurs;
		    form1.tilt = tilt;
			pt.stop();
		}	
		
    }
    
    /// <summary>
    /// Bundles the six playFromTo arguments into one object for playFromToThreaded.
    /// </summary>
    class PlayerFromToArgs {
    	public FixInfo fromFix, toFix;
	    public double fromTilt, toTilt, tgamma, secs;
	    
	    public PlayerFromToArgs(FixInfo fromFix, FixInfo toFix, double fromTilt, double toTilt, double tgamma, double secs) {
	    	this.fromFix = fromFix;
	    	this.toFix = toFix;
	    	this.fromTilt = fromTilt;
	    	this.toTilt = toTilt;
	    	this.tgamma = tgamma;
	    	this.secs = secs;
	    }
    }    
}
