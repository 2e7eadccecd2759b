/*
 * Checks receive, AGC, I/Q swap, volume and transmit by running Form1 through Radio and measuring
 * what it played. Receive sets numericUpDown1 to 2 and the mode index first, then runs any extra
 * setup, which may override them. Each check reads a late block, so the first blocks after setup
 * are not used. Results are judged by RMS level, by the strongest bin of 15.625 Hz, or by
 * waterfall pixels. Transmit output is written back as raw input and received again, so each
 * transmit mode is checked by a round trip.
 */
using System;
using System.Linq;
using Xunit;

namespace SDR.Tests
{
    /// <summary>
    /// Receive, AGC, swap I/Q, volume and transmit, each checked in what Form1 played.
    /// </summary>
    public class ReceiveTests
    {
        static double Rms(double[] x)
        {
            return Math.Sqrt(x.Sum(v => v * v) / x.Length);
        }

        /// <summary>
        /// A carrier at 2 kHz, amplitude modulated by 500 Hz.
        /// </summary>
        static string Am(double peak)
        {
            // The envelope swings between 0 and peak, so peak is the largest I/Q amplitude of the
            // input.
            Func<double, double> env = t => peak / 2 * (1 + Math.Cos(2 * Math.PI * 500 * t));
            return Radio.Input(t => env(t) * Math.Cos(2 * Math.PI * 2000 * t), t => env(t) * Math.Sin(2 * Math.PI * 2000 * t));
        }

        static short[] Receive(string input, int mode, int blocks = 6, Action<Form1> more = null)
        {
            return Radio.Run(input, blocks, f =>
            {
                f.numericUpDown1.Value = 2;
                f.comboBox1.SelectedIndex = mode;
                more?.Invoke(f);
            });
        }

        [Fact]
        public void ReceiveEachMode()
        {
            // 500 Hz is exactly bin 32 (32 × 15.625), so the double returned by Peak can equal it
            // exactly; mode 1 is read from the right channel.
            Assert.Equal(500, Radio.Peak(Radio.Channel(Receive(Am(0.8), 0), 4)));
            Assert.Equal(500, Radio.Peak(Radio.Channel(Receive(Am(0.8), 1), 4, 1)));

            string fm = Radio.Tone(2000, 0.5, t => 2 * Math.Sin(2 * Math.PI * 500 * t));   //1 kHz deviation
            Assert.Equal(500, Radio.Peak(Radio.Channel(Receive(fm, 2), 4)));
            // A steady tone 1 kHz above 2 kHz should give a constant demodulated level that never
            // dips to 0.1.
            Assert.True(Radio.Channel(Receive(Radio.Tone(3000, 0.5), 2), 4).Min() > 0.1);

            string upper = Radio.Tone(2700, 0.5), lower = Radio.Tone(1300, 0.5);
            // 700 Hz is 44.8 bins, so each tone lands in bin 45, 703.125 Hz; mode 4 keeps the tone
            // above 2 kHz and mode 3 the one below, and each mode should reject the tone on the
            // other side.
            Assert.Equal(703.125, Radio.Peak(Radio.Channel(Receive(upper, 4), 4)));
            Assert.Equal(703.125, Radio.Peak(Radio.Channel(Receive(lower, 3), 4)));
            Assert.True(Rms(Radio.Channel(Receive(upper, 3), 4)) < 0.01);
            Assert.True(Rms(Radio.Channel(Receive(lower, 4), 4)) < 0.01);
        }

        [Fact]
        public void AgcLiftsQuietAndLowersLoud()
        {
            Action<Form1> agc = f => f.checkBox3.Checked = true;
            string quiet = Am(0.01), loud = Am(1);
            // Running 32 blocks and reading block 31 gives the AGC time to settle on the quiet
            // input.
            Assert.True(Rms(Radio.Channel(Receive(quiet, 0, 32, agc), 31)) > 2 * Rms(Radio.Channel(Receive(quiet, 0, 32), 31)));
            Assert.True(Rms(Radio.Channel(Receive(loud, 0, 8, agc), 7)) < Rms(Radio.Channel(Receive(loud, 0, 8), 7)) / 2);
        }

        [Fact]
        public void SwapIQMirrorsTheSpectrum()
        {
            Radio.Run(Radio.Tone(2000, 0.5), 3, f => f.checkBox4.Checked = true, f => Assert.Equal(128, Radio.Brightest(f, 1)));
            short[] sound = Receive(Radio.Tone(2700, 0.5), 3, 6, f =>
            {
                f.checkBox4.Checked = true;
                f.numericUpDown1.Value = -2;
            });
            Assert.Equal(703.125, Radio.Peak(Radio.Channel(sound, 4)));
        }

        [Fact]
        public void VolumeScalesWhatIsPlayed()
        {
            string input = Am(0.8);
            double full = Rms(Radio.Channel(Receive(input, 0), 4));
            double half = Rms(Radio.Channel(Receive(input, 0, 6, f => f.trackBar1.Value = 5), 4));
            // A precision of 2 compares the ratio after rounding to two decimals.
            Assert.Equal(0.5, half / full, 2);
        }

        [Fact]
        public void TransmitAmAmnrAndFm()
        {
            string audio = Radio.Input(t => Math.Cos(2 * Math.PI * 500 * t), t => 0);
            var power = new double[3][];
            for (int mode = 0; mode < 3; mode++)
            {
                short[] sent = Receive(audio, mode, 6, f => f.checkBox2.Checked = true);
                double[] bins = Radio.Bins(Radio.Channel(sent, 4), Radio.Channel(sent, 4, 1));
                // Each bin becomes its share of the block's total power, so the checks do not
                // depend on level.
                power[mode] = bins.Select(b => b * b / bins.Sum(c => c * c)).ToArray();
                // Bins 385 to 895 run from 6015.625 Hz up to 8 kHz, then through the negative
                // frequencies down to -2015.625 Hz.
                Assert.True(power[mode].Skip(385).Take(511).Sum() < 1e-6);     //outside every passband

                string file = System.IO.Path.GetTempFileName();     //played back in receive
                var bytes = new byte[sent.Length * 2];
                Buffer.BlockCopy(sent, 0, bytes, 0, bytes.Length);
                System.IO.File.WriteAllBytes(file, bytes);
                // The played samples become a raw input file, and receiving them in the same mode
                // must recover the 500 Hz audio.
                Assert.Equal(500, Radio.Peak(Radio.Channel(Receive(file, mode), 4)));
            }
            // AM: the carrier at 2 kHz and sidebands at 1.5 and 2.5 kHz; AMnr adds noise.
            Assert.True(power[0][128] + power[0][96] + power[0][160] > 0.99);
            // Bins 128, 96 and 160 are 2000, 1500 and 2500 Hz; bin 200 below is 3125 Hz.
            Assert.True(power[1][128] > 0.5 && power[1][96] > 0.05 && power[1][160] > 0.05);
            Assert.True(power[1][200] > 1000 * power[0][200]);
            // FM: 2 kHz either side of the carrier.
            Assert.True(power[2][0] > 0.02 && power[2][256] > 0.02);
        }
    }
}
