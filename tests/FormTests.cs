/*
 * Drives Form1 through Radio.Run, given an input, a block count, an action that sets controls and
 * assertions on the form, which read pixels of the drawn pictures. The expected columns fit Split
 * putting 0 Hz at x 256 with 64 pixels per kHz, Single 0 Hz at x 0, and Quad 0 Hz at x 256 with 32
 * pixels per kHz.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SDR.Tests
{
    /// <summary>
    /// Start, input, spectrum and tuning, each through Form1 on the stand-in sound card.
    /// </summary>
    public class FormTests
    {
        static Color At(Form1 form, int x, int y)
        {
            return ((Bitmap)form.pictureBox1.Image).GetPixel(x, y);
        }

        [Fact]
        public void StartShowsMovingPicturesAndCloseStops()
        {
            string output = null;
            Radio.Run(Radio.Tone(2000, 0.5), 6, null, f =>
            {
                Assert.Equal("SDR", f.Text);
                // x 384 is the 2 kHz tone in the default Split style; x 300 is about 0.69 kHz,
                // where nothing was sent.
                for (int row = 1; row < 5; row++) Assert.True(Radio.Grey(f, 384, row) > 100);   //rows shift down
                Assert.True(Radio.Grey(f, 300, 1) < 10);
                Assert.Equal(Color.LightGreen.ToArgb(), At(f, 100, 100).ToArgb());    //baseline
                output = System.Environment.GetEnvironmentVariable("SDR_SOUND_OUT");
            });
            long played = Radio.Played(output);
            // 30 rounds of 10 ms outlast four 64 ms blocks, so a count that stays put shows
            // closing stopped playback.
            for (int i = 0; i < 30; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal(played, Radio.Played(output));
        }

        [Fact]
        public void SoundCardInputIsPacedAndShownAtItsFrequency()
        {
            var watch = Stopwatch.StartNew();
            Radio.Run(Radio.Tone(2000, 0.5), 8, f => f.comboBox2.SelectedIndex = 0, f =>
            {
                Assert.Equal(128, Radio.Brightest(f, 1));
                Assert.Equal(Color.White.ToArgb(), At(f, 128, 20).ToArgb());     //-6 dB: 88 pixels high
            });
            // Eight blocks of 1024 samples at 16 kHz take 8 * 64 = 512 ms; 20 ms, one timer tick,
            // is allowed as slack.
            Assert.True(watch.ElapsedMilliseconds >= 8 * 64 - 20);
        }

        [Fact]
        public void WaveFileIsPlayedAndLoopedAndABadOneReturnsToTheSoundCard()
        {
            // 1.5 blocks of a tone at -2 kHz: rounded down to one block, played over and over.
            var samples = new short[3072];
            // A phase step of -pi/4 per sample is -1/8 of 16 kHz, so -2 kHz; 1536 stereo pairs are
            // 6144 bytes, 1.5 blocks of 4096.
            for (int n = 0; n < 1536; n++)
            {
                samples[n * 2] = (short)(16000 * System.Math.Cos(-System.Math.PI / 4 * n));
                samples[n * 2 + 1] = (short)(16000 * System.Math.Sin(-System.Math.PI / 4 * n));
            }
            Radio.Choose = Radio.Wave(samples);
            string input = Radio.Tone(2000, 0.5);
            Radio.Messages.Clear();
            Radio.Run(input, 6, f => f.checkBox1.Checked = true, f =>
            {
                Assert.True(f.checkBox1.Checked);
                // x 128 is -2 kHz in Split, so the file's tone has replaced the card's +2 kHz tone
                // at x 384.
                Assert.Equal(128, Radio.Brightest(f, 1));
            });
            Assert.Empty(Radio.Messages);

            // 2046 samples are 4092 bytes, short of one 4096-byte block, so reading fails and the
            // form returns to the card.
            string shortFile = Radio.Choose = Radio.Wave(new short[2046]);
            Radio.Run(input, 4, f => f.checkBox1.Checked = true, f =>
            {
                Assert.Contains(shortFile, Radio.Messages.Single());
                Assert.False(f.checkBox1.Checked);
                Assert.Equal(384, Radio.Brightest(f, 1));
            });

            Radio.Choose = null;
            // An unchecked box is what checkBox1_CheckedChanged leaves when the dialog isn't OK.
            Radio.Run(input, 1, f => f.checkBox1.Checked = true, f => Assert.False(f.checkBox1.Checked));
        }

        [Fact]
        public void SpectrumInEachStyleWithTrackBarsPassbandAndCarrier()
        {
            string tone = Radio.Tone(2000, 0.1);     //-20 dB: 60 pixels high
            int[] at = { 128, 384, 320 };
            for (int style = 0; style < 3; style++)
            {
                Radio.Run(tone, 3, f => { f.comboBox2.SelectedIndex = style; f.trackBar6.Value = 50; },
                          f => Assert.Equal(at[style], Radio.Brightest(f, 1)));
            }
            int grey = 0;
            Radio.Run(tone, 3, null, f =>
            {
                grey = Radio.Grey(f, 384, 1);
                Assert.NotEqual(Color.White.ToArgb(), At(f, 384, 30).ToArgb());
            });
            // trackBar4 and trackBar6 are the spectrum and waterfall brightness; at 10 the line is
            // expected to reach y 30 and the waterfall to brighten.
            Radio.Run(tone, 3, f => { f.trackBar4.Value = 10; f.trackBar6.Value = 10; }, f =>
            {
                Assert.True(Radio.Grey(f, 384, 1) > grey);
                Assert.Equal(Color.White.ToArgb(), At(f, 384, 30).ToArgb());
            });
            Radio.Run(tone, 3, f => f.trackBar5.Value = 32,
                      f => Assert.True(Radio.Grey(f, 384, 1) < grey));

            // USB at 1 kHz, split: 1..4 kHz is x 320..512.
            Radio.Run(tone, 2, f => f.comboBox1.SelectedIndex = 4, f =>
            {
                // Brown is outside the passband, MediumBlue inside it, and Red the carrier line at
                // x 320, which is 1 kHz.
                Assert.Equal(Color.Brown.ToArgb(), At(f, 300, 50).ToArgb());
                Assert.Equal(Color.MediumBlue.ToArgb(), At(f, 350, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), At(f, 320, 50).ToArgb());
            });
        }

        [Fact]
        public void TuningMovesCarrierAndPassband()
        {
            // At 1.5 kHz the carrier is at 256 + 1.5 * 64 = 352 and AM's passband starts at x 160,
            // so x 150 is outside and x 250 inside.
            Radio.Run(null, 2, f => f.numericUpDown1.Value = 1.5m, f =>
            {
                Assert.Equal(Color.Red.ToArgb(), At(f, 352, 50).ToArgb());
                Assert.Equal(Color.Brown.ToArgb(), At(f, 150, 50).ToArgb());    //AM: -1.5..4.5 kHz
                Assert.Equal(Color.MediumBlue.ToArgb(), At(f, 250, 50).ToArgb());
            });
            Radio.Run(null, 2, f => f.numericUpDown1.Value = -1.5m, f =>
            {
                // At -1.5 kHz the carrier is at x 160 and the passband runs from -4.5 to 1.5 kHz,
                // x 0 to 352.
                Assert.Equal(Color.Red.ToArgb(), At(f, 160, 50).ToArgb());
                Assert.Equal(Color.MediumBlue.ToArgb(), At(f, 150, 50).ToArgb());
                Assert.Equal(Color.Brown.ToArgb(), At(f, 450, 50).ToArgb());
            });
        }
    }
}
