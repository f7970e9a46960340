/*
 * Drives a replay window with the test flight loaded and checks how replay time, the camera, the
 * time slider and the globe overlays respond to timer ticks, play clicks and hotkeys. Hotkeys go
 * straight to KeyHandler.Instance. Each test opens a new window through Replay.StartWithFlight and
 * disposes it at the end. The overlay counters on GEOverlay are static and keep growing from test
 * to test, so a test reads the counter first and expects the next number. Fix and Camera are
 * shared helpers: one finds a logged fix by its clock time, the other reads back where the globe
 * camera stands.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IGCGeFlight;
using UtilLib;
using Xunit;

namespace Tests
{
    public class ReplayJobTests
    {
        /// <summary>
        /// Returns the first fix logged in the given hour and minute. Enumerable.First throws when
        /// the flight has no such fix, and that fails the calling test.
        /// </summary>
        static FixInfo Fix(Form1 form, int h, int m)
        {
            return form.igc.coordinates.Cast<FixInfo>().First(f => f.date.Hour == h && f.date.Minute == m);
        }

        /// <summary>
        /// getCameraPos fills longitude first, then latitude. The array is built latitude first, so
        /// index 0 is compared with lat and index 1 with lon.
        /// </summary>
        static double[] Camera(Form1 form)
        {
            double lon = 0, lat = 0;
            form.geInst.getCameraPos(ref lon, ref lat);
            return new[] { lat, lon };
        }

        [Fact]
        public void OpenedFlightIsOnTheGlobeAndTheReplayStandsAtItsStart()
        {
            using (var form = Replay.StartWithFlight())
            {
                Assert.Equal(form.igc.startDate, form.currentTime);
                // The slider counts whole seconds from the flight start, so its maximum is the
                // flight length cut down to whole seconds.
                Assert.Equal((int)(form.igc.endDate - form.igc.startDate).TotalSeconds, form.trackBarTime.Maximum);
                Assert.Equal(0, form.trackBarTime.Value);
                Assert.True(form.trackBarTime.Enabled);
                // toggleVisibility returns false for a name the globe does not hold, so these
                // calls prove that the six path parts, Flight Part 0 to 5, and the FAI-OLC task
                // were loaded.
                for (int i = 0; i < 6; i++) Assert.True(form.geInst.toggleVisibility("Flight Part " + i, 1));
                Assert.True(form.geInst.toggleVisibility("FAI-OLC", 1));
                Assert.Equal((double)form.cameraFix.lat, Camera(form)[0], 6);

                var before = form.igc;
                // A file that is not a log must be rejected. Ui.Answer clicks OK on what the load
                // brings up, and exactly one item must come back. form.igc must remain the same
                // object, so the failed load leaves the open flight in place.
                string bad = System.IO.Path.Combine(Ui.TempDir(), "bad.igc");
                System.IO.File.WriteAllText(bad, "not a log\n");
                Assert.Single(Ui.Answer("OK", () => form.initIGCFile(bad)));
                Assert.Same(before, form.igc);
            }
        }

        [Fact]
        public void ReplayAdvancesBySpeedAndTheCameraFollows()
        {
            using (var form = Replay.StartWithFlight())
            {
                // One tick of 1.0 s at speed 4 moves replay time by 1 × 4 = 4 s, for example from
                // start+3:00 to start+3:04. The camera lands on the new camera fix and the slider
                // on 184.
                form.changeTime(form.igc.startDate.AddMinutes(3), "TEST");
                form.speedUpDown3.Value = 4;
                DateTime t0 = form.currentTime;
                form.timerGo(1.0, true);
                Assert.Equal(t0.AddSeconds(4), form.currentTime);
                Assert.Equal((double)form.cameraFix.lat, Camera(form)[0], 6);
                Assert.Equal((double)form.cameraFix.lon, Camera(form)[1], 6);
                Assert.Equal((int)(form.currentTime - form.igc.startDate).TotalSeconds, form.trackBarTime.Value);
                // the heading follows the glider's within the relax time
                form.numericRelaxTime.Value = 4;
                form.kurs = FAIHelper.normalizeKurs(form.cameraFix.kurs - 40);
                form.speedUpDown3.Value = 1;
                form.timerGo(0.5, false);
                Assert.Equal(35.0, FAIHelper.deltaHeading(form.kurs, form.cameraFix.kurs), 0);

                form.speedUpDown3.Value = 4;
                // Play starts a running timer. DoEvents processes the pending window messages on
                // this thread. At speed 4, 1.5 s of wall time should add about 6 s of replay; the
                // range of 2 to 8 s allows for timer jitter.
                form.PlayButton_Click(null, null);
                Assert.True(form.playerRuns);
                DateTime t1 = form.currentTime;
                Thread.Sleep(1500);
                Application.DoEvents();
                form.PlayButton_Click(null, null);
                Assert.False(form.playerRuns);
                Assert.InRange((form.currentTime - t1).TotalSeconds, 2, 8);

                // an arrow key during the replay turns the view; let go, the replay goes on
                form.PlayButton_Click(null, null);
                // Pressing Left during the replay must lower the view slider. After the key is
                // released, FormProxy's playArrowRuns flag has to clear, and replay time must then
                // gain more than 2 s within 4 s, showing that the replay kept going.
                int view = form.trackBarView.Value;
                KeyHandler.Instance.handleKeyEvent(null, Keys.Left);
                Assert.True(Ui.WaitFor(() => form.trackBarView.Value < view, 2000));
                KeyHandler.Instance.handleKeyEventUp(null, Keys.Left);
                Assert.True(Ui.WaitFor(() => !FormProxy.Instance.playArrowRuns, 3000));
                DateTime t2 = form.currentTime;
                Assert.True(Ui.WaitFor(() => form.currentTime > t2.AddSeconds(2), 4000));
                form.PlayButton_Click(null, null);

                // Starting one second before the end, a 1 s tick at speed 4 would overshoot by 3
                // s. Instead currentTime stops exactly at endDate and the player switches itself
                // off.
                form.changeTime(form.igc.endDate.AddSeconds(-1), "TEST");
                form.playerRuns = true;
                form.timerGo(1.0, true);
                Application.DoEvents();
                Assert.Equal(form.igc.endDate, form.currentTime);
                Assert.False(form.playerRuns);
            }
        }

        [Fact]
        public void TimeMovesByKeysThermalsAndTheDiagram()
        {
            using (var form = Replay.StartWithFlight())
            {
                DateTime start = form.igc.startDate;
                // Page Up moves one minute forward and Page Down one minute back. The second Page
                // Down, already at the start, stays at the start. Together with the next
                // changeTime, which lands on endDate, this shows time is bounded at both ends.
                KeyHandler.Instance.handleKeyEvent(null, Keys.Prior);
                Assert.Equal(start.AddMinutes(1), form.currentTime);
                KeyHandler.Instance.handleKeyEvent(null, Keys.Next);
                KeyHandler.Instance.handleKeyEvent(null, Keys.Next);
                Assert.Equal(start, form.currentTime);
                form.changeTime(form.igc.endDate.AddHours(1), "TEST");
                Assert.Equal(form.igc.endDate, form.currentTime);

                form.changeTime(start, "TEST");
                // N jumps to the start of the next climb: the new current fix is circling (cycling
                // not zero) and the fix just before it is not. In this flight that start falls at
                // 10:05–10:06. A second N reaches the climb at 10:14–10:15, and B goes back one
                // climb.
                KeyHandler.Instance.handleKeyEvent(null, Keys.N);
                var c = form.igc.coordinates;
                int i = c.IndexOf(form.currentFix);
                Assert.NotEqual(0, form.currentFix.cycling);
                Assert.Equal(0, ((FixInfo)c[i - 1]).cycling);
                Assert.Equal(10, form.currentTime.Hour);
                Assert.InRange(form.currentTime.Minute, 5, 6);
                KeyHandler.Instance.handleKeyEvent(null, Keys.N);
                Assert.InRange(form.currentTime.Minute, 14, 15);
                KeyHandler.Instance.handleKeyEvent(null, Keys.B);
                Assert.InRange(form.currentTime.Minute, 5, 6);

                // D opens a diagram owned by the form. Its 'slider' curve may appear a little
                // later, hence the wait. A time change must move the slider's x value to that time
                // as a ZedGraph XDate. A second D closes and disposes the window.
                KeyHandler.Instance.handleKeyEvent(null, Keys.D);
                var diag = form.OwnedForms.OfType<DiagForm>().Single();
                Assert.True(Ui.WaitFor(() => Ui.Get(diag, "slider") != null, 3000));
                form.changeTime(start.AddMinutes(12), "TEST");
                var slider = (ZedGraph.LineItem)Ui.Get(diag, "slider");
                Assert.Equal((double)new ZedGraph.XDate(start.AddMinutes(12)), slider.Points[0].X, 6);
                KeyHandler.Instance.handleKeyEvent(null, Keys.D);
                Assert.True(diag.IsDisposed);
            }
        }

        [Fact]
        public void InfoPathOverviewAndGotoShowWhatTheyShould()
        {
            using (var form = Replay.StartWithFlight())
            {
                // infocount is static, so the info overlay created by this key press is named with
                // the next number.
                int info = GEOverlay.infocount;
                KeyHandler.Instance.handleKeyEvent(null, Keys.I);
                Assert.True(form.geInst.isVisible("SO_INFO" + (info + 1)));
                // the info picture holds all its lines, drawn from y = 30 in a 12 pt font
                string text = form.igc.getDescription() + "\n" + ((KMLFlight)Ui.Get(form, "kmlFlight")).getFAIDescription() + "\n"
                              + form.igc.getEngineRuntimes((int)form.numericENL.Value);
                // The measured text has to include the engine-runtime section, or the height check
                // would not cover the longest form of the picture.
                Assert.Contains("Engine Runtimes", text);
                using (var img = System.Drawing.Image.FromFile(System.IO.Path.Combine(Application.UserAppDataPath, "SO_Info.png")))
                using (var g = System.Drawing.Graphics.FromImage(img))
                using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12))
                    Assert.InRange(30 + g.MeasureString(text, font).Height, 0, img.Height);
                KeyHandler.Instance.handleKeyEvent(null, Keys.I);
                Assert.False(form.geInst.isVisible("SO_INFO" + (info + 1)));

                // The flight folder starts hidden. P shows it together with its parts, and a
                // second P hides the parts again.
                Assert.False(form.geInst.isVisible("flight"));
                KeyHandler.Instance.handleKeyEvent(null, Keys.P);
                Assert.True(form.geInst.isVisible("flight"));
                Assert.True(form.geInst.isVisible("Flight Part 2"));
                KeyHandler.Instance.handleKeyEvent(null, Keys.P);
                Assert.False(form.geInst.isVisible("Flight Part 2"));

                // Z moves the camera to the flight's average position. The move is not immediate,
                // so the test polls for up to 3 s with a tolerance of 1e-4°.
                KeyHandler.Instance.handleKeyEvent(null, Keys.Z);
                Assert.True(Ui.WaitFor(() => Math.Abs(Camera(form)[0] - (double)form.igc.averageLatitude) < 1e-4
                                           && Math.Abs(Camera(form)[1] - (double)form.igc.averageLongitude) < 1e-4, 3000));

                // With the camera placed over the first fix logged at 10:12, O must set replay
                // time exactly to that fix. It must also add the next numbered GO TO overlay and
                // disable the time slider.
                FixInfo target = Fix(form, 10, 12);
                form.geInst.setCamera((double)target.lat, (double)target.lon, 3000, 0, 0, 5);
                int gotos = GEOverlay.gotocount;
                KeyHandler.Instance.handleKeyEvent(null, Keys.O);
                Assert.Equal(target.date, form.currentTime);
                Assert.True(form.geInst.isVisible("GO TO " + (gotos + 1)));
                Assert.False(form.trackBarTime.Enabled);
            }
        }

        [Fact]
        public void SkippingFliesOverALongThermalAndGoesOn()
        {
            using (var form = Replay.StartWithFlight())
            {
                // With skip option 1, the replay is started 2 s before the first circling fix. Two
                // 4 s ticks carry it into the climb, where the player stops and the next numbered
                // SO_SKIP overlay appears.
                form.comboSkip.SelectedIndex = 1;
                FixInfo first = form.igc.coordinates.Cast<FixInfo>().First(f => f.cycling != 0);
                form.changeTime(first.date.AddSeconds(-2), "TEST");
                int skips = GEOverlay.skipcount;
                form.playerRuns = true;
                form.timerGo(4.0, false);
                form.timerGo(4.0, false);
                Assert.False(form.playerRuns);
                Assert.True(Ui.WaitFor(() => form.geInst.isVisible("SO_SKIP" + (skips + 1)), 3000));
                // A Left press and release here must let the skip go on. The test waits up to 15 s
                // for the player to run again.
                KeyHandler.Instance.handleKeyEvent(null, Keys.Left);
                KeyHandler.Instance.handleKeyEventUp(null, Keys.Left);
                Assert.True(Ui.WaitFor(() => form.playerRuns, 15000));
                form.stopPlayer();
                // After the skip, the replay stands on the last circling fix of the climb, since
                // the following fix is not circling. That fix lies 4 to 6 minutes after the climb
                // began, and the skip overlay is hidden again.
                var c = form.igc.coordinates;
                int end = c.IndexOf(form.currentFix);
                Assert.NotEqual(0, form.currentFix.cycling);
                Assert.InRange(form.currentTime, first.date.AddMinutes(4), first.date.AddMinutes(6));
                Assert.Equal(0, ((FixInfo)c[end + 1]).cycling);
                Assert.False(form.geInst.isVisible("SO_SKIP" + (skips + 1)));
            }
        }
    }
}
