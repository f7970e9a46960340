/*
 * Scans the fixes from start to end with a sliding time window and marks a fix when the summed
 * absolute heading change in the window exceeds 360, meaning at least one full turn. Consecutive
 * marked fixes are grouped into segments stored in windsegments. test runs the scan and then
 * writes each segment's heading, velocity and time to a text file.
 */
using System;
using System.Collections;
using System.IO;
using UtilLib;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for WindCalculator.
	/// </summary>
	public class WindCalculator
	{
		public WindCalculator(ArrayList coordinates, int start, int end)
		{
			this.coordinates = coordinates;

			this.start = start;
			this.end = end;

			windsegments = new ArrayList();
		}

		public void test()
		{
			searchWindSegments();
			print();
		}


		public void searchWindSegments()
		{
			//Suchbereich(in Sek)
			int newtime=50;

			// Half of the 50 s search span: 25 s, which is 250,000,000 ticks.
			long timedelta=TimeSpan.TicksPerSecond*newtime/2;

            // jStart is the oldest fix still counted in kurs_delta, and jEnd the newest fix added
            // so far.
            int jStart = this.start + 1; //haltepunkt i
            int jEnd = this.start; //haltepunkt j

			double kurs_delta = 0; //kursaenderung bilanz

			bool haveWind=false; //ob gerade eine drehung stattfindet
			ArrayList currentSegment = null; //aktueller Segment in dem gedreht wird

			for(int i = this.start ; i < this.end ; i++)
			{
				FixInfo current = (FixInfo)coordinates[i];				
				long currentTicks = current.date.Ticks;

				//erweitere nach hinten
				for(int j = jEnd+1 ; j <= this.end ; j++)
				{
					FixInfo compare = (FixInfo)coordinates[j];
					long compareTicks = compare.date.Ticks;

					long delta = compareTicks - currentTicks;

					// Reaching end sets jEnd past it, so later passes skip this loop; the deltak
					// of the last fix is never added.
					if(j==this.end)
					{
						jEnd = this.end+1;
						break;
					}
					else if(delta <= timedelta)
					{
						kurs_delta +=Math.Abs(compare.deltak);
					}
					else
					{
						jEnd = j-1;
						break;
					}
				}
				
				//verkleinere vorne
				for(int j = jStart ; j < i ; j++)
				{
					FixInfo compare = (FixInfo)coordinates[j];
					long compareTicks = compare.date.Ticks;

					long delta=currentTicks-compareTicks;
					// Fixes 25 s or more older than the current one leave the window and their
					// heading change is subtracted.
					if(delta >= timedelta)
					{
						kurs_delta -= Math.Abs(compare.deltak);
					}
					else
					{
						jStart = j;
						break;
					}
				}
								
				// windmeasure is only ever set to true here, so a fix already marked stays marked.
				if(kurs_delta > 360)
				{
					current.windmeasure= true;
				}
				
				//reset
				if(haveWind != current.windmeasure)
				{
					haveWind = current.windmeasure;

					if(haveWind)
					{
						currentSegment = new ArrayList();
					}
					else
					{
						this.windsegments.Add(currentSegment);
					}
				}

				if(haveWind)
				{
					currentSegment.Add(current);
				}

			}
			// A range that ends while circling keeps its open segment.
			if(haveWind) this.windsegments.Add(currentSegment);

		}

		/// <summary>
		/// Test auf File
		/// </summary>
		private void print()
		{
			try
			{
				using(TextWriter sw = new StreamWriter("D:\\_benutzer\\user\\winds.txt"))
				{
					foreach(ArrayList segment in this.windsegments)
					{
						sw.WriteLine("NEW SEGEMENT");
						foreach(FixInfo current in segment)
						{
							sw.WriteLine(current.kurs+";"+current.velocity+";"+current.date.ToLongTimeString());
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.Out.WriteLine("HÄÄÄÄH"+ex.Message);
			}
		}

		/// <summary>
		/// Each element is an ArrayList of FixInfo forming one circling segment.
		/// </summary>
		ArrayList windsegments;
		ArrayList coordinates;
		int start;
		int end;
	}
}
