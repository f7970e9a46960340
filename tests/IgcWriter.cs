using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes small IGC logs for the tests: a header and straight legs of B records.
    /// </summary>
    class IgcWriter
    {
        readonly StringBuilder log = new StringBuilder();
        DateTime time;
        double lat = 47.5, lon = 8.5, alt = 500;

        public IgcWriter(DateTime start, params string[] header)
        {
            time = start;
            log.AppendLine("HFDTE" + start.ToString("ddMMyy"));
            foreach (string h in header) log.AppendLine(h);
        }

        /// <summary>Fixes every step seconds, flying north at kmh and climbing vz m/s; extra is appended to each record.</summary>
        public IgcWriter Leg(int fixes, int step, double kmh, double vz, string extra = "")
        {
            for (int i = 0; i < fixes; i++)
            {
                log.AppendFormat("B{0:HHmmss}{1}N{2}EA{3:00000}{4:00000}{5}\r\n", time, Deg(lat, 2), Deg(lon, 3), (int)alt - 20, (int)alt, extra);
                time = time.AddSeconds(step);
                lat += kmh / 3.6 * step / 111195.0;
                alt += vz * step;
            }
            return this;
        }

        static string Deg(double v, int width)
        {
            int d = (int)v;
            return d.ToString(new string('0', width)) + ((int)Math.Round((v - d) * 60000)).ToString("00000");
        }

        public string Save(string dir, string name = "test.igc")
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, log.ToString());
            return file;
        }
    }
}
