/*
 * Searches a track of fixes for the three fixes forming the largest-perimeter triangle that
 * FAIHelper.isFAI3EckInt accepts. The search runs coarse to fine on shared state: faimem holds the
 * best perimeter and its three corner indices, and each pass starts from it. A later pass
 * therefore only replaces the triangle with a longer one, and a quarter of the current perimeter
 * is the shortest leg tried. Passes on every ratio-th fix use distances cached in distM, and a
 * last pass on the full track looks only near the known corners.
 */
using System;
using System.Collections;

namespace IGCGeFlight
{
	public class PathOptimizer
	{
		ArrayList coordinates;
		ArrayList sampledCoordinates;
		/// <summary>
		/// Distances between sampled fixes, filled on demand. 0 marks an unset cell, so a true zero
		/// distance is recomputed each time.
		/// </summary>
		int[,] distM;
		/// <summary>
		/// Largest step between consecutive fixes, capped by computeMax. The search divides
		/// shortfalls by it to skip indices.
		/// </summary>
		int maxdistance;
		int totaldistance;
		int avgdelta;
		int ratio;
		int dimCoordinates;
		/// <summary>
		/// Largest distance cached so far by distanceIGC, kept separate from maxdistance.
		/// </summary>
		public int maxDistance;
		/// <summary>
		/// Best perimeter followed by its three corner indices, in whatever index units the current
		/// pass uses.
		/// </summary>
		int[] faimem = new int[4];
		bool fullOptimize = true;

		public static int DIMGUESS = 800;
		
		public PathOptimizer(ArrayList inCoordinates, bool full)
		{
			coordinates = inCoordinates;
			dimCoordinates = coordinates.Count;
			sampledCoordinates = new ArrayList();
			fullOptimize = full;
		}

		public ArrayList processFAI()
		{
			Console.Out.WriteLine("START FAI Optimizer");
			
			// Tracks over 300 fixes get a first pass on about 150 samples. For example, 1000 fixes
			// give ratio 6 and samples 0, 6, ... 996, which is 167 in all.
			if ( dimCoordinates > 300 )
			{
				
				this.buildDistanceMatrix(150);
				this.computeMax(sampledCoordinates.Count, true);
				this.searchFai3Eck(sampledCoordinates.Count);
				// The coarse indices are scaled back to positions in the full track, which the
				// later passes keep when they find no longer triangle.
				faimem[1] = faimem[1]*ratio;
				faimem[2] = faimem[2]*ratio;
				faimem[3] = faimem[3]*ratio;
				// The coarse sample is cleared because buildDistanceMatrix appends to
				// sampledCoordinates.
				this.sampledCoordinates = new ArrayList();

				Console.Out.WriteLine("First FAI 3Eck: " + faimem[0]+"  "+faimem[1]+"  "+faimem[2]+"  "+faimem[3]);
				
			}

			// if fullOptimize is switched off, return now
			if ( !fullOptimize )
				return null;
			
			// finde FAI3 in das sliced Koordinaten
			if ( dimCoordinates < DIMGUESS*2 )
			{
				
				buildDistanceMatrix(dimCoordinates);
				this.computeMax(dimCoordinates, true);
				this.searchFai3Eck(dimCoordinates);
			}
			else
			{
				buildDistanceMatrix(DIMGUESS);
				// The corners found so far are taken into sample units, as the scaling below expects.
				faimem[1] = faimem[1]/ratio;
				faimem[2] = faimem[2]/ratio;
				faimem[3] = faimem[3]/ratio;
				this.computeMax(sampledCoordinates.Count, true);
				this.searchFai3Eck(sampledCoordinates.Count);

				faimem[1] = faimem[1]*ratio;
				faimem[2] = faimem[2]*ratio;
				faimem[3] = faimem[3]*ratio;

				this.computeMax(dimCoordinates, false);
				// Looks 3·ratio fixes either side of each corner using direct distances. Ratio 5
				// gives 30 positions per corner, which is 27000 triples.
				this.searchFai3Eck2Detail(ratio*3);

				}
			
			Console.Out.WriteLine("FINALE  FAI 3Eck: " + faimem[0]+"  "+faimem[1]+"  "+faimem[2]+"  "+faimem[3]);

			return getTriangle(faimem[1], faimem[2], faimem[3]);
			
		}


		/// <summary>
		/// Each corner's varPath gets the leg to the next corner, with the third leg closing back
		/// to the first. If no triangle was found, all indices are 0 and fix 0 is returned three
		/// times with zero legs.
		/// </summary>
		public ArrayList getTriangle(int wp1, int wp2, int wp3)
		{
			
		ArrayList wps = new ArrayList();
			
		((UtilLib.FixInfo)coordinates[wp1]).varPath = distanceIGCDirect(wp1, wp2);
		((UtilLib.FixInfo)coordinates[wp2]).varPath = distanceIGCDirect(wp2, wp3);
		((UtilLib.FixInfo)coordinates[wp3]).varPath = distanceIGCDirect(wp3, wp1);
		wps.Add(coordinates[wp1]);
		wps.Add(coordinates[wp2]);
		wps.Add(coordinates[wp3]);

		return wps;
		}

		
		void searchFai3Eck(int max)
		{
			for (int l = 0; l < max-3; l++)
			{
				for (int k = l+1; k < max-1; k++)
				{
					int  distkl = distanceIGC(l,k);
  		    		// Legs shorter than a quarter of the best perimeter are skipped. Assuming one
  		    		// fix step changes a leg by at most maxdistance, a shortfall of 3000 with
  		    		// maxdistance 500 skips 6 more values of k.
  		    		int  min=faimem[0]/4;
					if (distkl < min)
					{
						k = k+((min-distkl)/maxdistance);
						continue;
					}
					
					for (int j = k+1; j < max; j++)
					{
						int distjk = distanceIGC(k,j);
						int distlj = distanceIGC(l,j);
			   			int mindis = faimem[0]/4;
						if (distjk < mindis)
						{
							j = j+((mindis-distjk)/maxdistance);
							continue;
						}
						if (distlj < mindis)
						{
							j = j+((mindis-distlj)/maxdistance);
							continue;
						}
						
						int realSum = distkl+distjk+distlj;
						if (realSum > faimem[0])
						{
							if (UtilLib.FAIHelper.isFAI3EckInt(distkl, distjk, distlj))
							{
								faimem[0] = realSum;
								faimem[1] = l;
								faimem[2] = k;
								faimem[3] = j;
							}
						}
						else
						{
							// Moving j changes two legs, hence the factor 2 in the skip.
							j = j+((faimem[0]-realSum)/(2*maxdistance));
						}
					}
				}
			}	

		}

		void searchFai3Eck2Detail(int searchIntervall)
		{
			for (int l = Math.Max(faimem[1]-searchIntervall, 0); l < Math.Min(faimem[1]+searchIntervall, dimCoordinates) ; l++) 
			{
				for (int k = Math.Max(faimem[2]-searchIntervall, 0); k < Math.Min(faimem[2]+searchIntervall, dimCoordinates); k++) 
				{
					int distkl = distanceIGCDirect(l,k);
					
					for (int j = Math.Max(faimem[3]-searchIntervall, 0); j < Math.Min(faimem[3]+searchIntervall, dimCoordinates); j++) 
					{
						int distjk = distanceIGCDirect(k,j);
						int distlj = distanceIGCDirect(l,j);

						int realSum = distkl+distjk+distlj;

						if (realSum > faimem[0])
						{
							if (UtilLib.FAIHelper.isFAI3EckInt(distkl, distjk, distlj))
							{
								faimem[0] = realSum;
								faimem[1] = l;
								faimem[2] = k;
								faimem[3] = j;
								Console.Out.WriteLine("FAI 3Eck gefunden: " + faimem[0]+"  "+faimem[1]+"  "+faimem[2]+"  "+faimem[3]);
							}
						}
						else
						{
							j = j+((faimem[0]-realSum)/(2*maxdistance));
						}
						
					}

				}
			}	
			
		}
		
		int buildDistanceMatrix(int dimg)
		{
			// The ratio uses integer division. Every fix whose index is a multiple of it is
			// appended, so the list must be emptied between passes, and each call makes a new,
			// empty cache.
			ratio = dimCoordinates / dimg;
			
			for( int i = 0; i<dimCoordinates; i++ )
			{
				if ( i/ratio == i*1.0/ratio )
					sampledCoordinates.Add(coordinates[i]);
			}
			int dimSampled = sampledCoordinates.Count;
			// matrix with distances
			distM = new int[dimSampled,dimSampled];
			return ratio;
		}
		
		void computeMax(int dim, bool useMatrix)
		{
			maxdistance = 0;
			totaldistance = 0;
			for (int k=0; k<dim-1;k++)
			{
				int tempdist = 0;
				if (useMatrix)
					tempdist = distanceIGC(k, (k+1));
				else
					tempdist = distanceIGCDirect(k, (k+1));
				
				if (tempdist > maxdistance)
				{
					maxdistance = tempdist;
					
				}
				totaldistance = totaldistance + tempdist;
			}
			avgdelta = totaldistance / dim;
			
			// A single large jump would make the skips too large, so the step is capped at three
			// times the average. With steps averaging 100, the cap is 300.
			if (maxdistance > 3*avgdelta)
			{
				maxdistance = 3*avgdelta;
				Console.Out.WriteLine("GPSAUSFALL");
			}
			// At least 1, so the skip steps can divide by it on a mostly stationary track.
			maxdistance = Math.Max(maxdistance, 1);
		}	
		
		int distanceIGC(int i, int j)
		{
			// Only [i,j] is filled, not [j,i]; callers pass the lower index first.
			if (distM[i,j] == 0)
			{
				distM[i,j] = UtilLib.FAIHelper.distanceF1( (double)((UtilLib.FixInfo) sampledCoordinates[i] ).lat,
				                                          (double)((UtilLib.FixInfo) sampledCoordinates[j]).lat,
				                                          (double)((UtilLib.FixInfo) sampledCoordinates[i]).lon,
				                                          (double)((UtilLib.FixInfo) sampledCoordinates[j]).lon);
				
				if ( distM[i,j] > maxDistance )
				{
					maxDistance = distM[i,j];
				}
			}
			return distM[i,j];
		}

		int distanceIGCDirect(int i, int j)
		{
			if (i.Equals(j))
				return 0;
			
			// Arguments go in the order lat1, lat2, lon1, lon2, and the result is truncated to an
			// int.
			int dist = (int)UtilLib.FAIHelper.distanceF1( (double)((UtilLib.FixInfo) coordinates[i]).lat,
			                                          (double)((UtilLib.FixInfo) coordinates[j]).lat,
			                                          (double)((UtilLib.FixInfo) coordinates[i]).lon,
			                                          (double)((UtilLib.FixInfo) coordinates[j]).lon);
			return dist;
		}
	}
}
