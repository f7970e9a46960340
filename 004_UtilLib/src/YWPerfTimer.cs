/*
 * Provides one shared stopwatch for timing code. init restarts it, measure returns the seconds
 * since the previous measure and starts a new lap, and duration reads the current lap without
 * ending it. total gives the seconds since init, counted in whole milliseconds.
 */
using System.Diagnostics;

namespace UtilLib
{
	public sealed class YWPerfTimer
	{
		private static readonly YWPerfTimer instance = new YWPerfTimer();
  		private double frequency = Stopwatch.Frequency;
  		private long lastMeasure = 0;		
  		private Stopwatch mywatch = new Stopwatch();
  		
  		/**
		 * private constructor
		 */
		private YWPerfTimer()
		{

		}
		
		/// <summary>
		/// singleton instance
		/// </summary>
		/// <value></value>
		public static YWPerfTimer Instance
		{
			get
			{
				return instance;
			}
		}
		
		public void init(){
		    mywatch.Reset();
		    mywatch.Start();
		    lastMeasure= mywatch.ElapsedMilliseconds;  		
		}
		public void stop(){
			if(mywatch.IsRunning){
				mywatch.Stop();
			}
		}
		/// <summary>
		/// measures the elapsed time in seconds and saves it internally
		/// </summary>
		/// <returns></returns>
		public double measure(){
			long ticks = mywatch.ElapsedTicks;
			// Dividing ticks by Stopwatch.Frequency gives seconds. With a frequency of 10,000,000,
			// a difference of 5,000,000 ticks yields 0.5.
			double ret = (ticks-lastMeasure)/frequency;
			lastMeasure=ticks;
			return ret ;
		}		
		public double duration(){
			long ticks = mywatch.ElapsedTicks;
			return (ticks-lastMeasure) /frequency ;
		}
		public double total(){
			long ticks = mywatch.ElapsedMilliseconds;
			return ticks/1000.0 ;
		}
		
		public long swFrequency(){
			return Stopwatch.Frequency;			
		}
		
		public bool isHighPerf(){
			return Stopwatch.IsHighResolution;
		}
	}
}
