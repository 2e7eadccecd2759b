/*
 * Fills two 1024-element arrays with a complex tone of amplitude level; phase is kept in a field,
 * so consecutive calls continue the waveform.
 */
namespace SDR
{
    class Osc
    {
        double phase = 0;
        double PI = System.Math.PI;

        public void CreateSignal(double[] real, double[] imag, double freq, double level)
        {
            for (int i = 0; i < 1024; i++)
            {
                real[i] = System.Math.Cos(phase) * level;
                imag[i] = System.Math.Sin(phase) * level;
                // The step is 2π·freq/16000 per sample, so freq 1000 advances π/8.
                phase += freq / 8000.0 * PI;
                if (phase > 2 * PI) phase -= 2 * PI;
            }
        }
    }
}
