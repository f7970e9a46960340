/*
 * Runs the main window of a glider flight replayer: it loads an IGC track (or an annotated .ipl
 * flight with its page), hands the track to the globe object geInst and moves that object's camera
 * along the track over time. Background threads (Player loops, FormThread jobs) do the timed work
 * and call back through the public setThread… and handle… methods, which marshal onto the UI
 * thread with onUi or Invoke. Replay state is shared between these threads through plain fields:
 * playerRuns, replayHeld, skipRuns, currentTime and the fixes derived from it. A flight can only
 * load once geInst exists, and each load resets the replay to the flight's start.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using UtilLib;

namespace IGCGeFlight
{
    /// <summary>
    /// Main window of IGC Flight Replay: the control panel, the globe area with the layer tabs and
    /// the annotation page, and the replay of the loaded flight.
    /// </summary>
    public partial class Form1 : Form
    {
        private const string FLIGHTS_URL = "http://www.flightreplay.example/flights.html";

        /// <summary>
        /// Globe view object; it stays null until handleGoogleStart creates it, which is why the
        /// resize, banking and layer handlers check it.
        /// </summary>
        public GoogleEarthApi geInst;
        public GEOverlay overlayMgr;
        public AnnotationHandler annotationHandler;
        public IGCReader igc;
        /// <summary>
        /// currentFix is the last recorded fix at or before currentTime; it feeds the gauges and
        /// labels.
        /// </summary>
        public FixInfo currentFix;
        /// <summary>
        /// cameraFix is interpolated between currentFix and the next fix, so the camera moves
        /// smoothly between recorded fixes.
        /// </summary>
        public FixInfo cameraFix;
        public FixInfo pastFix;
        public DateTime currentTime;
        public DateTime lastScrollTime;
        public bool isAnnotated = false;
        public bool isGoogleLoaded = false;
        public bool isExitRequested = false;
        /// <summary>
        /// Read and cleared by the player thread and the UI thread alike; it is cleared to stop a
        /// replay.
        /// </summary>
        public bool playerRuns = false;
        /// <summary>
        /// The hotkeys rest while another window is active, while another window of the program has
        /// the focus (Mono without a window manager raises no Deactivate for them) and while the
        /// port box has it.
        /// </summary>
        public bool disregardKeys
        {
            // Combines the flag set by Activated/Deactivate with live focus checks, so the setter
            // and the getter do not mirror each other.
            get
            {
                if (deactivated || comboSerial.ContainsFocus) return true;
                foreach (Form form in Application.OpenForms)
                    if (form != this && form.ContainsFocus) return true;
                return false;
            }
            set { deactivated = value; }
        }
        /// <summary>
        /// Set only through disregardKeys: true on Deactivate, false on Activated.
        /// </summary>
        private bool deactivated;
        public bool eventCheckLayer = true;
        public bool switchOffSerial = false;
        public string annoUrl;
        public string serialPortName;
        /// <summary>
        /// Seconds per frame, from numericFrames in options_Changed: 10 frames give 0.1.
        /// </summary>
        public double framerateInSec = 0.1;
        public double altOffsetValue;
        /// <summary>
        /// Camera heading in degrees, kept normalized; timerGo eases it toward the track heading
        /// plus the view offset.
        /// </summary>
        public double kurs;
        public double tilt;
        /// <summary>
        /// Whole hours added to UTC for display only; fix times themselves stay in UTC.
        /// </summary>
        public int utcTime;
        public string utcString = "UTC";

        // settings (UserSettings reads and stores them by name)
        public int intPathOffset = 0;
        public int intMinFixInt = 1;
        public int intFlarmShift = 0;
        public int intShowPerformance = 0;
        public int intWindowWidth = 1100;
        public int intWindowHeight = 800;
        public string stringNews = "";

        private string[] args;
        private string flightName;
        private KMLFlight kmlFlight;
        /// <summary>
        /// Index of currentFix in igc.coordinates, kept so setFixes can start its search near the
        /// last position and only step a few fixes per frame.
        /// </summary>
        private int fixIndex;
        private DiagForm diagForm;
        private Thread playerThread;
        private Thread arrowThread;
        /// <summary>
        /// Set when an arrow key pauses a running replay, so the arrow thread knows to restart it;
        /// stopPlayer clears it, which cancels that restart.
        /// </summary>
        private bool replayHeld;
        private Thread synchThread;
        /// <summary>
        /// False until the intro flight has been started for this flight; Reset and a new load
        /// clear it again.
        /// </summary>
        private bool introDone;
        /// <summary>
        /// True after a goto or an overview, so the next Play first flies the camera back to the
        /// replay position instead of starting the replay at once.
        /// </summary>
        private bool flyBack;
        /// <summary>
        /// The info overlay text is built on the first click only; later clicks just toggle it
        /// until a new flight loads.
        /// </summary>
        private bool infoShown;
        private bool noPicEnabled;
        /// <summary>
        /// True while a thermal is being flown over; the time handlers and Play ignore input while
        /// it is set.
        /// </summary>
        private bool skipRuns;
        /// <summary>
        /// First fix index of the last skipped circling stretch, or -1 for none; checkSkip compares
        /// against it so the same stretch is not skipped twice.
        /// </summary>
        private int skipFrom = -1;
        private int skipTo;
        /// <summary>
        /// framesDrawn and framesSince count frames for the fps readout, which updateControls
        /// refreshes about once per second.
        /// </summary>
        private int framesDrawn;
        private DateTime framesSince = DateTime.Now;
        private double framesPerSecond;

        public Form1(KeyboardMsgFilter filter, string[] args)
        {
            // The order matters: settings are read into the fields before Size is taken from
            // intWindowWidth/Height, and the change handlers are then called with null arguments
            // so the derived fields (framerate, offsets, units, gauge panel) match the control
            // values.
            InitializeComponent();
            this.args = args;
            filter.setForm(this);
            KeyHandler.Instance.setForm(this);
            FormHandler.Instance.init(this);
            // The message filter sees key messages before the controls do and forwards them to
            // KeyHandler.
            filter.KeyDown += new KeyboardMsgFilter.KeyDownEvent(KeyHandler.Instance.handleKeyEvent);
            filter.KeyUp += new KeyboardMsgFilter.KeyUpEvent(KeyHandler.Instance.handleKeyEventUp);
            Units.Instance.initialize();
            UserSettings.Instance.initDefaults(this);
            UserSettings.Instance.readSettings(this);
            FormProxy.Instance.initialize(this);
            Size = new Size(intWindowWidth, intWindowHeight);
            options_Changed(null, null);
            units_Changed(null, null);
            checkGauge_CheckedChanged(null, null);
            string[] ports = Serial.Instance.getSerialPorts();
            // getSerialPorts may return null, and then the port box stays empty.
            if (ports != null) comboSerial.Items.AddRange(ports);
        }

        /// <summary>
        /// Runs m on the UI thread; from another thread it is queued and the caller goes on
        /// (dropped once the window is gone).
        /// </summary>
        internal void onUi(MethodInvoker m)
        {
            // On the UI thread m runs at once, synchronously.
            if (!InvokeRequired) m();
            else if (IsHandleCreated && !IsDisposed) BeginInvoke(m);
        }

        #region start and end

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Startup runs on a background thread once the window is visible, so the form stays
            // responsive; the first command-line argument, if any, is passed as the file to open.
            Thread start = new Thread(new ParameterizedThreadStart(new FormThread(this).progStart));
            start.IsBackground = true;
            start.Start(args.Length > 0 ? args[0] : null);
        }

        public void handleGoogleStart()
        {
            if (InvokeRequired)
            {
                // Invoke, unlike onUi, blocks the calling thread until creation has finished on
                // the UI thread.
                if (IsHandleCreated && !IsDisposed) Invoke(new MethodInvoker(handleGoogleStart));
                return;
            }
            // The combo index selects which globe interface the factory builds.
            geInst = GoogleEarthFactory.create(comboBoxGoogleEarth.SelectedIndex, this);
            // The COM interface has no page that calls back when it is ready.
            if (geInst.getInterfaceName().StartsWith("COM")) startGoogleCallback();
        }

        public void startGoogleCallback()
        {
            // Non-COM interfaces must call this themselves once their page is ready.
            isGoogleLoaded = true;
            overlayMgr = new GEOverlay(geInst);
            geInst.setBanking(checkBoxBanking.Checked);
            // The layer tree is filled on a background thread after a 500 ms delay.
            startLayerThread(500);
        }

        private void startLayerThread(int delay)
        {
            Thread layers = new Thread(new ParameterizedThreadStart(new FormThread(this).gELayers));
            layers.IsBackground = true;
            layers.Start(delay);
        }

        public void startActivatePanel()
        {
            onUi(delegate
            {
                openToolStripMenuItem.Enabled = true;
                webToolStripMenuItem.Enabled = true;
            });
        }

        public void handleIGCArgStart(string file)
        {
            onUi(delegate { openFile(file); });
        }

        protected override void WndProc(ref Message m)
        {
            // Another process can send a file path in a WM_COPYDATA message; it is read as a
            // UTF-16 string and opened on the UI thread.
            if (m.Msg == Win32Helper.WM_COPYDATA)
            {
                Win32Helper.CopyDataStruct cd = (Win32Helper.CopyDataStruct)m.GetLParam(typeof(Win32Helper.CopyDataStruct));
                handleIGCArgStart(Marshal.PtrToStringUni(cd.lpData));
            }
            // Every message, including WM_COPYDATA, still goes to the base handler.
            base.WndProc(ref m);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before stopPlayer so startPlayer, called from a pending callback, cannot restart
            // the replay during shutdown.
            isExitRequested = true;
            stopPlayer();
            // The size is stored only in the normal state, so a maximized or minimized size is not
            // saved as the window size.
            if (WindowState == FormWindowState.Normal)
            {
                intWindowWidth = Width;
                intWindowHeight = Height;
            }
            UserSettings.Instance.saveSettings(this);
            if (geInst != null) geInst.quit();
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            disregardKeys = false;
        }

        private void Form1_Deactivate(object sender, EventArgs e)
        {
            disregardKeys = true;
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // Keeps the globe's render area the same size as the panel that hosts it.
            if (geInst != null) geInst.setRenderWindow(panel1.Width, panel1.Height);
        }

        #endregion

        #region opening flights

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "IGC or annotated flight (*.igc;*.ipl)|*.igc;*.ipl|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK) openFile(dialog.FileName);
        }

        /// <summary>
        /// An .ipl opens the annotated flight: its IGC and its page lie beside it.
        /// </summary>
        private void openFile(string file)
        {
            // The extension test is case-insensitive through ToLower. For folder/flight.ipl, the
            // page is folder/flight.html, the first event is folder/flight.html#EVENT1, and the
            // IGC path is the ipl's Url attribute combined with the folder (Path.Combine returns
            // the attribute unchanged if it is already rooted).
            if (!file.ToLower().EndsWith(".ipl"))
            {
                initIGCFile(file);
                return;
            }
            IPLDocument ipl = new IPLDocument(XMLHelper.fromXmlFile(file));
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            string html = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + ".html");
            initIGCFile(Path.Combine(folder, ipl.getIgcAttribute("Url")), ipl, html + "#EVENT1", html, folder);
        }

        public void initIGCFile(string igcfile)
        {
            loadFlight(igcfile);
        }

        /// <summary>
        /// path is the folder of a local annotated flight, null for one from the web.
        /// </summary>
        public void initIGCFile(string igcfile, IPLDocument ipl, string htmlevent, string htmlurl, string path)
        {
            // loadFlight runs first because it clears isAnnotated and hides panelAnno; only after
            // a successful load does this overload set up the annotation state.
            if (!loadFlight(igcfile)) return;
            // With a null path the pages come from the web, so the handler is built without a
            // local folder.
            annotationHandler = (path == null) ? new AnnotationHandler(ipl, igc.startDate, htmlurl)
                                               : new AnnotationHandler(ipl, igc.startDate, htmlurl, path);
            annotationHandler.init();
            isAnnotated = true;
            annoUrl = htmlurl;
            panelAnno.Visible = true;
            FormHandler.Instance.showMainPanel(!splitContainer1.Panel1Collapsed);
            webAnnotated.Navigate(htmlevent);
            startSynch();
        }

        private bool loadFlight(string igcfile)
        {
            // The old replay stops before anything else; if reading fails, igc and the rest of the
            // old flight stay as they were.
            stopPlayer();
            IGCReader reader = new IGCReader();
            reader.setMinFixDiff(intMinFixInt);
            // A result of 0 from readIGCFile counts as failure.
            if (reader.readIGCFile(igcfile) == 0)
            {
                MessageBox.Show("The file " + igcfile + " could not be read.\nProbably not a valid IGC file.", "IGC Flight Replay");
                return false;
            }
            // FLARM recordings get their ellipsoid altitude shifted by the user's intFlarmShift
            // setting.
            if (reader.isFLARM) reader.shiftElipsAlt(intFlarmShift);
            // Leaving an annotated flight brings the main panel back.
            if (isAnnotated) FormHandler.Instance.showMainPanel(true);
            isAnnotated = false;
            panelAnno.Visible = false;
            if (diagForm != null && !diagForm.IsDisposed) diagForm.Close();
            diagForm = null;

            igc = reader;
            flightName = Path.GetFileNameWithoutExtension(igcfile);
            kmlFlight = new KMLFlight(flightName);
            // geInst must already exist here. The track, optimized or not and with the path
            // offset, goes to the globe as one KML string.
            geInst.loadKml(XMLHelper.toXmlString(kmlFlight.process(igc, checkOptimize.Checked, intPathOffset)));
            geInst.setPluginTime(igc.startDate, true);
            introDone = false;
            flyBack = false;
            infoShown = false;
            skipFrom = -1;
            fixIndex = 0;
            trackBarTime.Minimum = 0;
            // One track bar step is one second of flight: a 3-hour flight gives Maximum 10800.
            trackBarTime.Maximum = (int)(igc.endDate - igc.startDate).TotalSeconds;
            trackBarTime.Enabled = true;
            buttonGoto.Visible = true;
            // A null source means no control is skipped, so the track bar is set to 0 as well.
            setTime(igc.startDate, null);
            moveCamera();
            // The layer tree is rebuilt straight away, since the new KML changed it.
            startLayerThread(0);
            return true;
        }

        private void webToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new WebForm(this, FLIGHTS_URL, "Flights").Show();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region replay

        public void PlayButton_Click(object sender, EventArgs e)
        {
            // While the camera flies on its own (time bar locked) its loop has the player's stopwatch.
            if (igc == null || skipRuns || !trackBarTime.Enabled) return;
            // A paused replay (replayHeld) counts as running, so Play stops it and cancels the
            // pending restart.
            if (playerRuns || replayHeld)
            {
                stopPlayer();
            }
            else if (arrowThread != null && arrowThread.IsAlive)
            {
                return;
            }
            else if (!introDone && currentTime == igc.startDate)
            {
                introDone = true;
                setControlsFlying(true);
                startThread(new ThreadStart(new Player(this).playIntro));
            }
            else if (flyBack)
            {
                // back from an overview or a goto to where the replay stands
                FixInfo fix = trackFix();
                // cycling carries a mode number for playGoto; this file sets 1 for goto, 3 for the
                // flight view, 4 for the overview and 5 for the way back.
                fix.cycling = 5;
                setControlsFlying(true);
                startThread(new ParameterizedThreadStart(new Player(this).playGoto), fix);
            }
            else
            {
                startPlayer();
            }
        }

        public void ResetButton_Click(object sender, EventArgs e)
        {
            if (igc == null) return;
            stopPlayer();
            introDone = false;
            skipFrom = -1;
            changeTime(igc.startDate, "RESET");
        }

        private void startPlayer()
        {
            // The guard keeps a second player thread from starting; playerRuns is set before the
            // thread starts so the loop sees it true.
            if (igc == null || playerRuns || isExitRequested) return;
            flyBack = false;
            setControlsFlying(false);
            playerRuns = true;
            PlayButton.Text = "Stop";
            buttonGoto.Visible = false;
            framesSince = DateTime.Now;
            framesDrawn = 0;
            playerThread = startThread(new ThreadStart(new Player(this).playTrack));
        }

        public void stopPlayer()
        {
            // The flags change at once on the calling thread; only the button updates go to the UI
            // thread.
            playerRuns = false;
            replayHeld = false;
            onUi(delegate
            {
                PlayButton.Text = "Play";
                // Goto shows again only when no skip is running.
                buttonGoto.Visible = igc != null && !skipRuns;
            });
        }

        private Thread startThread(ThreadStart start)
        {
            Thread t = new Thread(start);
            t.IsBackground = true;
            t.Start();
            return t;
        }

        private Thread startThread(ParameterizedThreadStart start, object param)
        {
            Thread t = new Thread(start);
            t.IsBackground = true;
            t.Start(param);
            return t;
        }

        /// <summary>
        /// While the camera flies on its own (intro, goto, overview), time and goto stay locked.
        /// </summary>
        private void setControlsFlying(bool flying)
        {
            // The track bar's Enabled state doubles as the lock that PlayButton_Click and
            // arrowKeyPressed test.
            trackBarTime.Enabled = igc != null && !flying;
            buttonGoto.Visible = igc != null && !flying && !playerRuns;
        }

        /// <summary>
        /// Called by the player thread: advances the replay by secondsPassed times the speed factor.
        /// </summary>
        public void timerGo(double secondsPassed, bool update)
        {
            // The time step is secondsPassed times the speed box: 0.1 s at speed 4 moves the
            // replay 0.4 s. It is clamped at endDate.
            if (igc == null || skipRuns) return;
            DateTime t = currentTime.AddSeconds(secondsPassed * (double)speedUpDown3.Value);
            bool atEnd = t >= igc.endDate;
            currentTime = atEnd ? igc.endDate : t;
            setFixes();
            if (atEnd && playerRuns)
            {
                // At the end the loop flag drops, and setThreadPlayButton then finds currentTime
                // at endDate and resets the button through stopPlayer.
                playerRuns = false;
                setThreadPlayButton();
            }
            // While an arrow key turns the view, that loop owns the camera, so the heading is not
            // eased here.
            if (!FormProxy.Instance.playArrowRuns)
            {
                // The heading moves secondsPassed/relax of deltaHeading(kurs, target) per frame:
                // with a 2 s relax time and 0.1 s frames, one twentieth each frame. relax is at
                // least secondsPassed, so the fraction never exceeds one.
                double relax = Math.Max((double)numericRelaxTime.Value, secondsPassed);
                double target = FAIHelper.normalizeKurs(cameraFix.kurs + FormProxy.Instance.viewValue);
                kurs = FAIHelper.normalizeKurs(kurs + secondsPassed / relax * FAIHelper.deltaHeading(kurs, target));
                tilt = FormProxy.Instance.tiltValue;
                moveCamera();
            }
            framesDrawn++;
            if (update) onUi(delegate { updateControls("PLAYER"); });
            // Thermals are skipped only while the skip box stands at index 1 and a replay is
            // running.
            if (FormProxy.Instance.skipIndex == 1 && playerRuns) checkSkip();
        }

        /// <summary>
        /// Sets the replay time, the fixes around it and the controls but the one named by source.
        /// </summary>
        private void setTime(DateTime t, string source)
        {
            // Unlike timerGo, this sets the heading straight to the target with no easing, which
            // suits jumps in time.
            currentTime = t;
            setFixes();
            kurs = FAIHelper.normalizeKurs(cameraFix.kurs + FormProxy.Instance.viewValue);
            tilt = FormProxy.Instance.tiltValue;
            updateControls(source);
        }

        /// <summary>
        /// currentFix is the last fix at or before currentTime; cameraFix lies between it and the
        /// next fix as currentTime does between their times.
        /// </summary>
        private void setFixes()
        {
            // The search starts at the cached fixIndex, clamped to the list, and walks back or
            // forward until the fix at i is the last one not later than currentTime.
            ArrayList c = igc.coordinates;
            int i = Math.Max(0, Math.Min(fixIndex, c.Count - 1));
            while (i > 0 && ((FixInfo)c[i]).date > currentTime) i--;
            while (i < c.Count - 1 && ((FixInfo)c[i + 1]).date <= currentTime) i++;
            fixIndex = i;
            FixInfo fix = (FixInfo)c[i];
            FixInfo next = (FixInfo)c[Math.Min(i + 1, c.Count - 1)];
            // For fixes at 12:00:00 and 12:00:04 and a currentTime of 12:00:01, span is 4 and f is
            // 0.25, so a velocity of 10 to 14 gives 11. At the last fix next is the same fix, span
            // is 0 and f is 0.
            double span = (next.date - fix.date).TotalSeconds;
            // Before the first fix the ratio would be negative, so it is clamped to 0.
            double f = span > 0 ? Math.Max(0.0, (currentTime - fix.date).TotalSeconds / span) : 0.0;
            // The position is fix plus f times (next minus fix), computed with FixInfo's own add,
            // minus and multiply; time, velocity and banking are then set on it separately.
            FixInfo cam = fix.add(next.minus(fix).multiply(f));
            cam.date = currentTime;
            cam.velocity = fix.velocity + f * (next.velocity - fix.velocity);
            cam.banking = fix.banking + f * (next.banking - fix.banking);
            currentFix = fix;
            pastFix = fix;
            cameraFix = cam;
        }

        private void moveCamera()
        {
            // The camera height is the interpolated ellipsoid altitude plus the user's offset;
            // banking is passed only when the box is checked, otherwise 0.
            geInst.setCamera((double)cameraFix.lat, (double)cameraFix.lon, cameraFix.elipsAlt + altOffsetValue, tilt, kurs,
                             (double)numericCamSpeed.Value, checkBoxBanking.Checked ? cameraFix.banking : 0.0, checkDebug.Checked);
        }

        /// <summary>
        /// The camera where the replay stands, with its height, tilt (as pressAlt) and heading, as
        /// Player.playGoto takes it.
        /// </summary>
        private FixInfo trackFix()
        {
            // A copy is made so the offsets never change cameraFix itself.
            FixInfo fix = cameraFix.copy();
            fix.elipsAlt += altOffsetValue;
            fix.pressAlt = (int)tilt;
            fix.kurs = kurs;
            return fix;
        }

        private void updateControls(string source)
        {
            if (igc == null || currentFix == null) return;
            string time = currentTime.AddHours(utcTime).ToString("HH:mm:ss") + " " + utcString;
            if (intShowPerformance > 0)
            {
                // Example: 12 frames counted over 1.2 s show "10.0 fps"; the counters reset only
                // after a full second, so the readout stays steady in between.
                double seconds = (DateTime.Now - framesSince).TotalSeconds;
                if (seconds >= 1.0)
                {
                    framesPerSecond = framesDrawn / seconds;
                    framesDrawn = 0;
                    framesSince = DateTime.Now;
                }
                time += "  " + framesPerSecond.ToString("0.0") + " fps";
            }
            labelTime.Text = time;
            labelDate.Text = currentTime.AddHours(utcTime).ToLongDateString();
            // When the time came from the track bar, its value is left alone so the thumb is not
            // moved during a drag.
            if (source != "TRACKBAR")
            {
                trackBarTime.Value = Math.Max(trackBarTime.Minimum, Math.Min(trackBarTime.Maximum, (int)(currentTime - igc.startDate).TotalSeconds));
            }
            // With checkTec, deltatek1 is added to the climb rate.
            double vario = checkTec.Checked ? currentFix.vario + currentFix.deltatek1 : currentFix.vario;
            aGaugeVario.Value = (float)Units.Instance.getVario(vario);
            aGaugeVelo.Value = (float)Units.Instance.getVelo(cameraFix.velocity);
            // Pressure altitude is used only when asked for and when the file has it.
            double alt = (checkPressure.Checked && igc.pressAltAvailable) ? currentFix.pressAlt : currentFix.elipsAlt;
            labelAlt.Text = Units.Instance.getAltiAsString(alt);
            labelLD.Text = "L/D " + Units.Instance.getLDAsString(currentFix.ldav);
            // The diagram window's slider follows the time unless the change came from that
            // window.
            if (source != "DIAGFORM" && diagForm != null && !diagForm.IsDisposed) diagForm.setSlider(currentTime);
        }

        /// <summary>
        /// Page Up/Down: one minute forward or back.
        /// </summary>
        public void changeTime(int step)
        {
            // step is in minutes, so -1 goes back one minute.
            if (igc == null) return;
            changeTime(currentTime.AddMinutes(step), "KEYS");
        }

        public void changeTime(DateTime t, string source)
        {
            if (igc == null) return;
            // Out-of-range times are clamped to the flight, so paging past either end stops at the
            // end.
            if (t < igc.startDate) t = igc.startDate;
            if (t > igc.endDate) t = igc.endDate;
            // Callers may be on other threads; the time and the camera are set on the UI thread,
            // while lastScrollTime is stamped at once on the calling thread.
            onUi(delegate
            {
                setTime(t, source);
                moveCamera();
            });
            lastScrollTime = DateTime.Now;
        }

        private void trackBarTime_Scroll(object sender, EventArgs e)
        {
            changeTime(igc.startDate.AddSeconds(trackBarTime.Value), "TRACKBAR");
        }

        /// <summary>
        /// To the start of the next (1) or previous (-1) stretch of circling fixes.
        /// </summary>
        public void nextThermal(int dir)
        {
            // Forward: the rest of the current circling stretch and the straight fixes after it
            // are passed, landing on the first fix of the next stretch. For flags 0 0 1 1 0 0 1 1
            // 1 and fixIndex 5, that is index 6.
            if (igc == null) return;
            ArrayList c = igc.coordinates;
            int i = fixIndex;
            if (dir > 0)
            {
                while (i < c.Count && ((FixInfo)c[i]).cycling != 0) i++;
                while (i < c.Count && ((FixInfo)c[i]).cycling == 0) i++;
                if (i >= c.Count) return;
            }
            else
            {
                while (i >= 0 && ((FixInfo)c[i]).cycling != 0) i--;
                while (i >= 0 && ((FixInfo)c[i]).cycling == 0) i--;
                if (i < 0) return;
                while (i > 0 && ((FixInfo)c[i - 1]).cycling != 0) i--;
            }
            changeTime(((FixInfo)c[i]).date, "THERMAL");
        }

        public void setThreadPlayButton()
        {
            onUi(delegate
            {
                // The button toggles: a running replay, or one at the end, is stopped; otherwise
                // it starts.
                if (playerRuns || currentTime >= igc.endDate) stopPlayer();
                else startPlayer();
            });
        }

        public void setThreadIntroEnd()
        {
            // Called when the intro flight ends; the replay then starts from the current time.
            onUi(startPlayer);
        }

        #endregion

        #region skipping thermals

        /// <summary>
        /// A circling stretch of at least numericTherm seconds is flown over once.
        /// </summary>
        private void checkSkip()
        {
            // Runs on the player thread. The circling stretch around fixIndex runs from s to e,
            // with each fix's cycling flag nonzero.
            ArrayList c = igc.coordinates;
            if (currentFix.cycling == 0) return;
            int s = fixIndex, e = fixIndex;
            while (s > 0 && ((FixInfo)c[s - 1]).cycling != 0) s--;
            while (e < c.Count - 1 && ((FixInfo)c[e + 1]).cycling != 0) e++;
            // A stretch already skipped (same start) or shorter than numericTherm seconds,
            // measured from its first to its last fix time, is flown normally.
            if (s == skipFrom || (((FixInfo)c[e]).date - ((FixInfo)c[s]).date).TotalSeconds < (double)numericTherm.Value) return;
            skipFrom = s;
            skipTo = e;
            // skipRuns is set and playerRuns cleared before startSkip is queued, so Play, the time
            // bar and timerGo stop acting on the replay from here on.
            skipRuns = true;
            playerRuns = false;
            onUi(startSkip);
        }

        private void startSkip()
        {
            // Waits up to two seconds for the player thread to end, so its loop and the skip
            // flight do not run side by side.
            if (playerThread != null) playerThread.Join(2000);
            FixInfo from = trackFix();
            // The target is the stretch's last fix, with the height offset and the current view
            // offset on its heading, so the replay resumes there without a jump.
            FixInfo to = ((FixInfo)igc.coordinates[skipTo]).copy();
            to.elipsAlt += altOffsetValue;
            to.kurs = FAIHelper.normalizeKurs(to.kurs + FormProxy.Instance.viewValue);
            FixInfo first = (FixInfo)igc.coordinates[skipFrom];
            // The overlay shows the stretch's local start and end times and the height gained:
            // first fix 1200 m and last 1850 m show 650 m.
            overlayMgr.showOverlay("Skipping thermal",
                                   first.date.AddHours(utcTime).ToLongTimeString() + " - " + to.date.AddHours(utcTime).ToLongTimeString() + "  "
                                   + Units.Instance.getAltiAsString(to.elipsAlt - altOffsetValue - first.elipsAlt),
                                   GEOverlay.SO_TYPE_SKIP);
            trackBarTime.Enabled = false;
            startThread(new ParameterizedThreadStart(new Player(this).playFromToThreaded), new PlayerFromToArgs(from, to, tilt, tilt, 1.0, 6.0));
        }

        public void handleSkipThermalsEnd()
        {
            onUi(delegate
            {
                // The replay resumes at the stretch's last fix. skipFrom keeps its value, so
                // checkSkip will not skip this stretch again.
                setTime(((FixInfo)igc.coordinates[skipTo]).date, null);
                overlayMgr.hideOverlay(GEOverlay.SO_TYPE_SKIP);
                skipRuns = false;
                trackBarTime.Enabled = true;
                startPlayer();
            });
        }

        #endregion

        #region views and overlays

        public void buttonGoto_Click(object sender, EventArgs e)
        {
            if (igc == null || playerRuns) return;
            double lon = 0, lat = 0;
            // The fix nearest to where the user has moved the globe camera becomes the new replay
            // time.
            geInst.getCameraPos(ref lon, ref lat);
            FixInfo fix = igc.getNearestFix(lat, lon);
            if (fix == null) return;
            // Coordinates are written in invariant culture, so a point is the decimal separator
            // whatever the locale.
            overlayMgr.showOverlay("Goto", fix.lon.ToString(CultureInfo.InvariantCulture) + "," + fix.lat.ToString(CultureInfo.InvariantCulture) + ","
                                   + fix.elipsAlt.ToString(CultureInfo.InvariantCulture), GEOverlay.SO_TYPE_GOTO);
            setTime(fix.date, "GOTO");
            FixInfo target = trackFix();
            target.cycling = 1;
            // flyBack makes the next Play fly back to this position before the replay goes on.
            flyBack = true;
            setControlsFlying(true);
            startThread(new ParameterizedThreadStart(new Player(this).playGoto), target);
        }

        public void setThreadZoomEnd()
        {
            // Called when a goto flight ends; it unlocks the time bar and shows goto again.
            onUi(delegate { setControlsFlying(false); });
        }

        public void buttonOverview_Click(object sender, EventArgs e)
        {
            if (igc == null) return;
            stopPlayer();
            FixInfo fix = cameraFix.copy();
            fix.cycling = 4;
            // The flight name travels to playGoto in the fix's minute field.
            fix.minute = flightName;
            flyBack = true;
            startThread(new ParameterizedThreadStart(new Player(this).playGoto), fix);
        }

        public void buttonFlight_Click(object sender, EventArgs e)
        {
            if (igc == null || playerRuns) return;
            FixInfo fix = trackFix();
            fix.cycling = 3;
            setControlsFlying(true);
            startThread(new ParameterizedThreadStart(new Player(this).playGoto), fix);
        }

        public void setThreadFlightOverviewEnd()
        {
            onUi(delegate
            {
                // Called when the flight or overview flight ends; the next Play then starts the
                // replay directly.
                flyBack = false;
                setControlsFlying(false);
            });
        }

        public void buttonPath_Click(object sender, EventArgs e)
        {
            if (igc == null) return;
            geInst.toggleVisRecursive(flightName, 2);
        }

        public void buttonInfo_Click(object sender, EventArgs e)
        {
            if (igc == null) return;
            // infoShown is reset for each new flight, so the text is built only once per flight.
            if (infoShown)
            {
                overlayMgr.toggleOverlay(GEOverlay.SO_TYPE_INFO);
                return;
            }
            infoShown = true;
            overlayMgr.showOverlay("Flight Info", igc.getDescription() + "\n" + kmlFlight.getFAIDescription() + "\n"
                                   + igc.getEngineRuntimes((int)numericENL.Value), GEOverlay.SO_TYPE_INFO);
        }

        public void labelDiagramm_Click(object sender, EventArgs e)
        {
            // The label toggles the diagram window: a second click closes it.
            if (diagForm != null && !diagForm.IsDisposed)
            {
                diagForm.Close();
                diagForm = null;
                return;
            }
            if (igc == null) return;
            diagForm = new DiagForm(this);
            diagForm.Show();
        }

        public void MenuItemHelp_Click(object sender, EventArgs e)
        {
            new HelpForm().Show(this);
        }

        private void buttonMoreOptions_Click(object sender, EventArgs e)
        {
            new OptioForm(this).Show();
        }

        private void buttonPanels_Click(object sender, EventArgs e)
        {
            FormHandler.Instance.toggleMainPanel();
        }

        #endregion

        #region camera keys and options

        /// <summary>
        /// The player's loops time themselves with the one YWPerfTimer, so none runs beside another:
        /// a camera flight (skip, fly-in, goto: time bar locked) takes no arrow key, and a replay
        /// halts while the view turns and goes on when playArrowKey ends.
        /// </summary>
        public void arrowKeyPressed()
        {
            // A skip or locked camera flight ignores arrow keys, and only one arrow turn runs at a
            // time.
            if (cameraFix == null || skipRuns || !trackBarTime.Enabled || (arrowThread != null && arrowThread.IsAlive)) return;
            // Pausing: the replay's state is kept in replayHeld and its loop is stopped. The old
            // thread is captured in a local, so the new thread joins exactly that one before
            // playArrowKey starts.
            replayHeld = playerRuns;
            playerRuns = false;
            Thread player = playerThread;
            arrowThread = startThread(delegate
            {
                if (player != null) player.Join();
                new Player(this).playArrowKey();
                onUi(delegate
                {
                    // If Stop was pressed while the view turned, replayHeld is already false and
                    // the replay stays stopped.
                    if (!replayHeld) return;
                    replayHeld = false;
                    startPlayer();
                });
            });
        }

        public void setThreadTrackView()
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed) Invoke(new MethodInvoker(setThreadTrackView));
                return;
            }
            // Each key step moves the sliders by 10 units per unit of viewHorizon or scaled tilt,
            // clamped to the slider ranges.
            trackBarView.Value = Math.Max(trackBarView.Minimum, Math.Min(trackBarView.Maximum, trackBarView.Value + 10 * KeyHandler.Instance.viewHorizon));
            trackBarTilt.Value = Math.Max(trackBarTilt.Minimum, Math.Min(trackBarTilt.Maximum,
                                          trackBarTilt.Value + (int)(10 * KeyHandler.Instance.viewTilt * KeyHandler.Instance.tiltfaktor)));
        }

        private void trackBarView_ValueChanged(object sender, EventArgs e)
        {
            // Slider values are tenths; integer division truncates toward zero, so 25 gives 2 and
            // -15 gives -1.
            FormProxy.Instance.tiltValue = trackBarTilt.Value / 10;
            FormProxy.Instance.viewValue = trackBarView.Value / 10;
        }

        private void comboSkip_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormProxy.Instance.skipIndex = comboSkip.SelectedIndex;
        }

        private void options_Changed(object sender, EventArgs e)
        {
            framerateInSec = 1.0 / (double)numericFrames.Value;
            altOffsetValue = (double)numericAltOffset.Value;
            utcTime = (int)numericUTC.Value;
            // Offsets show with a sign, for example 2 gives "UTC+2" and -3 gives "UTC-3"; 0 stays
            // plain "UTC".
            utcString = (utcTime == 0) ? "UTC" : "UTC" + utcTime.ToString("+0;-0");
            updateControls("OPTIONS");
        }

        private void units_Changed(object sender, EventArgs e)
        {
            Units.Instance.UnitIndex = comboBoxUnits.SelectedIndex;
            Units.Instance.setVeloType(comboBoxVeloType.SelectedIndex);
            Units.Instance.setUnitsGUI(labelVarioUnit, labelVeloUnit, aGaugeVario, aGaugeVelo);
            updateControls("UNITS");
        }

        private void checkGauge_CheckedChanged(object sender, EventArgs e)
        {
            gaugePanel.Visible = checkGauge.Checked;
        }

        private void checkBoxBanking_CheckedChanged(object sender, EventArgs e)
        {
            if (geInst != null) geInst.setBanking(checkBoxBanking.Checked);
        }

        #endregion

        #region layers

        public void setThreadTreeView(TreeView tree, TreeNode node)
        {
            onUi(delegate
            {
                // Rebuilding the tree raises check events; the flag keeps treeView_AfterCheck from
                // forwarding them to geInst as user changes.
                eventCheckLayer = false;
                tree.Nodes.Clear();
                tree.Nodes.Add(node);
                node.Expand();
                eventCheckLayer = true;
            });
        }

        public void setThreadLayerButton()
        {
            onUi(delegate { btLayers.Enabled = true; });
        }

        private void btLayers_Click(object sender, EventArgs e)
        {
            tabControlLayers.Visible = !tabControlLayers.Visible;
        }

        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Each layer tree's Tag holds the string that names its layer set for geInst.
            if (eventCheckLayer && geInst != null) geInst.checkLayerEvent((string)((TreeView)sender).Tag, e.Node);
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (geInst != null) geInst.showLayerBalloon((string)((TreeView)sender).Tag, e.Node);
        }

        #endregion

        #region annotations and NMEA

        private void checkComments_CheckedChanged(object sender, EventArgs e)
        {
            startSynch();
        }

        private void startSynch()
        {
            // At most one sync thread runs; ticking the box again restarts it only if the old one
            // has ended.
            if (!checkComments.Checked || !isAnnotated || (synchThread != null && synchThread.IsAlive)) return;
            synchThread = startThread(new ThreadStart(new FormThread(this).synchAnnotations));
        }

        private void webAnnotated_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            // Links with "IGCREPLAY.html?" in the page are commands to the replay: the browser
            // does not follow them and the URL goes to the annotation handler.
            if (url.IndexOf("IGCREPLAY.html?") < 0 || annotationHandler == null) return;
            e.Cancel = true;
            annotationHandler.handleEvent(url, this);
        }

        public void setThreadNoPicEnabled(bool enabled)
        {
            // May be called from any thread; it only records whether photo overlays may be
            // removed.
            noPicEnabled = enabled;
        }

        public void setThreadNoPic()
        {
            onUi(delegate
            {
                // Photo overlays are removed only when enabled and once the overlay manager
                // exists.
                if (noPicEnabled && overlayMgr != null) overlayMgr.removePhotoOverlays();
            });
        }

        private void checkSerial_CheckedChanged(object sender, EventArgs e)
        {
            // Only ticking the box starts the NMEA thread, with the port name taken from the box
            // at that moment; unticking does nothing here.
            if (!checkSerial.Checked) return;
            serialPortName = comboSerial.Text;
            startThread(new ThreadStart(new FormThread(this).nmeaOnSerial));
        }

        private void timerSerial_Tick(object sender, EventArgs e)
        {
            // Other threads cannot change the check box directly, so they set switchOffSerial, and
            // this timer, on the UI thread, clears the box and the flag.
            if (!switchOffSerial) return;
            switchOffSerial = false;
            checkSerial.Checked = false;
        }

        #endregion
    }
}
