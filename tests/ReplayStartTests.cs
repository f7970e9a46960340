/*
 * Starts the replay window as the program does, on the COM interface of the globe, and checks the
 * start-up state, the layer trees, the COM visibility rules, settings that survive a restart,
 * keyboard filtering and where the gauge panel sits. Replay is the start-up helper shared with the
 * other test classes. New empties the settings singleton's defaults and creates Form1, Start
 * selects globe interface 2, shows the form and waits for the globe, and StartWithFlight then
 * loads the test log.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IGCGeFlight;
using UtilLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// IGC Flight Replay as Program starts it, on the globe stand-in (COM API).
    /// </summary>
    static class Replay
    {
        /// <summary>
        /// A new main window as Program makes it; the settings singleton forgets the last window's defaults.
        /// </summary>
        public static Form1 New(KeyboardMsgFilter filter)
        {
            Ui.Get<System.Collections.Hashtable>(UserSettings.Instance, "defaults").Clear();
            return new Form1(filter, new string[0]);
        }

        public static Form1 Start()
        {
            var form = New(new KeyboardMsgFilter());
            // Interface index 2 is the one the start test reports as "COM API". The wait of up to
            // 10 s covers its loading.
            form.comboBoxGoogleEarth.SelectedIndex = 2;
            form.Show();
            Assert.True(Ui.WaitFor(() => form.isGoogleLoaded, 10000));
            return form;
        }

        public static Form1 StartWithFlight()
        {
            var form = Start();
            form.initIGCFile(Ui.Data("flight.igc"));
            return form;
        }

        /// <summary>
        /// Searches the tree depth-first and returns the first node whose text matches, or null
        /// when none does.
        /// </summary>
        public static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                TreeNode found = Find(n.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Builds a keyboard message with no window handle and the key code in wParam. Callers pass
        /// 0x0100 (WM_KEYDOWN) or 0x0101 (WM_KEYUP).
        /// </summary>
        public static Message Key(int msg, Keys key)
        {
            return Message.Create(IntPtr.Zero, msg, (IntPtr)(int)key, IntPtr.Zero);
        }
    }

    public class ReplayStartTests
    {
        [Fact]
        public void StartsOnTheComGlobeAndFillsTheLayerTabs()
        {
            using (var form = Replay.Start())
            {
                Assert.Equal("IGC Flight Replay", form.Text);
                Assert.Equal("COM API", form.geInst.getInterfaceName());
                Assert.True(form.isGoogleLoaded);
                Assert.NotNull(form.overlayMgr);
                // The layer tabs fill in after start-up, so the test waits up to 15 s for btLayers
                // to become enabled before reading the trees.
                Assert.True(Ui.WaitFor(() => form.btLayers.Enabled, 15000));
                Assert.Equal("Temporary Places", form.tvGooTemp.Nodes[0].Text);
                Assert.Equal("My Places", form.tvGooMy.Nodes[0].Text);
                Assert.Contains("Roads", form.tvGooLay.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.True(Replay.Find(form.tvGooLay.Nodes, "Terrain").Checked);
            }
        }

        [Fact]
        public void CheckingALayerNodeSwitchesItsFeatureAndChildren()
        {
            using (var form = Replay.StartWithFlight())
            {
                // The temporary-places tree is rebuilt from the globe's TEMP node so that it
                // includes the flight just loaded.
                form.setThreadTreeView(form.tvGooTemp, form.geInst.getLayerTreeNode("TEMP"));
                TreeNode flight = Replay.Find(form.tvGooTemp.Nodes, "flight");
                Assert.False(flight.Checked);
                // Checking "flight" shows it and checks its children. Unchecking F_flight hides
                // Flight Part 3, which sits below it, while "flight" itself stays visible.
                flight.Checked = true;
                Assert.True(form.geInst.isVisible("flight"));
                Assert.True(Replay.Find(flight.Nodes, "Flight Part 3").Checked);
                Assert.True(form.geInst.isVisible("F_flight"));
                Replay.Find(flight.Nodes, "F_flight").Checked = false;
                Assert.False(form.geInst.isVisible("Flight Part 3"));
                Assert.True(form.geInst.isVisible("flight"));
            }
        }

        [Fact]
        public void ComVisibilityRules()
        {
            var ge = new GoogleEarthCom(new Rectangle(0, 0, 1280, 1024));
            ge.loadKml("<kml xmlns='http://earth.google.com/kml/2.2'><Document><name>D</name><visibility>0</visibility>"
                       + "<Folder><name>F</name><Placemark><name>P</name></Placemark></Folder><Placemark><name>Q</name></Placemark></Document></kml>");
            // On the hidden D, a requested state of 2 shows it and writes back 1, the state that
            // was set. A name the globe does not hold returns false.
            int toggle = 2;
            Assert.True(ge.toggleVisibility("D", ref toggle));
            Assert.Equal(1, toggle);
            Assert.True(ge.isVisible("D"));
            Assert.False(ge.toggleVisibility("missing", 1));
            // toggleVisRecursive with 2 hides D and everything under it. Showing F alone makes P
            // visible again, so isVisible reports a feature's own flag while D stays hidden;
            // existVisible on D is false.
            Assert.True(ge.toggleVisRecursive("D", 2));
            Assert.False(ge.isVisible("D"));
            Assert.False(ge.isVisible("P"));
            Assert.True(ge.toggleVisibility("F", 2));
            Assert.True(ge.isVisible("P"));
            Assert.False(ge.existVisible("D"));
            ge.toggleVisibility("TemporaryPlaces", 0);
            Assert.False(ge.isVisible("Temporary Places"));
            // getLayerTreeNode returns the same DB node each time but builds a new TEMP node on
            // every call. FAVS comes back empty.
            Assert.Same(ge.getLayerTreeNode("DB"), ge.getLayerTreeNode("DB"));
            Assert.NotSame(ge.getLayerTreeNode("TEMP"), ge.getLayerTreeNode("TEMP"));
            Assert.Empty(ge.getLayerTreeNode("FAVS").Nodes);
            Assert.Equal("5.2", ge.getVersion());
            Assert.True(ge.isOnline());
        }

        [Fact]
        public void ChangedSettingsAreThereAfterARestart()
        {
            // This first window is closed rather than disposed. The second Start must restore the
            // changed values: 20 frames give a frame time of 1/20 = 0.05 s, and unit index 1
            // reaches the Units singleton. The defaults are then reset and saved, so later tests
            // start from defaults again.
            var form = Replay.Start();
            form.numericFrames.Value = 20;
            form.checkTec.Checked = true;
            form.comboBoxUnits.SelectedIndex = 1;
            using (var options = new OptioForm(form))
            {
                options.numericFlarmShift.Value = 15;
            }
            form.Close();
            using (var again = Replay.Start())
            {
                Assert.Equal(20, again.numericFrames.Value);
                Assert.Equal(0.05, again.framerateInSec, 6);
                Assert.True(again.checkTec.Checked);
                Assert.Equal(1, again.comboBoxUnits.SelectedIndex);
                Assert.Equal(1, Units.Instance.UnitIndex);
                Assert.Equal(15, again.intFlarmShift);
                UserSettings.Instance.resetDefaults(again);
                UserSettings.Instance.saveSettings(again);
            }
        }

        [Fact]
        public void KeysReachTheReplayThroughTheFilter()
        {
            var filter = new KeyboardMsgFilter();
            using (var form = Replay.New(filter))
            {
                form.Show();
                // Y sets speed 4 and Q sets speed 2, and PreFilterMessage returns true for a key
                // it handled. A returns false.
                var down = Replay.Key(0x0100, Keys.Y);
                Assert.True(filter.PreFilterMessage(ref down));
                Assert.Equal(4, form.speedUpDown3.Value);
                down = Replay.Key(0x0100, Keys.Q);
                filter.PreFilterMessage(ref down);
                Assert.Equal(2, form.speedUpDown3.Value);
                down = Replay.Key(0x0100, Keys.A);
                Assert.False(filter.PreFilterMessage(ref down));

                // While disregardKeys is set, Oemplus is passed on and the altitude offset stays
                // at 30. Once it is cleared, the same key raises the offset to 31, and
                // altOffsetValue follows.
                down = Replay.Key(0x0100, Keys.Oemplus);
                form.disregardKeys = true;
                Assert.False(filter.PreFilterMessage(ref down));
                Assert.Equal(30, form.numericAltOffset.Value);
                form.disregardKeys = false;
                filter.PreFilterMessage(ref down);
                Assert.Equal(31, form.numericAltOffset.Value);
                Assert.Equal(31.0, form.altOffsetValue);

                // Releasing Left through the filter returns false, but it still resets viewHorizon
                // to 0 and clears the pressed state.
                KeyHandler.Instance.handleKeyEvent(null, Keys.Left);
                Assert.True(KeyHandler.Instance.isViewKeyPressed);
                var up = Replay.Key(0x0101, Keys.Left);
                Assert.False(filter.PreFilterMessage(ref up));
                Assert.Equal(0, KeyHandler.Instance.viewHorizon);
                Assert.False(KeyHandler.Instance.isViewKeyPressed);

                // typed into the port box (by X key events), the hotkey letters stay there and run nothing
                Application.AddMessageFilter(filter);
                var port = Ui.Get<ComboBox>(form, "comboSerial");
                port.Focus();
                Point p = form.PointToScreen(new Point(form.Width / 2, form.Height / 2));
                Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " type --delay 20 \"/tmp/nmea-a COM3\"").WaitForExit();
                Ui.WaitFor(() => port.Text.Length == 16, 3000);
                Application.RemoveMessageFilter(filter);
                Assert.Equal("/tmp/nmea-a COM3", port.Text);
                Assert.Equal(31, form.numericAltOffset.Value);
                form.numericFrames.Focus();

                // G moves the gauge panel into a GaugeForm, and a second G moves it back to
                // panel2.
                down = Replay.Key(0x0100, Keys.G);
                filter.PreFilterMessage(ref down);
                Assert.IsType<GaugeForm>(form.gaugePanel.Parent);
                filter.PreFilterMessage(ref down);
                Assert.Same(form.panel2, form.gaugePanel.Parent);
            }
        }

        [Fact]
        public void F2MovesTheGaugesToTheirWindowOrTheAnnotationPanel()
        {
            using (var form = Replay.Start())
            {
                // F2 collapses the left panel and moves the gauges into a GaugeForm. Escape undoes
                // both.
                KeyHandler.Instance.handleKeyEvent(null, Keys.F2);
                Assert.True(form.splitContainer1.Panel1Collapsed);
                Assert.IsType<GaugeForm>(form.gaugePanel.Parent);
                KeyHandler.Instance.handleKeyEvent(null, Keys.Escape);
                Assert.False(form.splitContainer1.Panel1Collapsed);
                Assert.Same(form.panel2, form.gaugePanel.Parent);

                // With annotation on, toggleMainPanel moves the gauges and the time panel into the
                // left annotation panel. A second call returns them to panel2 and groupBox2.
                form.isAnnotated = true;
                FormHandler.Instance.toggleMainPanel();
                Assert.Same(form.panelAnnoLeft, form.gaugePanel.Parent);
                Assert.Same(form.panelAnnoLeft, form.panelTime.Parent);
                FormHandler.Instance.toggleMainPanel();
                Assert.Same(form.panel2, form.gaugePanel.Parent);
                Assert.Same(form.groupBox2, form.panelTime.Parent);
            }
        }
    }
}
