using System;

namespace SDR
{
    /// <summary>
    /// 1024-point radix-2 FFT done in place on real[] and imag[]. Bin k is k * 15.625 Hz below
    /// bin 512 and (k - 1024) * 15.625 Hz from bin 512 on. The inverse divides by 1024, so a
    /// forward then an inverse transform gives the block back.
    /// </summary>
    class FFT
    {
        /// <summary>
        /// Only half a turn is stored: butterflies read index k * 1024 / size with k &lt; size / 2,
        /// which always stays below 512.
        /// </summary>
        double PI = Math.PI;
        double[] cos = new double[512];     //twiddle factors
        double[] sin = new double[512];
        int[] rev = new int[1024];          //bit reversed index

        public FFT()
        {
            for (int a = 0; a < 512; a++)
            {
                cos[a] = Math.Cos(2 * PI * a / 1024);
                sin[a] = Math.Sin(2 * PI * a / 1024);
            }
            for (int a = 0; a < 1024; a++)
            {
                // Bit b moves to bit 9 - b of a 10-bit index, e.g. rev[1] = 512 and rev[3] = 768.
                for (int b = 0; b < 10; b++)
                {
                    if ((a & (1 << b)) != 0) rev[a] |= 512 >> b;
                }
            }
        }

        public void Forward(double[] real, double[] imag)      //time to frequency
        {
            Transform(real, imag, -1);
        }
        public void Inverse(double[] real, double[] imag)      //frequency to time
        {
            Transform(real, imag, 1);
            for (int a = 0; a < 1024; a++)
            {
                real[a] /= 1024;
                imag[a] /= 1024;
            }
        }

        /// <summary>
        /// Both arrays need at least 1024 values; the result replaces the input.
        /// </summary>
        void Transform(double[] real, double[] imag, int sign)
        {
            double t, wr, wi, tr, ti;
            for (int a = 0; a < 1024; a++)      //bit reversed order
            {
                // Each pair is swapped once; swapping again at the higher index would undo it.
                if (a < rev[a])
                {
                    t = real[a]; real[a] = real[rev[a]]; real[rev[a]] = t;
                    t = imag[a]; imag[a] = imag[rev[a]]; imag[rev[a]] = t;
                }
            }
            for (int size = 2; size <= 1024; size *= 2)     //butterflies of each stage
            {
                for (int start = 0; start < 1024; start += size)
                {
                    for (int k = 0; k < size / 2; k++)
                    {
                        int p = start + k, q = p + size / 2;
                        wr = cos[k * 1024 / size];
                        // Forward passes -1 for the e^(-i) kernel. At size 8, k = 3 reads index
                        // 384, three eighths of a turn.
                        wi = sign * sin[k * 1024 / size];
                        tr = real[q] * wr - imag[q] * wi;
                        ti = real[q] * wi + imag[q] * wr;
                        // q takes the difference before p is overwritten with the sum, so these
                        // four lines keep their order.
                        real[q] = real[p] - tr;
                        imag[q] = imag[p] - ti;
                        real[p] += tr;
                        imag[p] += ti;
                    }
                }
            }
        }
    }
}
