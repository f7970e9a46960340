/*
 * Drives a running Google Earth desktop client through its COM automation interface and Win32
 * window calls, so a host form can embed its render view, steer the camera, load KML and mirror
 * its layer trees. The constructor builds a GoogleEarthInstance, which starts the client, finds
 * its windows and reads its version; every later call goes through the shared iGeApp object and
 * the handles that instance found. initializeWindows moves the render window into a host panel and
 * hides the main window, and setRenderWindow resizes both afterwards. getLayerTreeNode builds the
 * layer mirror for a key and must run before showLayerBalloon or checkLayerEvent use that key.
 * quit pulls the camera out, asks the client to exit and then restores the registry values the
 * instance changed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using EARTHLib;
using Microsoft.Win32;
using UtilLib;

namespace IGCGeFlight
{
    /// <summary>
    /// GoogleEarthApi implemented over COM; getInterfaceName reports "COM API", and the
    /// plugin-related members at the end have no effect here.
    /// </summary>
    public class GoogleEarthCom : GoogleEarthApi
    {

        /// <summary>
        /// SetWindowPos flag bits, OR-ed together in the calls below; for example SWP_HIDEWINDOW |
        /// SWP_NOMOVE | SWP_NOACTIVATE gives 0x0092, which hides and resizes a window without
        /// moving or activating it.
        /// </summary>
        private static readonly uint SWP_NOSIZE = 0x0001;
        private static readonly uint SWP_NOMOVE = 0x0002;
        private static readonly uint SWP_NOZORDER = 0x0004;
        private static readonly uint SWP_NOREDRAW = 0x0008;
        private static readonly uint SWP_NOACTIVATE = 0x0010;
        private static readonly uint SWP_FRAMECHANGED = 0x0020;
        private static readonly uint SWP_SHOWWINDOW = 0x0040;
        private static readonly uint SWP_HIDEWINDOW = 0x0080;
        private static readonly uint SWP_NOCOPYBITS = 0x0100;
        private static readonly uint SWP_NOOWNERZORDER = 0x0200;
        private static readonly uint SWP_NOSENDCHANGING = 0x0400;
        private static readonly int WM_CLOSE = 0xF060;
        private static readonly int WM_QUIT = 0x0012;
        private int WM_QT_REPAINT;

        /// <summary>
        /// Prefix for KML dumps written by loadKml when loading from memory fails; the counter and
        /// ".kml" are appended, giving KmlData1.kml, KmlData2.kml and so on in the per-user
        /// application data folder.
        /// </summary>
        private static readonly string KMLDATA = Application.UserAppDataPath + "\\KmlData";


        /// <summary>
        /// Special insert-after values for SetWindowPos; they are ignored whenever SWP_NOZORDER is
        /// among the flags.
        /// </summary>
        private readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        private readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private readonly IntPtr HWND_TOP = new IntPtr(0);
        private readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(int hWnd);
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern int SetParent(int hWndChild, int hWndParent);
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr PostMessage(int hWnd, int msg, int wParam, int lParam);



        /// <summary>
        /// Taken from gInstance in the constructor; every camera, feature and KML call in this
        /// class goes through it.
        /// </summary>
        private EARTHLib.IApplicationGE iGeApp = null;


        /// <summary>
        /// Counts COM failures in setCamera over the object's whole life and is never reset, so the
        /// 21st failure in total, not in a row, makes setCamera throw.
        /// </summary>
        private int comerrorcount;



        /// <summary>
        /// Major plus minor divided by ten, e.g. 4 and 3 give 4.3M; setRenderWindow compares it
        /// with 4.2M and quit with 5.1M.
        /// </summary>
        private decimal version = 0.0M;

        /// <summary>
        /// Shared timer singleton; setCamera reads it before and after the COM call to report the
        /// call time when debug output is on.
        /// </summary>
        private YWPerfTimer perf = YWPerfTimer.Instance;
        private double debugtime =0;
        /// <summary>
        /// Incremented before each dump, so file names start at 1 and do not repeat within one run.
        /// </summary>
        private int kmlFileNumber = 0;

        /// <summary>
        /// Layer mirrors for the keys "MY", "TEMP" and "DB"; each stays null until getLayerTreeNode
        /// builds it for its key.
        /// </summary>
        public GoogleEarthLayers gooMy;
        public GoogleEarthLayers gooTP;
        public GoogleEarthLayers gooDB;

        GoogleEarthInstance gInstance;

        /// <summary>
        /// The instance starts or attaches the client and locates its windows before anything else
        /// here runs; version is derived last from the numbers it read.
        /// </summary>
        public GoogleEarthCom(Rectangle screen)
        {
            Console.Out.WriteLine("Enter Google Constructor");

            gInstance = new GoogleEarthInstance(screen);
            iGeApp = gInstance.iGeApp;
            
            // RegisterWindowMessage returns the same id for the same string in every process of
            // the session, so the id can be shared with the client's windows.
            WM_QT_REPAINT = (int)RegisterWindowMessage("WM_QT_REPAINT");

            Console.Out.WriteLine("Quit Google Constructor");

            version = gInstance.majorVersion + gInstance.minorVersion / 10.0M;

      
        }

        /// <summary>
        /// Brings the client's main window forward only when the instance found a positive handle
        /// for it.
        /// </summary>
        public void setFore()
        {
            int mainhwnd = this.gInstance.geMainWindow;
            if (mainhwnd > 0)
            {
                SetForegroundWindow(mainhwnd);
            }
        }



        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string ClassName, string WindowName);
        [DllImport("User32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(int hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        private const int WS_SHOWNORMAL = 1;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;

        /// <summary>
        /// Finds a top-level window titled "Google Earth", brings it forward, waits half a second
        /// for the focus change, then sends F11 to whatever window has focus, even when no such
        /// window was found. GoogleEarthInstance.initWindowState calls this when the main window
        /// does not fill the screen.
        /// </summary>
        public static void sendGoogleF11()
        {
            int win = FindWindow(null, "Google Earth");
            if (win > 0)
            {
                SetForegroundWindow(win);
            }
            Utils.wait(500);
            SendKeys.SendWait("{F11}");
        }


        /// <summary>
        /// Needs the host panel's handle and client size. The render window is reparented into the
        /// panel and sized, the main window is hidden and sent to the bottom, and setRenderWindow
        /// then applies the version-dependent sizing; for versions above 4.2 it replaces the 600 by
        /// 600 size used here.
        /// </summary>
        public void initializeWindows(int panHandle,
                                        int panWidth,
                                        int panHeight)
        {

            // Reparenting comes first so that the sizing below applies inside the panel; with
            // SWP_NOMOVE the 0, 0 position arguments are ignored.
            SetParent(gInstance.geRenderWindow, panHandle);
            SetWindowPos(gInstance.geRenderWindow,
                         HWND_TOP,
                         0, 0,
                         panWidth, panHeight,
                         SWP_SHOWWINDOW | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE);

            SetWindowPos(gInstance.geMainWindow,
                         HWND_BOTTOM,
                         0, 0,
                         600, 600,
                          SWP_HIDEWINDOW | SWP_NOMOVE | SWP_NOACTIVATE);


            setRenderWindow(panWidth, panHeight);
        }


        /// <summary>
        /// Text form "major.minor", e.g. "4.3"; unlike getnumericVersion the minor number is not
        /// scaled.
        /// </summary>
        public string getVersion()
        {
            return "" + gInstance.majorVersion + "." + gInstance.minorVersion;
        }
        public decimal getnumericVersion()
        {
            return version;
        }




        /// <summary>
        /// Runs setCamera without debug output; the overload below accepts a roll value but does
        /// not pass it on.
        /// </summary>
        public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed)
        {
            setCamera(lat, lon, alt, tilt, kurs, speed, false);
        }
        public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed, double roll, bool dbug)
        {
            setCamera(lat, lon, alt, tilt, kurs, speed, dbug);
        }
        /// <summary>
        /// Tilt is clamped to the range 0 to 90 before the call, so 120 becomes 90 and -5 becomes
        /// 0, and altitude is passed as absolute. kurs and speed are handed to the COM call after
        /// tilt unchanged.
        /// </summary>
        public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed, bool debug)
        {
            double begin = perf.duration();
            try
            {
                if (tilt > 90.0)
                {
                    tilt = 90.0;
                }
                if (tilt < 0.0)
                {
                    tilt = 0.0;
                }

                iGeApp.SetCameraParams
                            (lat, lon, alt,
                                  AltitudeModeGE.AbsoluteAltitudeGE, 0,
                             tilt, kurs, speed);
            }
            catch (COMException ce)
            {

                Console.Out.WriteLine("GE SETCAMERA: " + ce.Message);
                if (++this.comerrorcount > 20)
                {
                    Console.Out.WriteLine("GE SETCAMERA: Too much errors");
                    throw new Exception("GE SETCAMERA: Too much Camera Com-Errors. Restart IGC-Replay");
                }
            }

            // The difference between the two timer readings covers the COM call and any error
            // handling around it.
            if (debug)
            { 
                double end = perf.duration();
                double cam = end - begin;
                Console.Out.WriteLine(" total " + perf.total() + " BEFORE " + begin + " AFTER " + perf.duration() + " CAM CALL (sec) " + cam);
            }

        }

      
        /// <summary>
        /// Pulls the camera out, waits a second and posts WM_QUIT to the client's main window; for
        /// versions below 5.1 it posts again and finally kills the owning process. Errors are
        /// logged, and the registry restore after the try runs in every case.
        /// </summary>
        public void quit()
         {
            Console.Out.WriteLine("GoogleEarth.quit: Enter Quit");

            int c = 0;
            // The camera move and the handle look-up fail once the viewer is gone, so they are
            // inside the try and the registry is restored all the same.
            try
            {
            // Latitude 45, longitude 12, altitude 11,000,000, no tilt, speed 5; setCamera swallows
            // its own COM errors, so this throws only once its error count passes 20.
            setCamera(45.0, 12.0, 11000000, 0.0, 0.0, 5.0);
            Utils.wait(1000);


            int mainhwnd = this.iGeApp.GetMainHwnd();

                PostMessage(mainhwnd, WM_QUIT, 0, 0);
                // The loop posts WM_QUIT ten more times, one second apart (c runs from 0 to 9
                // before c++ < 10 fails), so this path takes about ten seconds before the process
                // owning the window is killed, if it can still be found.
                if (version < 5.1M)
                {
                    while (c++ < 10)
                    {
                        Utils.wait(1000);
                        PostMessage(mainhwnd, WM_QUIT, 0, 0);
                    }
                     Process ps = Utils.GetProcess(mainhwnd);
                    if (ps != null)
                    {
                        Console.Out.WriteLine("GoogleEarth.quit: Kill Process");
                        ps.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GoogleEarth.quit: Exception bei QUIT " + e.Message);
                Console.Out.WriteLine(e.StackTrace);
            }
            Utils.wait(1000);

            // Runs after the try so the saved settings go back even if shutdown failed; the
            // instance skips this when it never saved them.
            gInstance.restoreRegistry();
            
        }




        /// <summary>
        /// For versions above 4.2 the hidden main window is first sized to width by height plus
        /// winHeightOffset, e.g. 800 by 500 with an offset of 40 gives 800 by 540. The render
        /// window then gets exactly width by height; without SWP_NOMOVE it is also placed at 0, 0
        /// inside its parent, and SWP_NOZORDER makes HWND_TOP irrelevant.
        /// </summary>
        public void setRenderWindow(int width, int height)
        {
            try
            {
                if (version > 4.2M)
                {
                    SetWindowPos(gInstance.geMainWindow,
                                 HWND_BOTTOM,
                                0, 0,
                                width, height + gInstance.winHeightOffset,
                                SWP_HIDEWINDOW | SWP_NOMOVE | SWP_NOACTIVATE);                      
                }

                SetWindowPos(gInstance.geRenderWindow,
                             HWND_TOP,
                             0, 0,
                             width, height,
                             SWP_NOZORDER|SWP_NOACTIVATE);
                
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("Exception bei setRenderWindow");
                Console.Out.WriteLine(e.Message);
                Console.Out.WriteLine(e.StackTrace);
            }
        }


      
        /// <summary>
        /// Reparents the client's left-panel splitter window (found by the title
        /// "LeftPanelVSplitter" during the instance's enumeration) into the given panel, places it
        /// at 0, 0 with the given size, shows it and always returns true.
        /// </summary>
        public bool getPanelWindows(int panLHandle,
                                          int panLWidth,
                                          int panLHeight)
        {
            SetParent(GoogleEarthInstance.hwndLayer, panLHandle);
            SetWindowPos(GoogleEarthInstance.hwndLayer,
                          HWND_TOP,
                         0, 0,
                         panLWidth, panLHeight,
                         (uint)SWP_SHOWWINDOW);

          
            return true;
        }


        /// <summary>
        /// Resizes the left-panel window only when enumeration found a positive handle for it.
        /// </summary>
        public void setLayerWindow(int width, int height)
        {
            if (GoogleEarthInstance.hwndLayer > 0  )
            {
                SetWindowPos(GoogleEarthInstance.hwndLayer,
                             HWND_TOP,
                             0, 0,
                             width, height,
                              (uint)SWP_SHOWWINDOW );
            }
        }
 


        public void openKmlFile(String fname)
        {
            iGeApp.OpenKmlFile(fname, 0);
        }

        /// <summary>
        /// Tries to load the KML text from memory. On failure it logs the text, parses it as XML,
        /// writes it to the next numbered dump file and opens that file instead. If the text is not
        /// well-formed XML, LoadXml throws an XmlException out of the catch block to the caller.
        /// </summary>
        public void loadKml(String data)
        {
            try
            {
                iGeApp.LoadKmlData(ref data);
            }
            catch (Exception e)
            {

                Console.Out.WriteLine("GE FEHLER: " + e.Message);
                
                Console.Out.WriteLine("GE Kml: " + data);

                kmlFileNumber++;

                String fname = KMLDATA + kmlFileNumber + ".kml";

                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities referenced by
                // the string.
                doc.XmlResolver = null;
                doc.LoadXml(data);

                XMLHelper.toXmlFile(fname, doc);

                Console.Out.WriteLine("GE Versuche KmlFile zu laden: " + fname);
                openKmlFile(fname);
             
            }
        }


        /// <summary>
        /// Returns the camera's focus point, not the camera position; note that the parameter order
        /// is longitude, then latitude.
        /// </summary>
        public void getCameraPos(ref double lon, ref double lat)
        {
            EARTHLib.CameraInfoGE info = iGeApp.GetCamera(1);
            lon = info.FocusPointLongitude;
            lat = info.FocusPointLatitude;
 
        }



        /// <summary>
        /// Checks only the direct children of Temporary Places. It returns true at the first child
        /// whose name starts with pattern and whose Visibility is 1, so an empty pattern matches
        /// every child.
        /// </summary>
        public bool existVisible(String pattern)
        {
            EARTHLib.IFeatureGE temp = iGeApp.GetTemporaryPlaces();
            EARTHLib.IFeatureCollectionGE tempFolder = temp.GetChildren();
            foreach (EARTHLib.IFeatureGE child in tempFolder)
            {
                if (child.Name.StartsWith(pattern))
                {
                    if (child.Visibility == 1) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Each matching child is looked up again by name through toggleVisibility; because the int
        /// overload passes a fresh copy, a toggle of 2 flips each child by its own state.
        /// </summary>
        public void toggleAll(String pattern, int toggle)
        {
            EARTHLib.IFeatureGE temp = iGeApp.GetTemporaryPlaces();
            EARTHLib.IFeatureCollectionGE tempFolder = temp.GetChildren();
            foreach (EARTHLib.IFeatureGE child in tempFolder)
            {
                if (child.Name.StartsWith(pattern))
                {
                    this.toggleVisibility(child.Name, toggle);
                }
            }

        }
        /// <summary>
        /// Returns false both when no feature has that name and when the feature is hidden.
        /// </summary>
        public bool isVisible(String featureName)
        {

            EARTHLib.IFeatureGE feature = iGeApp.GetFeatureByName(featureName);
            if (feature == null) { return false; }
            if (feature.Visibility == 1) { return true; }
            return false;
        }



        /// <summary>
        /// Applies the toggle to the direct children first and then to the named feature;
        /// grandchildren are not visited here. With 2 each child flips by its own state, and the
        /// method returns false only when the name is not found.
        /// </summary>
        public bool toggleVisRecursive(string featureName, int toggle)
        {
            EARTHLib.IFeatureGE feature = iGeApp.GetFeatureByName(featureName);
            if (feature == null) { return false; }
            EARTHLib.IFeatureCollectionGE childFeatures = feature.GetChildren();
            foreach (EARTHLib.IFeatureGE childFeature in childFeatures)
            {
                this.toggleVisibility(childFeature.Name, toggle);
            }
            this.toggleVisibility(featureName, toggle);
            return true;
        }

        /// <summary>
        /// Any non-zero result from the client counts as online; a COM exception leaves 0, so the
        /// client then reports offline.
        /// </summary>
        public bool isOnline()
        {
            int nOnline=0;
            try
            {
               nOnline = iGeApp.IsOnline();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GE Exception bei isOnline: " + e.Message);
            }
            return (!(nOnline == 0));
        }


        /// <summary>
        /// Passes a copy of toggle, so the caller never sees the resolved value.
        /// </summary>
        public bool toggleVisibility(string featureName, int toggle)
        {
            return this.toggleVisibility(featureName, ref toggle);
        }

        /// <summary>
        /// The name "TemporaryPlaces" selects the temporary places folder; any other name is looked
        /// up. toggle 0 hides, 1 shows and 2 flips: a visible feature gives 0 and a hidden one
        /// gives 1, and that value is written back to the caller. Visibility is written only when
        /// it differs, and a missing feature returns false with toggle unchanged.
        /// </summary>
        public bool toggleVisibility(string featureName, ref int toggle)
        {        
            EARTHLib.IFeatureGE feature;
            if (featureName.Equals("TemporaryPlaces"))
            {
                feature = iGeApp.GetTemporaryPlaces();
            }
            else
            {
                feature = iGeApp.GetFeatureByName(featureName);
            }


            if (feature == null) { return false; }

            if (toggle == 2)
            {
                if (feature.Visibility != 0)
                {
                    toggle = 0;
                }
                else
                {
                    toggle = 1;
                }
            }
            if (feature.Visibility != toggle)
            {
                feature.Visibility = toggle;                              
            }            
            return true;
        }


        /// <summary>
        /// Flies the view to the feature at the given speed, using the same "TemporaryPlaces" rule
        /// as toggleVisibility. Unknown names are ignored and COM errors are logged.
        /// </summary>
        public void setFView(String featureName, double speed)
        {
            EARTHLib.FeatureGE feature;
            if (featureName.Equals("TemporaryPlaces"))
            {
                feature = iGeApp.GetTemporaryPlaces();
            }
            else
            {
                feature = iGeApp.GetFeatureByName(featureName);
            }
            if (feature != null)
            {
                try
                {
                    iGeApp.SetFeatureView(feature, speed);                   
                }
                catch(Exception e)
                {
                    Console.Out.WriteLine("SETFVIEW: " + e.Message + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Has no effect in this implementation.
        /// </summary>
        public void showBalloon(String text, String id, int toggle)
        {
        }

        /// <summary>
        /// The layer key selects the mirror, which maps the node's Name back to its feature. A
        /// mirror not yet built throws a NullReferenceException that is caught and logged here.
        /// </summary>
        public void showLayerBalloon(String strLayer, TreeNode node)
        {
            try
            {
                if (strLayer.Equals("TEMP"))
                {

                    iGeApp.ShowDescriptionBalloon(this.gooTP.getFeature(node));
                }
                else if (strLayer.Equals("DB"))
                {
                    iGeApp.ShowDescriptionBalloon(this.gooDB.getFeature(node));
                }
                else if (strLayer.Equals("MY"))
                {
                    iGeApp.ShowDescriptionBalloon(this.gooMy.getFeature(node));
                }
                else
                {
                    Console.Out.WriteLine("ShowLayerBaloon: Unknown Layer " + strLayer);
                }


            }
            catch (Exception e)
            {
                Console.Out.WriteLine("SHOWBALLON EXCEPTION:" + e.Message);
            }
        }
        /// <summary>
        /// Forwards a node's check state to the mirror for the key; unlike showLayerBalloon, errors
        /// here reach the caller.
        /// </summary>
        public void checkLayerEvent(String strLayer, TreeNode node)
        {

            if (strLayer.Equals("TEMP"))
            {

                this.gooTP.checkEvent(node);
            }
            else if (strLayer.Equals("DB"))
            {
                this.gooDB.checkEvent(node);
            }
            else if (strLayer.Equals("MY"))
            {
                this.gooMy.checkEvent(node);
            }
            else
            {
                Console.Out.WriteLine("CheckNode: Unknown Layer " + strLayer);
            }
        }
        /// <summary>
        /// "TEMP" is rebuilt on every call so it reflects the current temporary places, "DB" and
        /// "MY" are built once and cached, and an unknown key yields an empty node. Node names only
        /// match the mirror that produced them, so after a TEMP rebuild callers need the new tree.
        /// </summary>
        public TreeNode getLayerTreeNode(String strLayer)
        {
          
            if (strLayer.Equals("TEMP"))
            {
                gooTP = new GoogleEarthLayers(iGeApp.GetTemporaryPlaces());
                return gooTP.getNodes();
            }
            else if (strLayer.Equals("DB"))
            {
                if (this.gooDB == null)
                {
                    gooDB = new GoogleEarthLayers(getLayers());
                }
                return this.gooDB.getNodes();
            }
            else if (strLayer.Equals("MY"))
            {
                if (this.gooMy == null)
                {
                    gooMy = new GoogleEarthLayers(iGeApp.GetMyPlaces());
                }
                return gooMy.getNodes();
            }
            else
            {
                Console.Out.WriteLine("GETLAYER: Unknown Layer " + strLayer);
                TreeNode d = new TreeNode();
                return d;
            }

        }

        /// <summary>
        /// Walks every layer database and keeps the last one; it returns null when the collection
        /// is empty.
        /// </summary>
        public IFeatureGE getLayers()
        {
            IFeatureGE dbs = null;
            IFeatureCollectionGE fc = iGeApp.GetLayersDatabases();
            foreach (IFeatureGE db in fc)
            {
                dbs = db;
            }
            return dbs;
        }


        public double getElevationExaggeration()
        {
            return iGeApp.ElevationExaggeration;
        }
        public void setElevationExaggeration(double arg)
        {
            iGeApp.ElevationExaggeration = arg;
        }



        public string getInterfaceName()
        {

            return "COM API";
        }

        //part of Plugin API work around Hack
        public void setBanking(bool bBank)
        {

        }
        public void setPluginTime(DateTime time, bool span)
        {

        }
        /// <summary>
        /// Returns a boxed integer 0 whatever arg is.
        /// </summary>
        public Object getPluginStateParm(String arg)
        {

            return 0;
        }  
         
    }
}
