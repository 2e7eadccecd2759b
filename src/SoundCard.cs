/*
 * Declares entry points imported from SoundDll.dll for audio capture and playback, and converts
 * between interleaved 16-bit sample buffers and pairs of 1024-element double arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace SDR
{
    class SoundCard
    {
        [DllImport("SoundDll.dll")]
        public static extern void WaveFormatSetup(int speed);

        [DllImport("SoundDll.dll")]
        public static extern int SetupInBuffer();

        [DllImport("SoundDll.dll")]
        public static extern int SetupOutBuffer();

        [DllImport("SoundDll.dll")]
        public static extern void StartCapture();

        [DllImport("SoundDll.dll")]
        public static extern int CheckQueue();

        [DllImport("SoundDll.dll")]
        public static extern void GetRecData(short[] a);

        [DllImport("SoundDll.dll")]
        public static extern void PutPlayData(short[] a);

        [DllImport("SoundDll.dll")]
        public static extern void HeapCleanUp();

        public static void SoundToFloat(double[] real, double[] imag, Int16[] sound, double level)
        {
            for (int i = 0; i < 1024; i++)
            {
                // Even indexes feed real and odd indexes feed imag, so sound needs at least 2048
                // samples; 32767 maps to 1.0 before scaling by level.
                real[i] = sound[i * 2] / 32767.0 * level;
                imag[i] = sound[i * 2 + 1] / 32767.0 * level;
            }
        }

        public static void FloatToSound(Int16[] sound, double[] real, double[] imag)
        {
            for (int i = 0; i < 1024; i++)
            {
                // Clamping to ±1 keeps the Int16 cast in range, and the clamped values are written
                // back into real and imag.
                if (real[i] >= 1) real[i] = 1;
                else if (real[i] <= -1) real[i] = -1;

                if (imag[i] >= 1) imag[i] = 1;
                else if (imag[i] <= -1) imag[i] = -1;

                sound[i * 2] = (Int16)(real[i] * 32767);
                sound[i * 2 + 1] = (Int16)(imag[i] * 32767);
            }
        }
    }
}
