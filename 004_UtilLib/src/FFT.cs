/*********************************************************************************
*  Fast Fourier Transformation of a double array
*********************************************************************************/

using System;

namespace UtilLib
{
  /// <summary> Fast Fourier Transformation 
  /// </summary>
  public class FFT
  {
    ///omega table for intialize transform
    private double[] wtabf;   
    /// <summary>
    /// wtabi holds the conjugate twiddles (negated sine) used for the inverse transform.
    /// </summary>
    private double[] wtabi;   
    ///total size of array
    private int size;     

    /// <summary> 
    /// constructor
    /// </summary>
    public FFT()
    {
    }
  /// <summary> 
  /// initialize size of transform
  /// </summary>
  /// <param name="size"> total size of fft (2*elements) </param>
  /// <returns> <code>true</code>  if successful, else  <code>false</code> </returns>
    public bool setSize(int size)
    {
      // is size to power of two; 1 and 2 are too small for the fixed first two stages
      if ((size & (size-1)) != 0 || size == 1 || size == 2)
      {
			System.Console.Out.WriteLine("size must be power of two!");
			return false;
      }
      // A size of 0 also passes the power-of-two test. transform then returns without changing
      // anything.
      this.size = size;
      calcOmegaTable();
      return true;
    }

    // calculate table of omegas
    private void calcOmegaTable()
    {
      wtabf = new double[size];
      wtabi = new double[size];
      for (int i=0; i < size; i+=2)
      {
				// The angle is pi*i/size for even i, so the table covers half a circle (0 to pi)
				// in size/2 steps. Each entry is a cos/sin pair.
				double phi = Math.PI*i/size;
				wtabf[i]   = Math.Cos(phi);
				wtabf[i+1] = Math.Sin(phi);
				wtabi[i]   = wtabf[i];
				wtabi[i+1] = -wtabf[i+1];
      }
    }

    /// <summary>  Cooley-Tukey algorithm puts data in decreasing order
    /// </summary>
    /// <param name="data"> array of values with alternatively follow real and imaginary values </param>
    /// <param name="inv">  determines forward transform (false) or inverse transform (true) </param>
    public void transform(double[] data, bool inv)
    {
      // Assigning null to the parameter does not affect the caller's array, so data is left
      // unchanged.
      if (size == 0) 
      {
				data = null;
				return;
      }
      // data order computation

      int j = 0;
      // data must hold at least 2*size doubles, that is, size complex values as interleaved re/im
      // pairs.
      int n = size*2;

      for (int i=0; i < n; i += 2)
      {
				// Bit-reversal permutation. Each pair is swapped only once, when i > j, because a
				// second swap would undo it.
				if (i > j)
				{
					double h = data[i]; data[i] = data[j]; data[j] = h;
					h = data[i+1]; data[i+1] = data[j+1]; data[j+1] = h;
				}
				int m = size;
				// This adds 1 to j in bit-reversed order, carrying from the top bit m = size
				// downward.
				while ((m & j) != 0) { j &= ~m; m >>= 1; }
				j = j | m;
      }
      int mmax = size << 1;
      double[] wtab = inv ? wtabi : wtabf;
    
    // The first stage is radix-2 butterflies with no twiddle. n must be a multiple of 4, and the
    // != test would run past the end otherwise.
    for (int i=0; i != n; i+=4)
    {
      double wr0 = data[i];       double wi0 = data[i+1];
      double wr1 = data[i+2];     double wi1 = data[i+3];
      data[i]   = wr0 + wr1;    data[i+1] = wi0 + wi1;
      data[i+2] = wr0 - wr1;    data[i+3] = wi0 - wi1; 
    }
    
    mmax >>= 1;

    double h1r, h1i;
    int dirn = (inv) ? -1 : 1;
    
    // The second stage multiplies by ±i, with the sign set by dirn, instead of using a table
    // lookup. This needs n to be a multiple of 8, so size must be at least 4.
    for (int i=0; i != n; i+=8)
    {
      double wr0 = data[i];       double wi0 = data[i+1];
      double wr1 = data[i+4];     double wi1 = data[i+5];
      data[i]   = wr0 + wr1;    data[i+1] = wi0 + wi1;
      data[i+4] = wr0 - wr1;    data[i+5] = wi0 - wi1; 
      wr0 = data[i+2];          wi0 = data[i+3];
      wr1 = data[i+6]*dirn;     wi1 = data[i+7]*dirn;
      data[i+2] = wr0 - wi1;    data[i+3] = wi0 + wr1;
      data[i+6] = wr0 + wi1;    data[i+7] = wi0 - wr1;
      
    }

    mmax >>= 1;

    // The remaining stages double the butterfly span j1. The twiddle stride mmax halves at each
    // stage, so jj always stays inside wtab.
    for (int j1=16; j1 <= n; j1 <<= 1)
    {
      j=j1 >> 1;
      mmax >>= 1;

      for (int ii=0; ii < n; ii+=j1)
      for (int jj = 0, i = ii; i != ii+j; i += 2, jj += mmax)
      {
	double wjr = wtab[jj];
	double wji = wtab[jj+1];
	double h0r = data[i];   double h0i = data[i+1];
	int k = i+j;
	double hr = data[k];   double hi = data[k+1];
	// Complex product h * w for the butterfly. No 1/N scaling is applied, so the caller must scale
	// after an inverse transform.
	h1r = hr * wjr - hi * wji; h1i = hr * wji + hi * wjr; 

        data[i] = h0r + h1r;    data[i+1] = h0i + h1i;
        data[k] = h0r - h1r;    data[k+1] = h0i - h1i;   
      }
    }
  }
}

/*---------------------------------------------------------------------------*/ 
} // Ende
