/*
 * Checks rules of the replay core apart from key handling: interpolation of the camera fix, the
 * layout of the flight KML, the FAI triangle search, unit conversion onto the gauges, and the
 * curve values of the diagram. Flight parses the test log into an IGCReader without opening a
 * window, for tests that need only the fixes. The camera and diagram tests open a full replay
 * window, and the units test puts the shared Units singleton back to index 0 and speed type 0 when
 * it finishes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGaugeApp;
using IGCGeFlight;
using UtilLib;
using Xunit;

namespace Tests
{
    public class ReplayRuleTests
    {
        static IGCReader Flight()
        {
            var igc = new IGCReader();
            // The test expects readIGCFile to return 1 for the test log, so a failed read stops
            // the test before the reader is used.
            Assert.Equal(1, igc.readIGCFile(Ui.Data("flight.igc")));
            return igc;
        }

        [Fact]
        public void CameraFixLiesBetweenTheFixesAroundTheReplayTime()
        {
            using (var form = Replay.StartWithFlight())
            {
                var c = form.igc.coordinates;
                FixInfo a = c.Cast<FixInfo>().First(f => f.cycling != 0 && f.date.Minute == 7);
                FixInfo b = (FixInfo)c[c.IndexOf(a) + 1];
                // Time is set a quarter of the way from a circling fix in minute 7 to the fix
                // after it. currentFix stays the earlier fix. Each camera value is a + (b − a) /
                // 4: latitudes of 47.100 and 47.140 would give 47.110. The heading turns from a by
                // a quarter of deltaHeading, and the camera fix carries the exact replay time.
                form.changeTime(a.date.AddTicks((b.date - a.date).Ticks / 4), "TEST");
                Assert.Same(a, form.currentFix);
                Assert.Equal((double)(a.lat + (b.lat - a.lat) / 4), (double)form.cameraFix.lat, 7);
                Assert.Equal(a.elipsAlt + (b.elipsAlt - a.elipsAlt) / 4, form.cameraFix.elipsAlt, 6);
                Assert.Equal(FAIHelper.normalizeKurs(a.kurs + FAIHelper.deltaHeading(a.kurs, b.kurs) / 4), form.cameraFix.kurs, 6);
                Assert.Equal(a.velocity + (b.velocity - a.velocity) / 4, form.cameraFix.velocity, 6);
                Assert.Equal(form.currentTime, form.cameraFix.date);
            }
        }

        [Fact]
        public void FlightKmlHasSixPathPartsToTheLastFixAndTheTriangle()
        {
            var igc = Flight();
            // The KML is built with a 100 m altitude offset, which shows up in the last coordinate
            // as elipsAlt + 100. Passing false in place of true gives no Tasks folder at all, as
            // the last check shows.
            XmlDocument kml = new KMLFlight("flight").process(igc, true, 100);
            var ns = new XmlNamespaceManager(kml.NameTable);
            ns.AddNamespace("k", "http://earth.google.com/kml/2.2");
            var parts = kml.SelectNodes("//k:Folder[@id='abschnitte']/k:Placemark", ns).Cast<XmlNode>()
                .Select(p => p.SelectSingleNode(".//k:coordinates", ns).InnerText.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            Assert.Equal(6, parts.Count);
            // Each of the six parts starts on the coordinate the previous one ends on. The five
            // joints are therefore counted twice, so the coordinates add up to the number of fixes
            // + 5.
            for (int i = 1; i < 6; i++) Assert.Equal(parts[i - 1].Last(), parts[i].First());
            FixInfo last = (FixInfo)igc.coordinates[igc.coordinates.Count - 1];
            Assert.Equal(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00000},{1:0.00000},{2:0.00000}", last.lon, last.lat, last.elipsAlt + 100), parts[5].Last());
            Assert.Equal(igc.coordinates.Count + 5, parts.Sum(p => p.Length));
            var triangle = kml.SelectSingleNode("//k:Folder[@id='Tasks']/k:Placemark[k:name='FAI-OLC']//k:coordinates", ns).InnerText
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The triangle closes on itself: four coordinates, with the first repeated at the end.
            Assert.Equal(4, triangle.Length);
            Assert.Equal(triangle[0], triangle[3]);
            Assert.Null(new KMLFlight("flight").process(Flight(), false, 0).SelectSingleNode("//k:Folder[@id='Tasks']", ns));
        }

        [Fact]
        public void OptimizerFindsTheFaiTriangleOfATriangleFlight()
        {
            // Each leg starts on its own corner and stops one step short of the next one, with
            // fixes 10 s apart. The leg along 47° N is about 0.27 × 111.2 × cos 47° ≈ 20.5 km and
            // each slanted leg about 21.0 km, so the three varPath values checked as legs add up
            // to about 62.5 km.
            var corners = new[] { new[] { 47.0, 8.0 }, new[] { 47.0, 8.27 }, new[] { 47.165, 8.135 } };
            // 297 fixes are searched at once; 450 first in a coarse pass whose corners are already the best
            foreach (int perLeg in new[] { 99, 150 })
            {
                var fixes = new ArrayList();
                DateTime t = new DateTime(2026, 6, 1, 10, 0, 0);
                for (int leg = 0; leg < 3; leg++)
                {
                    double[] from = corners[leg], to = corners[(leg + 1) % 3];
                    for (int i = 0; i < perLeg; i++)
                    {
                        double f = (double)i / perLeg;
                        var fix = new FixInfo((decimal)(from[0] + f * (to[0] - from[0])), (decimal)(from[1] + f * (to[1] - from[1])), 1000, 1000);
                        fix.date = t = t.AddSeconds(10);
                        fixes.Add(fix);
                    }
                }
                ArrayList tri = new PathOptimizer(fixes, true).processFAI();
                int[] legs = tri.Cast<FixInfo>().Select(f => f.varPath).ToArray();
                Assert.True(FAIHelper.isFAI3EckInt(legs[0], legs[1], legs[2]));
                Assert.InRange(legs.Sum(), 61000, 63000);
            }
            // A 1 km leg in a triangle of 21 km, under 5 % of the total, must not pass as FAI.
            Assert.False(FAIHelper.isFAI3EckInt(10000, 10000, 1000));
            // a logger standing still but for one hop: no triangle, and no division by a zero step
            var still = new ArrayList();
            // 145 fixes at 47.0° followed by 145 at 47.002°, about 220 m further north. processFAI
            // still returns three entries.
            for (int i = 0; i < 290; i++) still.Add(new FixInfo(i < 145 ? 47.0m : 47.002m, 8.0m, 1000, 1000));
            Assert.Equal(3, new PathOptimizer(still, true).processFAI().Count);
        }

        [Fact]
        public void UnitsConvertAndSetTheGauges()
        {
            Units.Instance.initialize();
            var vario = new AGauge();
            var velo = new AGauge();
            velo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 6F);
            try
            {
                // Unit set 1 converts vario from m/s to knots (1 → 1.9438), speed from km/h to
                // knots (100 / 1.852 ≈ 53.996) and altitude from metres to feet (1000 → 3280.84).
                // setUnitsGUI then sets the gauge scales, and range index 1 turns on a band from
                // 42 to 95.
                Units.Instance.UnitIndex = 1;
                Units.Instance.setVeloType(0);
                Assert.Equal(1.9438, Units.Instance.getVario(1.0), 4);
                Assert.Equal(53.996, Units.Instance.getVelo(100.0), 3);
                Assert.Equal(3280.84, Units.Instance.getAlti(1000.0), 2);
                Units.Instance.setUnitsGUI(new Label(), new Label(), vario, velo);
                Assert.Equal(new[] { 20f, 120f, -10f, 10f }, new[] { velo.MinValue, velo.MaxValue, vario.MinValue, vario.MaxValue });
                velo.Range_Idx = 1;
                Assert.True(velo.RangeEnabled);
                Assert.Equal(new[] { 42f, 95f }, new[] { velo.RangeStartValue, velo.RangeEndValue });
                Assert.Equal(20f, velo.ScaleLinesMajorStepValue);

                // Unit set 2 with speed type 1 gives a 0–70 speed scale with no band. Glide ratios
                // above 70 or below zero are shown as "+++". toggleUnitSet wraps from set 2 back
                // to set 0, where altitude is metres again.
                Units.Instance.UnitIndex = 2;
                Units.Instance.setVeloType(1);
                Units.Instance.setUnitsGUI(new Label(), new Label(), vario, velo);
                Assert.Equal(new[] { 0f, 70f }, new[] { velo.MinValue, velo.MaxValue });
                Assert.False(velo.RangeEnabled);
                Assert.Equal("+++", Units.Instance.getLDAsString(71));
                Assert.Equal("+++", Units.Instance.getLDAsString(-3));
                Units.Instance.toggleUnitSet();
                Assert.Equal(0, Units.Instance.UnitIndex);
                Assert.Equal(1000.0, Units.Instance.getAlti(1000.0), 2);
            }
            finally
            {
                // Units is a singleton shared by every test, so it goes back to set 0 and speed
                // type 0 even when an assertion fails.
                Units.Instance.UnitIndex = 0;
                Units.Instance.setVeloType(0);
            }
        }

        [Fact]
        public void DiagramCurvesTakeUnitsPressureAndBoundedGlideRatios()
        {
            using (var form = Replay.StartWithFlight())
            {
                // The diagram's time axis is shifted by the UTC offset of 2 h.
                form.numericUTC.Value = 2;
                using (var diag = new DiagForm(form))
                {
                    // Ui.Call invokes getCurveValues with args as the argument array; the first
                    // two slots come back holding the x and y values of the named curve.
                    var args = new object[] { null, null, "Altitude (Pressure)" };
                    Ui.Call(diag, "getCurveValues", args);
                    double[] x = (double[])args[0], y = (double[])args[1];
                    FixInfo first = (FixInfo)form.igc.coordinates[0];
                    // Pressure altitude is plotted as recorded.
                    Assert.Equal(first.pressAlt, y[0]);
                    Assert.Equal((double)new ZedGraph.XDate(first.date.AddHours(2)), x[0], 6);
                    args = new object[] { null, null, "L/D" };
                    Ui.Call(diag, "getCurveValues", args);
                    var ld = (double[])args[1];
                    var coords = form.igc.coordinates.Cast<FixInfo>().ToList();
                    // L/D values below 0 or above 70 are plotted as 0. The flight contains at
                    // least one such value, so the rule is actually exercised.
                    for (int i = 0; i < ld.Length; i++)
                        Assert.Equal(coords[i].ldav < 0 || coords[i].ldav > 70 ? 0 : coords[i].ldav, ld[i]);
                    Assert.Contains(coords, f => f.ldav > 70 || f.ldav < 0);
                }
            }
        }
    }
}
