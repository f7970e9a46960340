/*
 * Checks how the replay shows annotated flights and sends NMEA sentences. AnnotatedFlight writes a
 * folder as the builder saves it: an .ipl with three timed notes (the second with a photo), its
 * HTML page, the flight log and the photo. The replay tests load that folder with
 * handleIGCArgStart, move the replay by time or by page links, and check the current time and the
 * note photo on the globe. The serial test reads from one socat pseudo-terminal what the replay
 * writes to the other, and the last two tests call AnnotationHandler and NMEAHelper directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IGCGeFlight;
using UtilLib;
using Xunit;

namespace Tests
{
    public class AnnotationNmeaTests
    {
        /// <summary>An annotated flight as the Annotated Flight Builder saves it: ipl, html, igc and photo in one folder.</summary>
        static string AnnotatedFlight()
        {
            string dir = Ui.TempDir();
            using (var bmp = new Bitmap(40, 30)) bmp.Save(Path.Combine(dir, "photo.png"), ImageFormat.Png);
            File.Copy(Ui.Data("flight.igc"), Path.Combine(dir, "flight.igc"));
            var ipl = new IPLDocument("flight");
            ipl.addHeader(new[] { "Alps" }, null, "Test flight", "Comment", "Jane Doe", "14.08.2026");
            ipl.addAnnotation("10:01", "10:04", "Start", "EVENT1", "Text", null, null);
            ipl.addAnnotation("10:05", "10:10", "Thermal", "EVENT2", "Photo", "photo.png", Path.Combine(dir, "photo.png"));
            ipl.addAnnotation("10:14", "10:18", "Second thermal", "EVENT3", "Text", null, null);
            ipl.addRessource("IGC", "flight.igc", "flight.igc");
            XMLHelper.toXmlFile(Path.Combine(dir, "flight.ipl"), ipl.getDocument());
            XMLHelper.toXmlFileUTF8(Path.Combine(dir, "flight.html"), new IPLTransformer(ipl).transformToHtml(false));
            return Path.Combine(dir, "flight.ipl");
        }

        /// <summary>
        /// The second note's photo is looked up on the globe under this name, built from ANFOTO_,
        /// the anchor and the file name.
        /// </summary>
        const string PHOTO = "ANFOTO_EVENT2_photo.png";

        [Fact]
        public void AnnotatedFlightOpensWithItsPageAndShowsNotePhotosOnTheWay()
        {
            using (var form = Replay.Start())
            {
                string ipl = AnnotatedFlight();
                form.handleIGCArgStart(ipl);
                Assert.True(form.isAnnotated);
                Assert.Equal(Path.Combine(Path.GetDirectoryName(ipl), "flight.html"), form.annoUrl);
                Assert.True(Ui.Get<Panel>(form, "panelAnno").Visible);
                DateTime day = form.igc.startDate.Date;
                // 10:07 lies within the photo note (10:05 to 10:10) and 10:15 within the text-only
                // third note, so the photo must appear and then go, each within 6 seconds.
                form.changeTime(day.AddHours(10).AddMinutes(7), "TEST");
                Assert.True(Ui.WaitFor(() => form.geInst.isVisible(PHOTO), 6000));
                form.changeTime(day.AddHours(10).AddMinutes(15), "TEST");
                Assert.True(Ui.WaitFor(() => !form.geInst.isVisible(PHOTO), 6000));
            }
        }

        [Fact]
        public void LinkInTheAnnotationPageMovesTheReplayAndTogglesThePhoto()
        {
            using (var form = Replay.Start())
            {
                form.checkComments.Checked = false;
                form.handleIGCArgStart(AnnotatedFlight());
                DateTime note = form.igc.startDate.Date.AddHours(10).AddMinutes(5);
                // A link to IGCREPLAY.html with an anchor is caught: navigation is cancelled and
                // the replay jumps to that note's start, 10:05 here, showing its photo.
                var e = new WebBrowserNavigatingEventArgs(new Uri("file:///flights/IGCREPLAY.html?EVENT2"), "");
                Ui.Call(form, "webAnnotated_Navigating", form.webAnnotated, e);
                Assert.True(e.Cancel);
                Assert.Equal(note, form.currentTime);
                Assert.True(form.geInst.isVisible(PHOTO));
                // Appending ?Photo to the anchor toggles the photo, hiding it here, and an anchor
                // with no note leaves the time unchanged.
                Ui.Call(form, "webAnnotated_Navigating", form.webAnnotated, new WebBrowserNavigatingEventArgs(new Uri("file:///flights/IGCREPLAY.html?EVENT2?Photo"), ""));
                Assert.False(form.geInst.isVisible(PHOTO));
                Ui.Call(form, "webAnnotated_Navigating", form.webAnnotated, new WebBrowserNavigatingEventArgs(new Uri("file:///flights/IGCREPLAY.html?EVENT9"), ""));
                Assert.Equal(note, form.currentTime);
            }
        }

        [Fact]
        public void NmeaSentencesOfTheReplayReachTheSerialPort()
        {
            // socat links two pseudo-terminals at these paths; the replay writes to a and the
            // reader thread reads b.
            string a = "/tmp/nmea-test-a", b = "/tmp/nmea-test-b";
            using (var socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b) { UseShellExecute = false }))
            using (var form = Replay.StartWithFlight())
            {
                try
                {
                    Assert.True(Ui.WaitFor(() => File.Exists(a) && File.Exists(b), 5000));
                    form.changeTime(form.igc.startDate.AddMinutes(11), "TEST");
                    var read = new StringBuilder();
                    var reader = new Thread(() =>
                    {
                        using (var port = new System.IO.Ports.SerialPort(b, 9600))
                        {
                            port.ReadTimeout = 6000;
                            port.Open();
                            try
                            {
                                // Characters are read until a GGA sentence has arrived and the
                                // text ends in a newline; 6 seconds of silence end the loop
                                // through the timeout, and Join allows 8 seconds.
                                while (!read.ToString().Contains("$GPGGA") || !read.ToString().EndsWith("\n"))
                                {
                                    read.Append((char)port.ReadChar());
                                }
                            }
                            catch (TimeoutException) { }
                        }
                    });
                    reader.IsBackground = true;
                    reader.Start();
                    Ui.Get<ComboBox>(form, "comboSerial").Text = a;
                    form.checkSerial.Checked = true;
                    Assert.True(reader.Join(8000));
                    string[] lines = read.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string rmc = lines.First(l => l.StartsWith("$GPRMC")), gga = lines.First(l => l.StartsWith("$GPGGA"));
                    FixInfo fix = form.cameraFix;
                    // RMC must carry the fix's time as HHmmss, status A, the position, the date as
                    // ddMMyy and the speed in knots, which is velocity divided by 1.852, so 100
                    // gives 54.0.
                    Assert.StartsWith("$GPRMC," + fix.date.ToString("HHmmss") + ",A," + NMEAHelper.latlonStr(fix.lat, fix.lon), rmc);
                    Assert.Contains("," + fix.date.ToString("ddMMyy") + ",", rmc);
                    Assert.Contains("E," + (fix.velocity / 1.852).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ",", rmc);
                    Assert.StartsWith("$GPGGA," + fix.date.ToString("HHmmss") + ",", gga);
                    foreach (string s in new[] { rmc, gga })
                    {
                        int star = s.IndexOf('*');
                        // Each checksum is recomputed over the sentence up to and including the *
                        // and must equal the two hex digits after it.
                        Assert.Equal(NMEAHelper.checksum(new StringBuilder(s.Substring(0, star + 1))).ToString("X2"), s.Substring(star + 1));
                    }
                    form.checkSerial.Checked = false;
                    Thread.Sleep(2500);

                    // a port that can't be opened: message, then the timer switches the output off
                    form.serialPortName = "/nonexistent/port";
                    // nmeaOnSerial runs straight on a FormThread; the failed open yields one
                    // message and sets switchOffSerial, which must clear within 3 seconds.
                    var boxes = Ui.Answer("OK", new FormThread(form).nmeaOnSerial);
                    Assert.StartsWith("Open Port /nonexistent/port failed", boxes.Single());
                    Assert.True(form.switchOffSerial);
                    Assert.True(Ui.WaitFor(() => !form.switchOffSerial, 3000));
                }
                finally
                {
                    // socat is stopped in finally so that it does not outlive a failing test.
                    socat.Kill();
                }
            }
        }

        [Fact]
        public void NoteTimesBeforeTheStartHourFallOnTheNextDayAndLookupFindsTheLastNote()
        {
            // The flight starts at 23:10, so the note at 00:20, earlier than the start hour, is
            // dated the next day.
            var ipl = new IPLDocument("night");
            ipl.addAnnotation("23:15", "", "A", "EVENT1", "Text", null, null);
            ipl.addAnnotation("23:50", "", "B", "EVENT2", "Text", null, null);
            ipl.addAnnotation("00:20", "", "C", "EVENT3", "Text", null, null);
            DateTime start = new DateTime(2026, 6, 20, 23, 10, 0);
            var handler = new AnnotationHandler(ipl, start, "http://flights.example/night/night.html");
            handler.init();
            // pathUrl is the page URL without its file name and trailing slash.
            Assert.Equal("http://flights.example/night", handler.pathUrl);
            // getInfo gives the last note begun at or before the time: none at 23:10, A at 23:40,
            // C at 01:10 and B at 00:19 on the next day.
            Assert.Null(handler.getInfo(start));
            Assert.Equal("EVENT1", handler.getInfo(start.AddMinutes(30)).anchor);
            Assert.Equal(new DateTime(2026, 6, 21, 0, 20, 0), handler.getInfo(start.AddHours(2)).date);
            Assert.Equal("EVENT2", handler.getInfo(new DateTime(2026, 6, 21, 0, 19, 0)).anchor);
        }

        [Fact]
        public void NmeaCoordinatesAndChecksums()
        {
            // Positions are degrees and decimal minutes, with two degree digits for latitude and
            // three for longitude: 47.5 gives 47 and 30.000 N, and -70.5 gives 070 and 30.000 W.
            Assert.Equal("4730.000,N,00815.000,E,", NMEAHelper.latlonStr(47.5m, 8.25m));
            Assert.Equal("3355.500,S,07030.000,W,", NMEAHelper.latlonStr(-33.925m, -70.5m));
            // checksum takes the sentence with $ and * in place and returns the number, 0x47 here.
            Assert.Equal(0x47, NMEAHelper.checksum(new StringBuilder("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*")));
            // The fourth argument, 90.0, lands in the field after the fifth, 54.8; 0.3,E and mode
            // A follow, and the sentence ends in CRLF.
            string rmc = NMEAHelper.generateRMCSentence("101500", "4730.000,N,00815.000,E,", "140826", "90.0", "54.8");
            Assert.Equal("$GPRMC,101500,A,4730.000,N,00815.000,E,54.8,90.0,140826,0.3,E,A*", rmc.Substring(0, rmc.IndexOf('*') + 1));
            Assert.EndsWith("\r\n", rmc);
        }
    }
}
