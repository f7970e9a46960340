/*
 * Tests the IGC log reader and the IPL document classes against a sample log and against small
 * logs that IgcWriter saves into a fresh temporary folder. Reading tests go through Read, which
 * sets the minimum spacing between kept fixes, reads the file and requires success. They then pick
 * fixes out of coordinates by hour and minute with At. Both IPL tests share one document built by
 * Sample. One test writes it to XML text and parses it back; the other turns it into XHTML and
 * checks rows, links and images by XPath.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using UtilLib;
using Xunit;

namespace Tests
{
    public class IgcReadingTests
    {
        /// <summary>
        /// The spacing is set before the file is read. A result other than 1 fails the test here at
        /// once, and UnreadableLogGivesZero shows that readIGCFile returns 0 for a log it cannot
        /// read.
        /// </summary>
        static IGCReader Read(string file, double minFixDiff = 1.0)
        {
            var igc = new IGCReader();
            igc.setMinFixDiff(minFixDiff);
            Assert.Equal(1, igc.readIGCFile(file));
            return igc;
        }

        /// <summary>
        /// First matches only hour and minute, so it returns the earliest kept fix in that minute
        /// and throws if every fix of that minute was dropped or cut.
        /// </summary>
        static FixInfo At(IGCReader igc, int h, int m)
        {
            return igc.coordinates.Cast<FixInfo>().First(f => f.date.Hour == h && f.date.Minute == m);
        }

        [Fact]
        public void HeaderIsReadAndGroundRunsAreCut()
        {
            var igc = Read(Ui.Data("flight.igc"));
            Assert.Equal(new DateTime(2026, 8, 14), igc.igcDate);
            Assert.Equal(new[] { "Jane Doe", "LS4", "D-1234" }, new[] { igc.strPilot, igc.strGlider, igc.strGliderID });
            Assert.False(igc.isFLARM);
            // 15 ground fixes before the launch at 10:01, 15 after the landing at 10:23
            var first = (FixInfo)igc.coordinates[0];
            // The window from 10:00:40 to 10:01:00 lets the cut leave a few ground fixes before
            // launch, and startDate may lie anywhere from the first kept fix up to the launch.
            Assert.InRange(first.date, new DateTime(2026, 8, 14, 10, 0, 40), new DateTime(2026, 8, 14, 10, 1, 0));
            Assert.InRange(igc.startDate, first.date, new DateTime(2026, 8, 14, 10, 1, 0));
            Assert.InRange(igc.endDate, new DateTime(2026, 8, 14, 10, 22, 30), new DateTime(2026, 8, 14, 10, 23, 0));
            Assert.InRange(At(igc, 10, 12).velocity, 120, 140);
            Assert.InRange(igc.maxclimbrate, 1.5, 3.0);
        }

        [Fact]
        public void CirclingIsFoundWithItsDirection()
        {
            var igc = Read(Ui.Data("flight.igc"));
            // cycling is 1 or -1 for the two circling directions and 0 for straight flight, as at
            // 10:12 and 10:03. percentRightCircle is a decimal share between 0 and 1.
            Assert.Equal(1, At(igc, 10, 7).cycling);
            Assert.Equal(-1, At(igc, 10, 16).cycling);
            Assert.Equal(0, At(igc, 10, 12).cycling);
            Assert.Equal(0, At(igc, 10, 3).cycling);
            Assert.InRange(igc.percentRightCircle, 0.45m, 0.65m);
        }

        [Fact]
        public void EngineRunsAreListedAboveTheThreshold()
        {
            var igc = Read(Ui.Data("flight.igc"));
            // At 500 the result is a heading line plus one line per run, so two lines means one
            // run. At 950 no run qualifies and the whole string is empty, with no heading left
            // over.
            string runs = igc.getEngineRuntimes(500);
            Assert.StartsWith("Engine Runtimes:", runs);
            Assert.Equal(2, runs.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Equal("", igc.getEngineRuntimes(950));
        }

        [Fact]
        public void FixesAfterMidnightGetTheNextDay()
        {
            // The log starts at 23:50, so its later fixes cross midnight. The FLARM type header
            // line is what sets isFLARM.
            string file = new IgcWriter(new DateTime(2026, 6, 20, 23, 50, 0), "HFFTYFRTYPE:FLARM Collision logger")
                .Leg(20, 4, 0, 0).Leg(250, 4, 100, -0.5).Leg(20, 4, 0, 0).Save(Ui.TempDir());
            var igc = Read(file);
            Assert.True(igc.isDateChanged);
            Assert.True(igc.isFLARM);
            Assert.Equal(new DateTime(2026, 6, 21), igc.endDate.Date);
            // Comparing the dates with a sorted copy shows that fixes after midnight moved to the
            // next day instead of sorting before the evening ones.
            Assert.True(igc.coordinates.Cast<FixInfo>().Select(f => f.date).SequenceEqual(igc.coordinates.Cast<FixInfo>().Select(f => f.date).OrderBy(d => d)));
        }

        [Fact]
        public void ShortIntervalsAndBadFxaFixesAreDropped()
        {
            string file = new IgcWriter(new DateTime(2026, 6, 20, 12, 0, 0), "I013638FXA")
                .Leg(10, 2, 0, 0, "010").Leg(100, 2, 100, 0, "010").Leg(20, 2, 100, 0, "999").Leg(100, 2, 100, 0, "010").Leg(10, 2, 0, 0, "010")
                .Save(Ui.TempDir());
            // With a spacing of 4.0, no two kept fixes may be less than 4 s apart, which the
            // pairwise differences below check.
            var igc = Read(file, 4.0);
            Assert.Equal(20, igc.fxacount);
            var dates = igc.coordinates.Cast<FixInfo>().Select(f => f.date).ToList();
            Assert.All(dates.Zip(dates.Skip(1), (a, b) => (b - a).TotalSeconds), d => Assert.True(d >= 4));
        }

        [Fact]
        public void LabelledDateIsReadAndClimbCountsInTheSpeed()
        {
            // If ground speed and climb both count, 50 km/h and 72 km/h give sqrt(50² + 72²) ≈
            // 87.7 km/h, which the 82 to 93 range below brackets.
            string file = new IgcWriter(new DateTime(2026, 6, 20, 12, 0, 0)).Leg(10, 4, 50, 0).Leg(20, 4, 50, 20).Leg(10, 4, 50, 0).Save(Ui.TempDir());
            var lines = System.IO.File.ReadAllLines(file);
            // Replacing the first line with the labelled HFDTEDATE form means the date must be
            // read from that form.
            lines[0] = "HFDTEDATE:200626,01";
            System.IO.File.WriteAllLines(file, lines);
            var igc = Read(file);
            Assert.Equal(new DateTime(2026, 6, 20), igc.igcDate);
            // getDescription prints the date as day.month.year after the label Datum.
            Assert.Contains("Datum: 20.06.2026", igc.getDescription());
            // 50 km/h over the ground while climbing 20 m/s (72 km/h)
            Assert.InRange(At(igc, 12, 1).velocity, 82, 93);
        }

        [Fact]
        public void UnreadableLogGivesZero()
        {
            // Dropping the first line, the one the previous test replaces with a date header,
            // makes readIGCFile return 0 rather than throw.
            string file = new IgcWriter(DateTime.Today).Leg(5, 4, 100, 0).Save(Ui.TempDir());
            System.IO.File.WriteAllLines(file, System.IO.File.ReadAllLines(file).Skip(1));
            Assert.Equal(0, new IGCReader().readIGCFile(file));
        }
    }

    public class IplTests
    {
        /// <summary>
        /// The title has a non-ASCII letter and the comment has a line break. Of the three notes,
        /// the middle one is a photo with an empty end time and a dotted file name. The HTML test
        /// relies on each of these.
        /// </summary>
        static IPLDocument Sample()
        {
            var ipl = new IPLDocument("flight");
            ipl.addHeader(new[] { "Alps", "Thermal" }, new[] { "Bern" }, "Über den Alpen", "Long\ncomment", "Jane Doe", "14.08.2026");
            ipl.addAnnotation("10:01", "10:06", "Start", "EVENT1", "Text", null, null);
            ipl.addAnnotation("10:07", "", "Climb", "EVENT2", "Photo", "a.b.jpg", "/pics/a.b.jpg");
            ipl.addAnnotation("10:20", "10:25", "Final", "EVENT3", "Text", null, null);
            ipl.addRessource("IGC", "flight.igc", "/logs/flight.igc");
            return ipl;
        }

        [Fact]
        public void IplRoundTripKeepsHeaderNotesAndIgc()
        {
            // The document goes to XML text and is parsed again, so every getter below reads only
            // what survived serialisation.
            var ipl = new IPLDocument(XMLHelper.toDocument(XMLHelper.toXmlString(Sample().getDocument())));
            Assert.Equal("flight", ipl.getDocName());
            // Categories come back joined by semicolons. A header of empty strings gives empty
            // strings, not a lone separator.
            Assert.Equal("Alps;Thermal", ipl.getCats());
            Assert.Equal("Bern", ipl.getLocs());
            Assert.Equal(new[] { "Über den Alpen", "Long\ncomment", "Jane Doe", "14.08.2026" },
                         new[] { ipl.getTitle(), ipl.getFullComment(), ipl.getAuthor(), ipl.getDate() });
            var notes = ipl.getIPLAnnotations().Cast<IPLInfo>().ToList();
            Assert.Equal(new[] { "Start", "Climb", "Final" }, notes.Select(n => n.comment));
            Assert.Equal(new[] { "Photo", "a.b.jpg", "/pics/a.b.jpg", "" }, new[] { notes[1].type, notes[1].uri, notes[1].sourcePath, notes[1].timeEnd });
            Assert.Equal("flight.igc", ipl.getIgcAttribute("Url"));
            Assert.Equal("/logs/flight.igc", ipl.getIgcAttribute("Source"));
            var empty = new IPLDocument("e");
            empty.addHeader(new[] { "" }, new[] { "" }, "", "", "", "");
            Assert.Equal(new[] { "", "" }, new[] { empty.getCats(), empty.getLocs() });
            // the first layer is searched before the subtrees
            Assert.Equal("top", XMLHelper.getFirstNodeText(XMLHelper.toDocument("<r><a><x>deep</x></a><x>top</x></r>").DocumentElement, "x"));
            // every element stays in the IPL namespace
            Assert.All(ipl.getDocument().SelectNodes("//*").Cast<XmlNode>(), n => Assert.Equal("http://flights.example/ipl/1.0", n.NamespaceURI));
        }

        [Fact]
        public void HtmlHasAlternatingRowsReplayLinksAndPhotoRows()
        {
            // Passing false leaves out the validator link, which the last assertion shows appears
            // with true.
            var html = new IPLTransformer(Sample()).transformToHtml(false);
            var ns = new XmlNamespaceManager(html.NameTable);
            ns.AddNamespace("h", "http://www.w3.org/1999/xhtml");
            var rows = html.SelectNodes("//h:tbody/h:tr", ns).Cast<XmlElement>().Select(r => r.GetAttribute("class")).ToArray();
            // Notes alternate uneven and even after the header row. The photo note gets an extra
            // PHOTOS row that the alternation skips, so the third note is uneven again.
            Assert.Equal(new[] { "annoheader", "uneven", "even", "PHOTOS", "uneven" }, rows);
            var links = html.SelectNodes("//h:a[@name]", ns).Cast<XmlElement>().ToList();
            Assert.Equal(new[] { "IGCREPLAY.html?EVENT1", "IGCREPLAY.html?EVENT2", "IGCREPLAY.html?EVENT3" }, links.Select(a => a.GetAttribute("href")));
            // With an empty end time the link text still keeps the dash after the start time.
            Assert.Equal("10:07 - ", links[1].InnerText);
            var imgs = html.SelectNodes("//h:img", ns).Cast<XmlElement>().ToList();
            // The first image opens the replay page at the photo's event with a Photo suffix. The
            // third uses the file name with _high inserted before the last extension, so the dot
            // inside a.b stays.
            Assert.Equal("javascript:location.href='IGCREPLAY.html?EVENT2?Photo';", imgs[0].GetAttribute("onclick"));
            Assert.Equal("a.b_high.jpg", imgs[2].GetAttribute("src"));
            Assert.Equal(24, html.SelectNodes("//h:option", ns).Count);
            Assert.Equal("initUtc(2)", html.SelectSingleNode("//h:body", ns).Attributes["onload"].Value);
            // The umlaut arrives as entity text, so InnerText shows the entity spelled out rather
            // than the letter.
            Assert.Equal("&Uuml;ber den Alpen", html.SelectSingleNode("//h:title", ns).InnerText);
            // The comment's line break appears as literal <br/> text in the header div.
            Assert.Contains("Long<br/>comment", html.SelectSingleNode("//h:div[@class='annoheader']", ns).InnerText);
            Assert.Null(html.SelectSingleNode("//h:a[contains(@href,'validator')]", ns));
            Assert.NotNull(new IPLTransformer(Sample()).transformToHtml(true).SelectSingleNode("//h:a[contains(@href,'validator')]", ns));
        }
    }
}
