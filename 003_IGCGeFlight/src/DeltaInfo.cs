/*
 * Holds per-step flight values as public fields with no behaviour: times, decimal latitude and
 * longitude, velocity, vario figures, current and past altitude and course, and banking.
 */
namespace IGCGeFlight
{
    internal class DeltaInfo
    {
        public double time;
        public double halftime;
        public decimal lat;
        public decimal lon;
        public double velo;
        public double vario1;
        public double vario2;
        public double vario1tec;
        public double vario2tec;
        public double alt;
        public double pastAlt;
        public double pastKurs;
        public double kurs;
        public double banking;

    }
}
