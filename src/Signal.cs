using System;

namespace SDR
{
    /// <summary>
    /// Processes blocks of 1024 complex samples, with lastphase, angle and gainavarage carrying
    /// state from one block to the next.
    /// </summary>
    class Signal
    {
        Random rnd = new Random();
        double[] abs = new double[1024];     //For AGC function
        double[] temp = new double[1024];    //For AGC function
        double gainavarage;
        double realtemp, imagtemp, lastphase, angle;
        double siglevel;

        double PI = Math.PI;
        double max = 0;   // For AGC function
        double gain = 1;  // For AGC function
        double maxgain = 1e6;     //gain upper limit
        double agctime = 64;    //smoothing time of gain

        public void SwapData(double[] real, double[] imag)      //swap real[] and imag[]
        {
            Array.Copy(real, temp, 1024);
            Array.Copy(imag, real, 1024);
            Array.Copy(temp, imag, 1024);
        }
        public void ClearSignal(double[] real, double[] imag)      //clear real[], imag[]
        {
            Array.Clear(real, 0, 1024);
            Array.Clear(imag, 0, 1024);
        }
        public void AddSignal(double[] real, double[] imag,
                                double[] localreal, double[] localimag)     //add
        {
            for (int a = 0; a < 1024; a++)
            {
                real[a] += localreal[a];       //add
                imag[a] += localimag[a];
            }
        }
        public void MultiplySignal(double[] real, double[] imag,
                                    double[] localreal, double[] localimag)     //multiple
        {
            for (int a = 0; a < 1024; a++)
            {
                // The temporaries are needed because real[a] is used in both parts. For example,
                // (1+2i)(3+4i) = -5+10i.
                realtemp = real[a] * localreal[a] - imag[a] * localimag[a];          // multiple
                imagtemp = real[a] * localimag[a] + imag[a] * localreal[a];
                real[a] = realtemp;
                imag[a] = imagtemp;
            }
        }

        /// <summary>
        /// Returns the peak magnitude, and a null result returns only the peak.
        /// </summary>
        public double GetAbs(double[] result, double[] real, double[] imag)    //get absolute data from complex data
        {
            max = 0;
            for (int a = 0; a < 1024; a++)
            {
                siglevel = Math.Sqrt(real[a] * real[a] + imag[a] * imag[a]);
                if (siglevel > max) max = siglevel;
                if (result != null) result[a] = siglevel;
            }
            return max;
        }

        public void GetPhase(double[] result, double[] real, double[] imag)      //get phase data from complex data
        {
            for (int a = 0; a < 1024; a++)
            {
                // imag is passed as y and real as x, so real 0 and imag 1 give pi/2. Negative
                // angles are moved into 0..2pi.
                result[a] = Math.Atan2(imag[a], real[a]);
                if (result[a] < 0) result[a] += 2 * PI;
            }
        }
        public void GetDivision(double[] result)      //For FM demodulation
                                                      //get phase difference data from phase(argument) data
        {
            double p;
            for (int a = 0; a < 1024; a++)
            {
                // The first sample of a block is compared with the last of the previous block. For
                // example, 0.1 then 6.2 wraps to -0.183 rad and scales to about -0.058.
                p = result[a] - lastphase;
                lastphase = result[a];
                if (p > PI) p -= 2 * PI;
                else if (p < -PI) p += 2 * PI;
                result[a] = p / PI;
            }
        }

        public void MulConst(double[] real, double[] imag, double gain)      //multiple constant
        {
            for (int a = 0; a < 1024; a++)
            {
                real[a] *= gain;
                imag[a] *= gain;
            }
        }
        public void AmMod(double[] real, double[] imag, double[] af)       //For AM modulation
        {
            for (int a = 0; a < 1024; a++)
            {
                // af in -1..1 maps to an envelope of 0..1, so an af of 0 leaves half amplitude.
                real[a] *= af[a] / 2 + 0.5;       //am modulation
                imag[a] *= af[a] / 2 + 0.5;
            }
        }
        public void FmMod(double[] real, double[] imag, double[] af)       //For FM modulation
        {
            double ang0, ang1, si, sq;
            for (int a = 0; a < 1024; a++)
            {
                // af is the phase step in radians per sample, and a single wrap keeps angle in
                // 0..2pi only for steps under 2pi.
                angle += af[a];
                if (angle > 2 * PI) angle -= 2 * PI;
                if (angle < 0) angle += 2 * PI;
                ang0 = Math.Cos(angle);
                ang1 = Math.Sin(angle);
                si = real[a] * ang0 - imag[a] * ang1;
                sq = real[a] * ang1 + imag[a] * ang0;
                real[a] = si;
                imag[a] = sq;
            }
        }
        public void ApplyAgc(double[] real, double[] imag, double level)      //For AGC function
        {
            // The target gain brings the peak to 0.1. A level of 0 keeps gain at 1 to avoid
            // dividing by zero, and maxgain caps gain for very quiet input.
            gain = 1;     //Calculate AGC gain
            if (level != 0)
            {
                gain = 0.1 / level;
                if (gain > maxgain) gain = maxgain;
            }
            // gainavarage holds agctime times the smoothed gain, and a lower target applies at
            // once so loud input is not over-amplified.
            if (gain < gainavarage / agctime) gainavarage = gain * agctime;  //Rapid increase or decrease when shift of level is large.
            else
            {
                // A rising gain moves 1/64 of the way per block. For example, gainavarage 320
                // (gain 5) and a target of 10 give 320 - 5 + 10 = 325, so gain is 5.08. Starting
                // from zero, the first block gets the target divided by 64.
                gainavarage = gainavarage - gainavarage / agctime + gain;   //Smooting process
                gain = gainavarage / agctime;
            }
            MulConst(real, imag, gain);       //Apply gain
        }
        public void CreateNoise(double[] real, double[] imag, double level)       //For AMnr noise
                                                                                  //Create random signal for nr noise
        {
            for (int i = 0; i < 1024; i++)
            {
                // Next(32767) gives 0..32766, so angle covers 0 up to just under 2pi while the
                // magnitude stays at level.
                angle = rnd.Next(32767) * 2 * PI / 32767;
                real[i] = Math.Cos(angle) * level;
                imag[i] = Math.Sin(angle) * level;
            }
        }
    }
}
