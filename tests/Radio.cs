using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

namespace SDR.Tests
{
    /// <summary>
    /// Runs Form1 as Program.Main does, on the stand-in sound card: the input is a raw file made
    /// here (SDR_SOUND_IN), and what the program played is read back from SDR_SOUND_OUT.
    /// </summary>
    static class Radio
    {
        /// <summary>
        /// One second of 16-bit stereo I/Q; i and q take the time in seconds.
        /// </summary>
        public static string Input(Func<double, double> i, Func<double, double> q)
        {
            string path = Path.GetTempFileName();
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                for (int n = 0; n < 16000; n++)
                {
                    writer.Write((short)Math.Round(i(n / 16000.0) * 32767));
                    writer.Write((short)Math.Round(q(n / 16000.0) * 32767));
                }
            }
            return path;
        }

        /// <summary>
        /// A complex tone at freq Hz, whose phase is 2 pi freq t plus fm of t.
        /// </summary>
        public static string Tone(double freq, double level, Func<double, double> fm = null)
        {
            Func<double, double> phase = t => 2 * Math.PI * freq * t + (fm == null ? 0 : fm(t));
            return Input(t => level * Math.Cos(phase(t)), t => level * Math.Sin(phase(t)));
        }

        /// <summary>
        /// Runs Form1 on input (null: silence), lets setup set its controls, goes on until it has
        /// played the given number of blocks more, lets check look at it, closes it and returns
        /// what it played.
        /// </summary>
        public static short[] Run(string input, int blocks, Action<Form1> setup = null, Action<Form1> check = null)
        {
            string output = Path.GetTempFileName();
            File.Delete(output);
            Environment.SetEnvironmentVariable("SDR_SOUND_IN", input);
            Environment.SetEnvironmentVariable("SDR_SOUND_OUT", output);
            var form = new Form1();
            var timer = new Timer { Interval = 10 };
            var watch = Stopwatch.StartNew();
            long start = -1;
            bool busy = false;      //a dialog opened by setup runs this tick again
            ExceptionDispatchInfo failure = null;
            timer.Tick += (sender, e) =>
            {
                if (busy) return;
                busy = true;
                try
                {
                    if (start < 0)
                    {
                        setup?.Invoke(form);
                        start = Played(output);
                    }
                    else if (Played(output) >= start + blocks || watch.Elapsed.TotalSeconds > 30)
                    {
                        timer.Stop();
                        check?.Invoke(form);
                        form.Close();
                    }
                }
                catch (Exception x)
                {
                    failure = ExceptionDispatchInfo.Capture(x);
                    timer.Stop();
                    form.Close();
                }
                busy = false;
            };
            timer.Start();
            Application.Idle += Answer;     //dialogs are answered in their own message loops
            Application.Run(form);
            Application.Idle -= Answer;
            timer.Dispose();
            failure?.Throw();
            byte[] bytes = File.ReadAllBytes(output);
            var sound = new short[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, sound, 0, bytes.Length);
            return sound;
        }

        /// <summary>
        /// A 16-bit stereo wave file holding the given samples (I left, Q right).
        /// </summary>
        public static string Wave(short[] samples)
        {
            string path = Path.GetTempFileName() + ".wav";
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + samples.Length * 2);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);         //PCM
                writer.Write((short)2);         //stereo
                writer.Write(16000);
                writer.Write(16000 * 4);
                writer.Write((short)4);
                writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(samples.Length * 2);
                foreach (short s in samples) writer.Write(s);
            }
            return path;
        }

        /// <summary>
        /// Answers the file dialog with Choose (Cancel when null), and closes each message box,
        /// keeping its text in Messages.
        /// </summary>
        public static string Choose;
        public static List<string> Messages = new List<string>();

        static void Answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is Form1 || !f.Visible) continue;
                var buttons = f.Controls.OfType<Button>();
                ComboBox name = f.Controls.OfType<ComboBox>().LastOrDefault(c => c.GetType() == typeof(ComboBox));
                if (name != null)
                {
                    name.Text = Choose ?? "";
                    buttons.First(b => b.Text == (Choose == null ? "Cancel" : "Open")).PerformClick();
                }
                else
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
                return;
            }
        }

        public static long Played(string output)
        {
            return File.Exists(output) ? new FileInfo(output).Length / 4096 : 0;
        }

        /// <summary>
        /// The left (or right) channel of one played block.
        /// </summary>
        public static double[] Channel(short[] sound, int block, int right = 0)
        {
            var one = new short[2048];
            Array.Copy(sound, block * 2048, one, 0, 2048);
            var real = new double[1024];
            var imag = new double[1024];
            SoundCard.SoundToFloat(real, imag, one, 1);
            return right == 0 ? real : imag;
        }

        /// <summary>
        /// Magnitudes of the 1024 bins of a block, each bin 15.625 Hz; the block is transformed in place.
        /// </summary>
        public static double[] Bins(double[] real, double[] imag)
        {
            new FFT().Forward(real, imag);
            var abs = new double[1024];
            new Signal().GetAbs(abs, real, imag);
            return abs;
        }

        /// <summary>
        /// The frequency in Hz of the strongest bin between 1 and 511 of a real block.
        /// </summary>
        public static double Peak(double[] x)
        {
            double[] bins = Bins(x, new double[1024]);
            int best = 1;
            for (int k = 1; k < 512; k++) if (bins[k] > bins[best]) best = k;
            return best * 15.625;
        }

        /// <summary>
        /// The x of the brightest pixel in a row of the waterfall.
        /// </summary>
        public static int Brightest(Form1 form, int row)
        {
            int best = 0;
            for (int x = 0; x < 512; x++) if (Grey(form, x, row) > Grey(form, best, row)) best = x;
            return best;
        }

        /// <summary>
        /// The grey level of a waterfall pixel.
        /// </summary>
        public static int Grey(Form1 form, int x, int row)
        {
            return ((Bitmap)form.pictureBox2.Image).GetPixel(x, row).R;
        }
    }
}
