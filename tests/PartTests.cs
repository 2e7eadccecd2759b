/*
 * Checks single parts away from the form: the FFT's bins, scale and round trip, WaveFile's
 * whole-block reading and looping, Signal's phase and phase-difference steps, and ApplyAgc's slow
 * rise and quick fall.
 */
using System;
using System.IO;
using Xunit;

namespace SDR.Tests
{
    /// <summary>
    /// The rules that receiving and the display rest on: the FFT, wave-file reading and the FM and AGC steps.
    /// </summary>
    public class PartTests
    {
        [Fact]
        public void FftPutsAToneInItsBinAndInverseGivesTheBlockBack()
        {
            var rnd = new Random(1);
            var real = new double[1024];
            var imag = new double[1024];
            for (int n = 0; n < 1024; n++)
            {
                // A unit tone at bin 128, which is +2 kHz; the small noise is on the real part
                // only.
                real[n] = Math.Cos(2 * Math.PI * 128 * n / 1024) + rnd.NextDouble() * 0.01;
                imag[n] = Math.Sin(2 * Math.PI * 128 * n / 1024);
            }
            var block = (double[])real.Clone();
            var fft = new FFT();
            fft.Forward(real, imag);
            // 1024 unit samples add up in bin 128, while the mirror bin 896, -2 kHz, gets only the
            // noise.
            Assert.Equal(1024, real[128], 0);
            Assert.True(Math.Abs(real[896]) < 20);
            fft.Inverse(real, imag);
            for (int n = 0; n < 1024; n++) Assert.Equal(block[n], real[n], 9);
        }

        [Fact]
        public void WaveFileRoundsToBlocksLoopsAndRefusesMissingOrShortFiles()
        {
            // Blocks are 2048 samples or 4096 bytes, so 10000 bytes hold two blocks plus 1808
            // bytes, which are skipped when the file loops.
            var samples = new short[5000];      //10000 bytes: two whole blocks
            for (int n = 0; n < samples.Length; n++) samples[n] = (short)n;
            string path = Radio.Wave(samples);
            var wave = new WaveFile();
            var buf = new short[2048];
            Assert.True(wave.ReadWaveFile(path, buf));
            // samples[n] = n, so buf[0] tells where a block starts: 0, then 2048, then 0 again.
            Assert.Equal(0, buf[0]);
            Assert.True(wave.ReadWaveFile(path, buf));
            Assert.Equal(2048, buf[0]);
            Assert.True(wave.ReadWaveFile(path, buf));
            Assert.Equal(0, buf[0]);
            wave.CloseWaveFile();

            Assert.False(new WaveFile().ReadWaveFile(Path.Combine(Path.GetTempPath(), "missing.wav"), buf));
            // 2047 samples are 4094 bytes, short of one block.
            Assert.False(new WaveFile().ReadWaveFile(Radio.Wave(new short[2047]), buf));
        }

        [Fact]
        public void PhaseOfRealAndImaginaryAndItsDifferenceAcrossBlocks()
        {
            var signal = new Signal();
            var phase = new double[1024];
            var real = new double[1024];
            var imag = new double[1024];
            real[0] = 1;
            imag[1] = 1;
            signal.GetPhase(phase, real, imag);
            Assert.Equal(0, phase[0], 9);
            Assert.Equal(Math.PI / 2, phase[1], 9);

            var first = new double[1024];
            first[1023] = 6.2;
            signal.GetDivision(first);
            var second = new double[1024];
            second[0] = 0.1;
            signal.GetDivision(second);
            // Going from 6.2 to 0.1 is a step of -6.1; adding 2 pi wraps it to about 0.18, and
            // dividing by pi gives about 0.058.
            Assert.Equal((0.1 - 6.2 + 2 * Math.PI) / Math.PI, second[0], 9);
        }

        [Fact]
        public void AgcRisesSlowlyAndFallsAtOnce()
        {
            var signal = new Signal();
            var real = new double[1024];
            var imag = new double[1024];
            real[0] = 1;
            signal.ApplyAgc(real, imag, 0.01);      //target gain 10, reached a 64th at a time
            // The gain after one step is 10/64, so an input of 1 comes out as 0.15625.
            Assert.Equal(10.0 / 64, real[0], 9);
            real[0] = 1;
            signal.ApplyAgc(real, imag, 10);        //target gain 0.01, taken at once
            // A lower target is taken in one step, with no 64th rate.
            Assert.Equal(0.01, real[0], 9);
        }
    }
}
