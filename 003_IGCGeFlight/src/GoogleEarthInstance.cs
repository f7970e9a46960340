/*
 * Starts or attaches the Google Earth client through COM and gathers what GoogleEarthCom needs:
 * window handles, version numbers and a height offset. The constructor first saves the per-user
 * client settings and forces full screen on and tips off; that step also reads the install and
 * application paths that registerCOMServer searches if creating the COM object fails. It then
 * reads the main and render handles, enumerates child windows by title into static handle fields,
 * and checks and measures the window layout. restoreRegistry writes the saved settings back and is
 * called from GoogleEarthCom.quit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using UtilLib;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using EARTHLib;
using System.Runtime.InteropServices;
using System.Text;


namespace IGCGeFlight
{
    class GoogleEarthInstance
    {


        [DllImport("user32.dll", EntryPoint = "GetParent")]
        private static extern int GetParent(int hWndChild);


        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern int GetWindowRect(int hwnd, ref RECT rc);

        [DllImport("user32.dll", EntryPoint = "EnumChildWindows")]
        public static extern int EnumChildWindows(IntPtr hwnd, WindowEnumDelegate del, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        public static extern int GetWindowText(IntPtr hwnd, StringBuilder bld, int size);

        /// <summary>
        /// Set once in the constructor by getGEApp.
        /// </summary>
        public IApplicationGE iGeApp;
     

        /// <summary>
        /// geParentWindow is the render window's parent at construction; these handles are ints as
        /// the Win32 imports here expect.
        /// </summary>
        public int geParentWindow = 0;
        public int geRenderWindow = 0;
        public int geMainWindow   = 0;

        /// <summary>
        /// Filled by the static enumeration callback, so they are shared by every instance; each
        /// stays 0 when no child window has the matching title.
        /// </summary>
        public static  int hwndLayer = 0;
        public static  int hwndPlaces = 0;
        public static  int hwndMainSplitter=0;
        public static  int hwndMenubar = 0;

        private readonly IntPtr HWND_TOP = new IntPtr(0);

        public int majorVersion;
        public int minorVersion;
        /// <summary>
        /// Menubar height plus splitter height minus render window height, measured in
        /// initWindowState.
        /// </summary>
        public int winHeightOffset;
        /// <summary>
        /// True only when initRegistry read and overrode the settings, which lets restoreRegistry
        /// proceed.
        /// </summary>
        private bool isInitRegOk;

        /// <summary>
        /// Saved settings; when a value is missing, the defaults passed to GetValue apply: full
        /// screen false, left panel true, web window false, tips true.
        /// </summary>
        public bool isInitialFullScreen    = false;
        public bool isInitialLeftSplitt    = false;
        public bool isInitialWebBrowser    = false;
        public bool isInitialTipEnabled    = true;

        /// <summary>
        /// Saved last window rectangle, defaulting to 0, 0, 800, 600 when the values are missing.
        /// </summary>
        private Rectangle googleWinRec;

        /// <summary>
        /// The rectangle the main window must match exactly to count as full screen.
        /// </summary>
        private Rectangle screen;

        /// <summary>
        /// Filled by initRegistry and used by registerCOMServer; an empty value leaves its
        /// candidates out.
        /// </summary>
        private String installLocation = "";

        private String appPath = "";


        public GoogleEarthInstance(Rectangle screen)
        {
            this.screen = screen;

            if (iGeApp == null)
            {
                initRegistry();

                getGEApp();

                this.geMainWindow   = iGeApp.GetMainHwnd();
                this.geRenderWindow = iGeApp.GetRenderHwnd();
                this.geParentWindow = GetParent(this.geRenderWindow);

                // Enumeration must come before initWindowState, which measures the menubar and
                // splitter through the handles found here.
                getOtherWindows(0, 0, 0);

                initWindowState();
                this.majorVersion = iGeApp.VersionMajor;
                this.minorVersion = iGeApp.VersionMinor;

                Console.Out.WriteLine("GEINSTANCE Version found: " + this.majorVersion + "." + this.minorVersion);
            }
        }

        /// <summary>
        /// Retries creation once after trying to register the client; if the second attempt fails
        /// too, its exception leaves the constructor.
        /// </summary>
        private void  getGEApp()
        {
            try
            {
               iGeApp = new ApplicationGEClass();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GEINSTANCE Getting GE FAILED  " + e.Message);
                Console.Out.WriteLine("Will try to register  ");
                registerCOMServer();

                iGeApp = new ApplicationGEClass();

            }
        }

        /// <summary>
        /// Candidates are tried in order: the autoupdate AppPath as stored and with slashes turned
        /// into backslashes, then the install location's client folder and root, then fixed default
        /// folders. The first file that exists is run with /RegServer and awaited; if none exists,
        /// nothing happens. installLocation is joined without a separator, so it must end with a
        /// backslash.
        /// </summary>
        private void registerCOMServer()
        {
            String exe = "googleearth.exe";
            ArrayList exePath = new ArrayList();
            if (!this.appPath.Equals(""))
            {
                 exePath.Add(appPath+"\\"+exe);
                 exePath.Add(appPath.Replace("/", "\\") + "\\" + exe);
            }
            if (!this.installLocation.Equals(""))
            {
                exePath.Add(this.installLocation+"client\\" + exe);
                exePath.Add(this.installLocation + exe);
                exePath.Add(this.installLocation + exe);
            }
                exePath.Add(@"C:\Programme\Google\Google Earth\" + exe);
                exePath.Add(@"C:\Programme\Google\Google Earth\client\" + exe);
                exePath.Add(@"C:\Program Files\Google\Google Earth\" + exe);
                exePath.Add(@"C:\Program Files\Google\Google Earth\client\" + exe);
             

            foreach (String cmd in exePath)
            {
                Console.Out.WriteLine("GEINSTANCE Look for GE in : " + cmd);
                if (System.IO.File.Exists(cmd))
                {
                    Console.Out.WriteLine("GEINSTANCE Found ! Now try register");

                    Process p = Process.Start(cmd, "/RegServer");
                    p.WaitForExit();

                    return;
                }
            }
        }

        /// <summary>
        /// Only runs when initRegistry saved the original values, so real user settings are never
        /// overwritten with defaults.
        /// </summary>
        public void restoreRegistry()
        {
            if (!isInitRegOk) { return;}

            Console.Out.WriteLine("GEINSTANCE: Restore the Google Earth Registry ");

            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("Software\\Google\\Google Earth Plus", true);

            key.SetValue("wasFullScreen", isInitialFullScreen ? "true" : "false", RegistryValueKind.String);
            key.SetValue("shown_LeftPanel", isInitialLeftSplitt ? "true" : "false", RegistryValueKind.String);
            key.SetValue("shown_WebWindowFrame", isInitialWebBrowser ? "true" : "false", RegistryValueKind.String);
            key.SetValue("enableTips", isInitialTipEnabled ? "true" : "false", RegistryValueKind.String);

            // Written back as DWORDs; initRegistry reads them through ToString and int.Parse, so
            // both string and DWORD values are accepted.
            key.SetValue("lastLeft",googleWinRec.Left, RegistryValueKind.DWord);
            key.SetValue("lastTop", googleWinRec.Top, RegistryValueKind.DWord);
            key.SetValue("lastWidth", googleWinRec.Width, RegistryValueKind.DWord);
            key.SetValue("lastHeight", googleWinRec.Height, RegistryValueKind.DWord);


            key.Close();
            Console.Out.WriteLine("GEINSTANCE RestoreReg fs=" + this.isInitialFullScreen + " left=" + this.isInitialLeftSplitt);
        }

        /// <summary>
        /// Three separate blocks. The first saves the current settings and forces wasFullScreen
        /// true and enableTips false; if it fails, isInitRegOk stays false and the paths stay
        /// empty. The second reads InstallLocation, and its failure skips the third, which reads
        /// the autoupdate AppPath.
        /// </summary>
        private void initRegistry()
        {


            Console.Out.WriteLine("GEINSTANCE: Init the Google Earth Registry ");

            try
            {
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey("Software\\Google\\Google Earth Plus", true);

                // Matching is exact and case-sensitive, so a stored "True" reads as false.
                this.isInitialFullScreen = key.GetValue("wasFullScreen", "false").ToString().Equals("true");
                this.isInitialLeftSplitt = key.GetValue("shown_LeftPanel", "true").ToString().Equals("true");
                this.isInitialWebBrowser = key.GetValue("shown_WebWindowFrame", "false").ToString().Equals("true");
                this.isInitialTipEnabled = key.GetValue("enableTips", "true").ToString().Equals("true");



                // A non-numeric value makes int.Parse throw, which lands in the catch and disables
                // the later restore.
                this.googleWinRec =  new Rectangle(int.Parse(key.GetValue("lastLeft", "0").ToString()),
                                                   int.Parse(key.GetValue("lastTop", "0").ToString()),
                                                   int.Parse(key.GetValue("lastWidth", "800").ToString()),
                                                   int.Parse(key.GetValue("lastHeight", "600").ToString()));



                key.SetValue("wasFullScreen", "true", RegistryValueKind.String);
                key.SetValue("enableTips", "false", RegistryValueKind.String);
                key.Close();


            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GEINSTANCE: Error Init Registry " + e.Message);
                isInitRegOk = false;
                return;
            }
            isInitRegOk = true;



            try
            {
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey("Software\\Google\\Google Earth Plus", true);

                installLocation = key.GetValue("InstallLocation", "").ToString();
                key.Close();
                Console.Out.WriteLine("GE Install Location: " + installLocation);

            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GEINSTANCE: Could not get Install Location " + e.Message);
                return;
            }

            try
            {
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey("Software\\Google\\Google Earth Plus\\autoupdate", true);

                appPath = key.GetValue("AppPath", "").ToString();
                key.Close();
                Console.Out.WriteLine("GE App Path: " + appPath);

            }
            catch (Exception e)
            {
                Console.Out.WriteLine("GEINSTANCE: Could not get App Path "  + e.Message);
            }

           
        }

        /// <summary>
        /// The main window must equal the screen rectangle and be exactly as tall as the menubar
        /// plus splitter; otherwise F11 is sent once. Example offset: menubar 20, splitter 700 and
        /// render 680 give 40. The offset is measured right after any F11, with no further wait.
        /// </summary>
        private void initWindowState()
        {
            Rectangle geMain = this.recFromWin(this.geMainWindow);
            Rectangle menu   = recFromWin(hwndMenubar);
            Rectangle subsp  = recFromWin(hwndMainSplitter);

            Rectangle geRend = this.recFromWin(this.geRenderWindow);
            Rectangle hwndLay = this.recFromWin(hwndLayer);

            if (! geMain.Equals(this.screen ) || ! geMain.Height.Equals(menu.Height + subsp.Height))  
            {
               GoogleEarthCom.sendGoogleF11();
               Console.Out.WriteLine("GEINSTANCE: Not Fullscreen, Sended F11 again");           
            }

            this.winHeightOffset = menu.Height + subsp.Height - geRend.Height;

            Console.Out.WriteLine("GEINSTANCE Offset: " + this.winHeightOffset);
        }
        /// <summary>
        /// Converts edge coordinates to origin and size, e.g. left 10 and right 810 give width 800.
        /// </summary>
        private Rectangle recFromWin(int hwnd)
        {
            RECT rc = new RECT();
            GetWindowRect(hwnd, ref rc);
            return new Rectangle(rc.left, rc.top, rc.right - rc.left, rc.bottom - rc.top);
        }




        /// <summary>
        /// Called by EnumChildWindows for each child window; returning true continues the
        /// enumeration.
        /// </summary>
        public delegate bool WindowEnumDelegate(IntPtr hwnd, int lParam);

        /// <summary>
        /// cb stays referenced for the synchronous EnumChildWindows call, which visits every
        /// descendant of the main window.
        /// </summary>
        private void getOtherWindows(int panLHandle, int panLWidth, int panLHeight)
        {
            
            WindowEnumDelegate cb = new WindowEnumDelegate(WindowEnumProc);


            IntPtr gehwnd = new IntPtr(this.iGeApp.GetMainHwnd());
            EnumChildWindows(gehwnd, cb, 0); 
        }

        /// <summary>
        /// Passed by ref to GetWindowRect, so the field order must stay left, top, right, bottom.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }


        /// <summary>
        /// Reads up to 255 title characters and compares them with four exact titles; a later
        /// window with the same title overwrites an earlier handle. Always returns true, so every
        /// child is visited.
        /// </summary>
        private static bool WindowEnumProc(IntPtr hwnd, int lParam)
        {    
            StringBuilder bld = new StringBuilder(256);
            GetWindowText(hwnd, bld, 256);
            string s = bld.ToString();
                       
            if (s.Equals("menubar"))
            {
                hwndMenubar = hwnd.ToInt32();
                Console.Out.WriteLine("GEINSTANCE Found Window: " + s);
            }
            else if (s.Equals("MainWindowHSplitter"))
            {
                hwndMainSplitter = hwnd.ToInt32();
                Console.Out.WriteLine("GEINSTANCE Found Window: " + s);                                    
            }
            else if (s.Equals("LeftPanelVSplitter"))
            {
                hwndLayer = hwnd.ToInt32();
                Console.Out.WriteLine("GEINSTANCE Found Window: " + s);
            }
            else if (s.Equals("Places"))
            {
                hwndPlaces = hwnd.ToInt32();
                Console.Out.WriteLine("GEINSTANCE Found Window: " + s);
            }


            return true;
        }

    }
}
