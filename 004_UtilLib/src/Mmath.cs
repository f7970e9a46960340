using System;

namespace UtilLib
{
	public class Mmath
	{
		/// <summary>
		/// Konversion Grad -> x Grad xx Minuten
		/// 1'00 = 60 = 1.00
		/// -> 52.11 = 52.1 
		/// </summary>
		/// <param name="grad"></param>
		/// <returns></returns>
		public static decimal toMinutes(decimal grad) {
			// Moves the fraction into minutes scaled by 1/100, so 52.5 becomes 52 + 0.5*0.6 =
			// 52.30. Truncate goes toward zero, so -7.5 gives -7.30 and the sign stays on both
			// parts.
			decimal bg = Math.Truncate(grad);
			decimal rest = (grad-bg)*6/10;
			return bg+rest;
		}
		/// <summary>
		/// solves
		/// 
		/// f(x)=f(0) x^2 + px + q
		/// 
		/// x^2 +px = -q  |-q
		/// 
		/// (x+p/2)^2 = ( p/2)^2 - q
		/// 
		/// x+p/2=+-sqrt( ( p/2)^2 - q )
		/// 
		/// x1,2 = -p/2 +-sqrt( p/2)^2 - q )
		/// </summary>
		/// <param name="p">factor of x</param>
		/// <param name="q">offset f(0)</param>
		/// <param name="rootSmall">result x1</param>
		/// <param name="rootBig">result x2</param>
		/// <returns>false, if no solution is possible or one of the results are NaN</returns>
		public static bool pqFormel(double p, double q, out double rootSmall, out double rootBig) {
			
			// Example: p=-3, q=2 gives hp=-1.5, radicant=0.25, sq=0.5, roots 1 and 2.
			double hp = p/2.0;
			double radicant = Math.Pow(hp,2)-q;
			rootBig=0;
			rootSmall=0;
			// A negative radicant has no real root, and both outputs stay 0. A zero radicant gives
			// two equal roots.
			if (radicant < 0)
				return false;
			
			double sq = Math.Sqrt(radicant);
			// sq is never negative, so rootSmall is never greater than rootBig.
			rootSmall = -hp -sq;
			rootBig = -hp +sq;
			
			return true;
		}
		/// <summary>
		/// fast fourier transform
		/// </summary>
		/// <param name="maxTerms">max number of terms (not complex terms)</param>
		/// <param name="isinvers">false if the data are time terms</param>
		/// <param name="data">values to analyze</param>
		/// <param name="magcoef">magnitude of the coefficients</param>
		/// <param name="phasecoef">phase angle of the coefficients</param>
		public static void FastFourierT(int maxTerms, bool isinvers, double[] data, out double[] magcoef, out double[] phasecoef){
			int Size = data.Length;
 			int i2 = Size/2;

 			FFT fft = new FFT();
			// Both outputs are null when the size is not a power of two or is smaller than
			// maxTerms, so callers must check for null.
			if(!fft.setSize(Size) || Size<maxTerms){//not a power of 2
 				magcoef=null;
 				phasecoef=null;
				Console.Out.WriteLine("Size keine 2-er Potenz oder kleiner MaxTerm. Size: "+Size+" MaxTerm: "+maxTerms);
				return;
		    }

		  double[] x = new double[2*Size];
		  magcoef = new double[maxTerms]; 
		  phasecoef = new double[maxTerms];

 	      /* load data */
 		  for (int i=0; i<Size; i++) {
   			// Swaps the two halves of the input, so with Size 8 slot 0 gets data[4]. This shift
   			// flips the sign of every odd coefficient, and the sign changes below undo that.
   			int j = (i < i2) ? i2 + i : i - i2;
   			x[2*i] = data[j];
   			x[2*i+1] = 0.0;
 		  }
		  
 		  fft.transform(x, isinvers);

 		  /* compute scale factor */
 		  double cutoff = 0.00001;
 		  // The factor 2/Size turns coefficients into amplitudes. Term 0 is halved below so it
 		  // gives the mean.
 		  double scalefactor = (2.0/Size);

 	  /* compute magnitude and phase */
 	  for (int i=0; i != maxTerms; ++i) {
   		double real = x[i*2]*scalefactor;
   		double imag = -x[i*2+1]*scalefactor;
	   	if ((i&1)==1){
	   		real = -real;
	   	}else{
	   		imag = -imag;
	   	}
  		
	   	// Values within 0.00001 of zero are set to 0 so that noise does not produce an arbitrary
	   	// phase.
	   	if (real < cutoff && real > -cutoff) 
	   		real = 0;
  		if(imag < cutoff && imag > -cutoff) 
  			imag = 0;
  		
  		if(i == 0) {
   			magcoef[0] = real/2;
   			phasecoef[0] = 0;
  		} else {
   			magcoef[i] = Math.Sqrt(real*real + imag*imag);
   			phasecoef[i] = Math.Atan2(-imag, real);
  		}
 	  }
      }
	}
}
