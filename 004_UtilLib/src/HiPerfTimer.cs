using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;

namespace UtilLib
{
	/// <summary>
	/// High Precision Stop Watch
	/// </summary>
	public class HiPerfTimer
	{
		#region Declarations ///////////////////////////////////
		/// <summary>
		/// Windows-only P/Invoke to the high-resolution performance counter.
		/// </summary>
		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceCounter(
			out long lpPerformanceCount);

		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceFrequency(
			out long lpFrequency);
		#endregion Declarations ////////////////////////////////

		#region Variables //////////////////////////////////////
		private long startTime;
		private long stopTime;
		private long freq;
		#endregion Variables ///////////////////////////////////

		#region Construction ///////////////////////////////////
		/// <summary>
		/// constructor
		/// </summary>
		public HiPerfTimer() 
		{
			startTime = 0;
			stopTime  = 0;
			// A false result means no high-resolution counter is available. The timer refuses to
			// be built rather than divide by a zero frequency later.
			if (QueryPerformanceFrequency(out freq) == false) 
			{
				// high-performance counter not supported
				throw new Win32Exception();
			}
		}
		#endregion Construction ////////////////////////////////

		#region Public API /////////////////////////////////////
		/// <summary>
		/// start timer
		/// </summary>
		public void Start() 
		{
			// let waiting threads do their work
			Thread.Sleep(0);

			// Sleep(0) comes before the read, so any yield happens outside the measured interval.
			QueryPerformanceCounter(out startTime);
		}

		/// <summary>
		/// stop timer
		/// </summary>
		public void Stop() 
		{
			QueryPerformanceCounter(out stopTime);
		}

		/// <summary>
		/// return duration of timer
		/// </summary>
		public double Duration 
		{
			get 
			{
				// Counter ticks divided by ticks per second gives seconds. Before Stop is called,
				// stopTime is 0 or a stale value, so the result is meaningless.
				return (double)(stopTime - startTime) / freq;
			}
		}
		#endregion
	}
}
