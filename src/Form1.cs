/*
 * Each 20 ms tick drains every queued capture block of 1024 sample pairs at 16 kHz, the two
 * channels taken as real and imaginary parts, with a wave-file block in place of the card's data
 * while one is open. TX first modulates a carrier with the real part. Both directions then go
 * through the FFT, the spectrum display and a passband cut before the inverse transform. RX then
 * shifts the carrier to 0 Hz and demodulates, and the result is scaled and queued for playback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SDR
{
    /// <summary>
    /// The main window: takes each block from the sound card or a wave file, draws its spectrum
    /// and waterfall, filters it, and then receives (demodulates) or transmits (modulates) it.
    /// </summary>
    public partial class Form1 : Form
    {
        Signal signal = new Signal();
        Osc osc = new Osc();
        FFT fft = new FFT();
        Spectrum spec = new Spectrum();
        WaveFile wave = new WaveFile();

        Int16[] sound = new Int16[2048];
        double[] real = new double[1024];
        double[] imag = new double[1024];
        double[] localreal = new double[1024];     //local oscillator or noise
        double[] localimag = new double[1024];
        double[] af = new double[1024];
        double[] spectrum = new double[1024];
        /// <summary>
        /// True for bins inside the mode's passband; the flags both zero the other bins and go to
        /// Display.
        /// </summary>
        bool[] filDispWidth = new bool[1024];

        Bitmap bmp = new Bitmap(512, 101);      //spectrum
        Bitmap bmpWf = new Bitmap(512, 200);    //waterfall
        Graphics grfx, wfgrfx;
        string fileName;        //wave file, null for the sound card

        public Form1()
        {
            InitializeComponent();
            comboBox1.SelectedIndex = 0;    //AM
            comboBox2.SelectedIndex = 1;    //Split
            grfx = Graphics.FromImage(bmp);
            wfgrfx = Graphics.FromImage(bmpWf);
            pictureBox1.Image = bmp;
            pictureBox2.Image = bmpWf;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            SoundCard.WaveFormatSetup(16000);
            SoundCard.SetupInBuffer();
            SoundCard.SetupOutBuffer();
            SoundCard.StartCapture();
            timer1.Enabled = true;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer stops first, so no tick touches the wave file or the sound buffers while
            // they are released.
            timer1.Enabled = false;
            wave.CloseWaveFile();
            SoundCard.HeapCleanUp();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)      //Wave file
        {
            if (checkBox1.Checked)
            {
                // A cancelled dialog unchecks the box, which re-enters this handler and clears
                // fileName.
                if (openFileDialog1.ShowDialog() == DialogResult.OK) fileName = openFileDialog1.FileName;
                else checkBox1.Checked = false;
            }
            else
            {
                wave.CloseWaveFile();
                fileName = null;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            int mode = comboBox1.SelectedIndex;     //0 AM, 1 AMnr, 2 FM, 3 LSB, 4 USB
            double cursor = (double)numericUpDown1.Value;       //carrier in kHz
            // A 1024-sample block lasts 64 ms at 16 kHz, longer than the 20 ms tick, so each tick
            // handles every block waiting, not just one.
            while (SoundCard.CheckQueue() > 0)
            {
                SoundCard.GetRecData(sound);    //the capture paces every block
                // ReadWaveFile overwrites the card's samples in sound, so a file plays at the
                // card's pace.
                if (fileName != null && !wave.ReadWaveFile(fileName, sound))
                {
                    // The name is kept because unchecking the box runs checkBox1_CheckedChanged,
                    // which sets fileName to null; continue drops this block.
                    string name = fileName;
                    checkBox1.Checked = false;      //back to the sound card
                    MessageBox.Show(name + " can't be read as a 16-bit stereo wave file.", "SDR");
                    continue;
                }
                // trackBar2 runs 0 to 20, so the input gain is 0 to 2, and 1 at the default 10.
                SoundCard.SoundToFloat(real, imag, sound, trackBar2.Value / 10.0);
                if (checkBox4.Checked) signal.SwapData(real, imag);

                if (checkBox2.Checked)      //TX: the block's real part modulates the carrier
                {
                    if (mode == 2) signal.MulConst(real, imag, Math.PI / 4);    //1 gives 2 kHz deviation
                    Array.Copy(real, af, 1024);
                    osc.CreateSignal(real, imag, cursor * 1000, 0.5);
                    if (mode == 2) signal.FmMod(real, imag, af);
                    else signal.AmMod(real, imag, af);
                    if (mode == 1)
                    {
                        signal.CreateNoise(localreal, localimag, 0.1);
                        signal.AddSignal(real, imag, localreal, localimag);
                    }
                }

                fft.Forward(real, imag);
                signal.GetAbs(spectrum, real, imag);
                // The level is taken before the bins are cut, so the display shows the whole band,
                // not just the passband.
                for (int k = 0; k < 1024; k++)
                {
                    // A full-scale tone reaches 50, the top; the tiny constant keeps a silent bin finite.
                    spectrum[k] = 20 * Math.Log10(spectrum[k] / 1024 + 1e-10) + 50;
                    // Bins 512 to 1023 are negative frequencies: bin 896 is -128 * 15.625 Hz = -2
                    // kHz, and with the carrier at 1 kHz bin 128 gives f = 1.
                    double f = (k < 512 ? k : k - 1024) * 15.625 / 1000 - cursor;     //kHz from the carrier
                    // With the carrier at 1 kHz, LSB keeps -2 to 1 kHz and USB keeps 1 to 4 kHz.
                    if (mode == 3) filDispWidth[k] = f >= -3 && f <= 0;         //LSB
                    else if (mode == 4) filDispWidth[k] = f >= 0 && f <= 3;     //USB
                    else if (mode == 2) filDispWidth[k] = Math.Abs(f) <= 4;     //FM
                    else filDispWidth[k] = Math.Abs(f) <= 3;                    //AM, AMnr
                    if (!filDispWidth[k]) real[k] = imag[k] = 0;
                }
                spec.Display(grfx, wfgrfx, bmpWf, spectrum, comboBox2.SelectedIndex, cursor,
                             trackBar3.Value, trackBar4.Value, trackBar5.Value, trackBar6.Value, filDispWidth);
                pictureBox1.Refresh();
                pictureBox2.Refresh();
                fft.Inverse(real, imag);        //the filtered block

                if (!checkBox2.Checked)     //RX
                {
                    osc.CreateSignal(localreal, localimag, -cursor * 1000, 1);
                    signal.MultiplySignal(real, imag, localreal, localimag);     //carrier to 0 Hz
                    if (checkBox3.Checked) signal.ApplyAgc(real, imag, signal.GetAbs(null, real, imag));
                    // AM takes the envelope; SSB keeps the real part, which carries the audio
                    // because the cut left only one side of the carrier.
                    if (mode <= 1) signal.GetAbs(af, real, imag);
                    else if (mode == 2)
                    {
                        signal.GetPhase(af, real, imag);
                        // GetDivision turns phase into its change per sample over pi, wrapped by 2
                        // pi and carried across blocks.
                        signal.GetDivision(af);
                    }
                    else Array.Copy(real, af, 1024);
                    Array.Copy(af, real, 1024);     //af on both channels
                    Array.Copy(af, imag, 1024);
                }
                // Like trackBar2, 0 to 20 gives a gain of 0 to 2.
                signal.MulConst(real, imag, trackBar1.Value / 10.0);      //volume
                SoundCard.FloatToSound(sound, real, imag);
                SoundCard.PutPlayData(sound);
            }
        }
    }
}
