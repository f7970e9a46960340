/*
 * Supplies the bodies of background threads that all work against one Form1. They cover startup
 * waiting and an optional IGC file load, syncing the annotation browser to the current flight
 * time, NMEA output over a serial port, and filling the layer tree views. Each method sleeps and
 * polls form flags such as isGoogleLoaded, checkComments or checkSerial to decide when to continue
 * or stop. Results reach the UI through form1 methods such as setThreadTreeView,
 * setThreadLayerButton and onUi. Form code stops the looping threads by clearing the matching
 * checkbox.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using UtilLib;
using System.Threading;


namespace IGCGeFlight
{
    /// <summary>
    /// Central Class for all Threads used by IGC GE Flight
    /// </summary>
    public class FormThread
    {
        /// <summary>
        /// Every thread method reads this form, which the constructor sets once.
        /// </summary>
        private Form1 form1 = null;
        private HiPerfTimer hp = new HiPerfTimer();


        public FormThread(Form1 form1)
        {
            this.form1 = form1;
        }


        /// <summary>
        /// igcFileName is an object holding a string path or null; null means startup finishes
        /// without opening a file.
        /// </summary>
        public void progStart(Object igcFileName)
        {

            Thread.Sleep(500);

            form1.handleGoogleStart();   // Start Google Plugin

            // Wait for Plugin has been loaded
            Console.Out.WriteLine("PROGSTART");
            // The counter is checked after each 200 ms sleep, so 100 allows roughly 20 s and 300
            // roughly 60 s when a file must be loaded.
            int waitCounter = 100;

            int i = 0;
            if (igcFileName != null)
            {
                waitCounter = 300;
            }

            Console.Out.WriteLine("PROGSTART: Wait for Google and Layers. Waitcounter is " + waitCounter);
            // Leaves the loop once the plugin reports loaded and the layers button is enabled, or
            // when the budget runs out.
            while (!form1.isGoogleLoaded || form1.btLayers.Enabled == false)
            {
                Thread.Sleep(200);
                if (i++ > waitCounter)
                {
                    Console.Out.WriteLine("PROGSTART: Waited too long to start callback.  isGoogleLoaded: " 
                        + form1.isGoogleLoaded + " btLayersEnabled: " + form1.btLayers.Enabled);
                    break;
                }
            }
            Thread.Sleep(200);

            // Runs whether the wait succeeded or timed out.
            form1.startActivatePanel();

            if (igcFileName != null)
            {
                Console.Out.WriteLine("PROGSTART: ARGFile to be processed now: " + (string)igcFileName);
                form1.handleIGCArgStart((string)igcFileName);
            }
        }


        public void synchAnnotations()
        {

            if (form1.webAnnotated == null) return;

            if (form1.annoUrl == null) return;

            // Strips the query and then the fragment, so "page.htm?id=3#P1" becomes "page.htm"; a
            // '?' or '#' in first position is kept.
            string fileUrl = form1.annoUrl;
            if (fileUrl.IndexOf('?') > 0)
            {
                fileUrl = fileUrl.Substring(0, fileUrl.LastIndexOf('?'));
            }
            if (fileUrl.IndexOf('#') > 0)
            {
                fileUrl = fileUrl.Substring(0, fileUrl.LastIndexOf('#'));
            }

            string oldAnchor = "";
            // Polls every 2 s and navigates only when the anchor for currentTime differs from the
            // last one, so the browser is not reloaded on every tick.
            while (form1.checkComments.Checked && form1.isAnnotated)
            {

                if (form1.IsDisposed)
                {
                    return;
                }

                IPLInfo iplInfo = form1.annotationHandler.getInfo(form1.currentTime);

                if (iplInfo != null && !form1.IsDisposed && !iplInfo.anchor.Equals(oldAnchor))
                {
                    // The anchor is upper-cased and appended as the page fragment.
                    string urlAddr = fileUrl + "#" + iplInfo.anchor.ToUpper();

                    if (iplInfo.type.Equals("Photo"))
                    {
                        form1.annotationHandler.handlePhoto(iplInfo.anchor,iplInfo.uri,form1,1);
                    }
                    else {
                        form1.setThreadNoPic();
                    }

                    // Navigation goes through form1.onUi as a delegate rather than being called
                    // directly from this thread.
                    form1.onUi(delegate { form1.webAnnotated.Navigate(urlAddr); });

                    oldAnchor = iplInfo.anchor;
                }
                Thread.Sleep(2000);
            }
        }


        /// <summary>
        /// Thread to handle NMEA Output to serial port
        /// </summary>
        public void nmeaOnSerial()
        {
       
            // If opening the port fails, the user sees a message, switchOffSerial is set and the
            // thread ends without entering the loop.
            string portName = form1.serialPortName;
            try
            {
                Serial.Instance.setPort(portName);
                Serial.Instance.openPort();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Open Port " + portName + " failed: \n" + e.Message);
                MessageBox.Show("Open Port " + portName + " failed: \n" + e.Message);
                form1.switchOffSerial = true;
                Serial.Instance.closePort();
                return;
            }

            while (form1.checkSerial.Checked)
            {

                if (form1.cameraFix != null)
                {

                    // The course and speed changes below are applied to the object returned by
                    // copy().
                    FixInfo fix = form1.cameraFix.copy();
                    // A negative course is moved into range, so -30 becomes 330.
                    fix.kurs = (fix.kurs < 0.0 ? 360.0 + fix.kurs : fix.kurs);
                    // km/h are divided by 1.852 into knots for the RMC speed field, for example
                    // 37.04 becomes 20.0.
                    fix.velocity = fix.velocity / 1.852;

                    string latlon = NMEAHelper.latlonStr(fix.lat, fix.lon);
                    // Time is formatted HHmmss and date ddMMyy; invariant culture keeps the
                    // decimal point regardless of system locale.
                    string rmc = NMEAHelper.generateRMCSentence(fix.date.ToString("HHmmss"), latlon, fix.date.ToString("ddMMyy"), fix.kurs.ToString("0.0", CultureInfo.InvariantCulture), fix.velocity.ToString("0.0", CultureInfo.InvariantCulture));
                    string gga = NMEAHelper.generateGGASentence(fix.date.ToString("HHmmss"), latlon, fix.elipsAlt.ToString("0.0", CultureInfo.InvariantCulture));
                    try
                    {
                        Serial.Instance.writePort(rmc);
                        Serial.Instance.writePort(gga);
                    }
                    catch (Exception e)
                    {
                        Console.Out.WriteLine("NMEA write failed: \n" + e.Message);
                        MessageBox.Show("NMEA write failed: \n" + e.Message);
                        // A write failure ends the thread the same way as an open failure.
                        form1.switchOffSerial = true;
                        Serial.Instance.closePort();
                        return;
                    }
                }


                Thread.Sleep(2000);
            }
            // Reached when checkSerial is cleared, which is the normal end of the output.
            try
            {
                Serial.Instance.closePort();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("NMEA Closing Port failed: \n" + e.Message);
            } 
        }



        public void gELayers(Object slpparam)
        {
            // slpparam must be a boxed int; this cast sits outside the try, so any other type ends
            // the thread with an exception.
            int sleep = (int)slpparam;
 

            try
            {




                int j = 0;
                // Polls at most 19 times, about 19 s. j reaches 20 only when the loop times out.
                while (++j < 20)
                {
                    if (form1.geInst.isOnline())
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }

                if (j >= 20)
                {
                    Console.Out.WriteLine("GELAYERS: Waited to long for GE. Quit now");
                    return;
                }

                // Waits the caller-given extra delay after the API reports online before asking
                // for layers.
                Thread.Sleep(sleep);

                // getMyPlaces and Folders


                Console.Out.WriteLine("GELAYERS: Start with TEMP now.");
                try
                {
                    // TEMP is always reloaded, while the other three trees are filled only when
                    // empty. Each tree has its own try, so one failure does not stop the rest.
                    form1.setThreadTreeView(form1.tvGooTemp, form1.geInst.getLayerTreeNode("TEMP"));
                }
                catch (Exception e)
                {
                    Console.Out.WriteLine("GELAYERS: Exception for TEMP " + e.Message);
                }

                try
                {
                    if (form1.tvGooLay.Nodes.Count == 0)
                    {
                        Console.Out.WriteLine("GELAYERS: Start with DB now.");
                        form1.setThreadTreeView(form1.tvGooLay, form1.geInst.getLayerTreeNode("DB"));
                    }
                }
                catch (Exception e)
                {
                    Console.Out.WriteLine("GELAYERS: Exception for DB " + e.Message);
                }


                try
                {
                    if (form1.tvGooMy.Nodes.Count == 0)
                    {
                        Console.Out.WriteLine("GELAYERS: Start with MYPlaces now.");
                        form1.setThreadTreeView(form1.tvGooMy, form1.geInst.getLayerTreeNode("MY"));
                    }
                }
                catch (Exception e)
                {
                    Console.Out.WriteLine("GELAYERS: Exception for MY " + e.Message);
                }


                try
                {
                    if (form1.tvGooFavs.Nodes.Count == 0)
                    {
                        Console.Out.WriteLine("GELAYERS: Start with FAVS now.");
                        form1.setThreadTreeView(form1.tvGooFavs, form1.geInst.getLayerTreeNode("FAVS"));
                    }
                }
                catch (Exception e)
                {
                    Console.Out.WriteLine("GELAYERS: Exception for FAVS " + e.Message);
                }

                // The layer button is updated after all four attempts, even if some of them
                // failed.
                form1.setThreadLayerButton();

                Console.Out.WriteLine("GELAYERS: THREAD will be closed now");

            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GELAYERS: Exception " + e.Message);
            }
        }
    }


}
