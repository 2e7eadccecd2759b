/*
 * Renders one frame of a 512-pixel-wide spectrum plot and scrolls a waterfall by one row per
 * frame. Display paints the background, marks columns outside the filter with brown lines, draws
 * frequency and dB scales, then derives a height j for each column and hands it to DrawSpectrum
 * and DrawWaterFall, before drawing the carrier cursor and shifting the waterfall image.
 * DrawSpectrum links neighbouring columns through the leftStrongeth field, so within a frame the
 * columns must be drawn left to right.
 */
using System.Drawing;

namespace SDR
{
    class Spectrum
    {
        Pen scale = new Pen(Color.LightGreen);
        Pen carrFreq = new Pen(Color.Red);
        Pen penSpectrum = new Pen(Color.White);
        Pen outFilter = new Pen(Color.Brown);
        SolidBrush charact = new SolidBrush(Color.White);
        SolidBrush inFilter = new SolidBrush(Color.MediumBlue);
        Font font = new Font("MS UI Gothic", 8);

        /// <summary>
        /// Plotted heights are capped at this value, and y is measured down from it, so larger
        /// values appear higher.
        /// </summary>
        int spectrumHight = 100; // Define Hight of spectrum
        int bias = 0;   //Moves spectrum up or down

        /// <summary>
        /// The rectangles differ only by one pixel downward, so the copy at the end of Display
        /// moves waterfall rows 0–198 to rows 1–199.
        /// </summary>
        Rectangle srcRect = new Rectangle(0, 0, 512, 199);
        Rectangle desRect = new Rectangle(0, 1, 512, 199);

        string ff;      //For color setting of water fall
        string color;
        /// <summary>
        /// Height of the previous column, carried between DrawSpectrum calls to draw the connecting
        /// segment.
        /// </summary>
        int leftStrongeth;  //Strongeth of left neighbor for drawing spectrum line


        /// <summary>
        /// style 0 draws 512 bins, one per column; style 1 shows bins 768–1023 on the left half and
        /// bins 0–255 on the right; any other style does the same with pairs of bins from 512–1023
        /// and 0–511. filDispWidth is indexed the same way, so in styles other than 0 both arrays
        /// need 1024 entries.
        /// </summary>
        public void Display(Graphics grfx, Graphics wfgrfx, Bitmap bmpWf, double[] spectrum, int style, double cursor,
                            int track3, int track4, int track5, int track6, bool[] filDispWidth)
        {
            //Clear spectrum
            grfx.FillRectangle(inFilter, 0, 0, 512, spectrumHight);

            int i, j;
            if (style == 0)    //Single band mode
            {
                for (i = 0; i < 512; i++)       //filter range display
                {
                    if (!filDispWidth[i])       //if not in the range
                    {
                        grfx.DrawLine(outFilter, i, 0, i, spectrumHight);
                    }
                }
                for (i = 1; i < 8; i++)        //Frequency scale display
                {
                    // style is 0 in this branch, so the labels run 1k to 7k, one every 64 pixels.
                    grfx.DrawString((i - (style == 1 ? 4 : 0)).ToString() + "k", font, charact, i * 64 - 8, spectrumHight - 9);
                    grfx.DrawLine(scale, i * 64, 0, i * 64, spectrumHight - 10);
                }

                for (i = 1; i < 9; i++)        //dB scale display
                {
                    // Labels -10dB to -80dB sit every 20 pixels, from y 20 to y 160, with the text
                    // starting at x 480.
                    grfx.DrawString("-" + (i * 10).ToString() + "dB", font, charact, 480, i * 20 - 6);
                    grfx.DrawLine(scale, 0, i * 20, 480, i * 20);
                }

                for (i = 0; i < 512; i++)
                {
                    // Bins are doubled and shifted by bias; a bin of 30 with bias 0 gives j 60.
                    j = (int)(spectrum[i] * 2 + bias);
                    DrawSpectrum(grfx, i, j, track3, track4);     //draw spectrum
                    DrawWaterFall(wfgrfx, i, j, track5, track6);     //draw waterfall
                }
                // The cursor is read in kHz over 0–8 at 64 pixels per kHz, so 2.5 puts the red
                // line at x 160.
                if(cursor > 0 && cursor < 8)
                {
                    grfx.DrawLine(carrFreq, (int)(cursor * 64), spectrumHight, (int)(cursor * 64), 0);     //draw carrier
                }
                wfgrfx.DrawImage(bmpWf, desRect, srcRect, GraphicsUnit.Pixel);      //Shift waterfall
            }

            else if (style == 1)    //Split mode 
            {
                for (i = 0; i < 256; i++)   //filter range display(for LSB)
                {
                    // The left half uses filter flags 768–1023, matching the spectrum bins drawn
                    // beneath it.
                    if (!filDispWidth[i + 768])       //if not in the range
                    {
                        grfx.DrawLine(outFilter, i, 0, i, spectrumHight);
                    }
                }
                for (i = 1; i < 8; i++)    //Frequency scale display
                {
                    // style is 1 here, so the labels run -3k to 3k and 0k falls at x 256, the
                    // split point.
                    grfx.DrawString((i - (style == 1 ? 4 : 0)).ToString() + "k", font, charact, i * 64 - 8, spectrumHight - 9);
                    grfx.DrawLine(scale, i * 64, 0, i * 64, spectrumHight - 10);
                }
                for (i = 1; i < 9; i++)    //dB scale display
                {
                    grfx.DrawString("-" + (i * 10).ToString() + "dB", font, charact, 480, i * 20 - 6);
                    grfx.DrawLine(scale, 0, i * 20, 480, i * 20);
                }
                for (i = 0; i < 256; i++)
                {
                    j = (int)(spectrum[i + 768] * 2);
                    DrawSpectrum(grfx, i, j, track3, track4);     //draw spectrum
                    DrawWaterFall(wfgrfx, i, j, track5, track6);     //draw waterfall
                }
                for (i = 0; i < 256; i++)       //filter range display(for USB)
                {
                    if (!filDispWidth[i])       //if not in the range
                    {
                        grfx.DrawLine(outFilter, i + 256, 0, i + 256, spectrumHight);
                    }
                }
                for (i = 1; i < 8; i++)    //Frequency scale display
                {
                    grfx.DrawString((i - (style == 1 ? 4 : 0)).ToString() + "k", font, charact, i * 64 - 8, spectrumHight - 9);
                    grfx.DrawLine(scale, i * 64, 0, i * 64, spectrumHight - 10);
                }
                for (i = 1; i < 9; i++)    //dB scale display
                {
                    grfx.DrawString("-" + (i * 10).ToString() + "dB", font, charact, 480, i * 20 - 6);
                    grfx.DrawLine(scale, 0, i * 20, 480, i * 20);
                }
                for (i = 0; i < 256; i++)
                {
                    // Bins 0–255 go to columns 256–511; leftStrongeth still holds column 255, so
                    // the trace continues across the centre.
                    j = (int)(spectrum[i] * 2);
                    DrawSpectrum(grfx, i + 256, j, track3, track4);
                    DrawWaterFall(wfgrfx, i + 256, j, track5, track6);
                }
                if (System.Math.Abs(cursor) < 4)
                {
                    // The cursor ranges over -4 to 4 kHz around the centre; -1 gives x 192.
                    grfx.DrawLine(carrFreq, (int)(cursor * 64 + 256), spectrumHight, (int)(cursor * 64 + 256), 0);     //draw carrier
                }
                wfgrfx.DrawImage(bmpWf, desRect, srcRect, GraphicsUnit.Pixel);      //Shift waterfall
            }

            else    //quad mode
            {
                for (i = 0; i < 256; i++)   //filter range display(for LSB)
                {
                    if (!filDispWidth[i * 2 + 512])       //if not in the range
                    {
                        grfx.DrawLine(outFilter, i, 0, i, spectrumHight);
                    }
                }
                for (i = 1; i < 16; i++)    //Frequency scale display
                {
                    // Quad mode uses 32 pixels per kHz, labelling -7k to 7k with 0k at x 256.
                    grfx.DrawString((i - 8).ToString() + "k", font, charact, i * 32 - 8, spectrumHight - 9);
                    grfx.DrawLine(scale, i * 32, 0, i * 32, spectrumHight - 10);
                }
                for (i = 1; i < 9; i++)    //dB scale display
                {
                    grfx.DrawString("-" + (i * 10).ToString() + "dB", font, charact, 480, i * 20 - 6);
                    grfx.DrawLine(scale, 0, i * 20, 480, i * 20);
                }
                for (i = 0; i < 256; i++)
                {
                    // Each column sums two adjacent bins without doubling; bins of 10 and 12 with
                    // bias 0 give j 22.
                    j = (int)(spectrum[i * 2 + 512] + spectrum[i * 2 + 513] + bias); //(band spectrum) + (moves up or down)
                    DrawSpectrum(grfx, i, j, track3, track4);     //draw spectrum
                    DrawWaterFall(wfgrfx, i, j, track5, track6);     //draw waterfall
                }
                for (i = 0; i < 256; i++)       //filter range display(for USB)
                {
                    if (!filDispWidth[i * 2])       //if not in the range
                    {
                        grfx.DrawLine(outFilter, i + 256, 0, i + 256, spectrumHight);
                    }
                }
                for (i = 1; i < 16; i++)   //Frequency scale display
                {
                    grfx.DrawString((i - 8).ToString() + "k", font, charact, i * 32 - 8, spectrumHight - 9);
                    grfx.DrawLine(scale, i * 32, 0, i * 32, spectrumHight - 10);
                }
                for (i = 1; i < 9; i++)    //dB scale display
                {
                    grfx.DrawString("-" + (i * 10).ToString() + "dB", font, charact, 480, i * 20 - 6);
                    grfx.DrawLine(scale, 0, i * 20, 480, i * 20);
                }
                for (i = 0; i < 256; i++)
                {
                    j = (int)(spectrum[i * 2] + spectrum[i * 2 + 1] + bias);
                    DrawSpectrum(grfx, i + 256, j, track3, track4);
                    DrawWaterFall(wfgrfx, i + 256, j, track5, track6);
                }
                if (System.Math.Abs(cursor) < 8)
                {
                    // At 32 pixels per kHz, a cursor of 3 lands at x 352.
                    grfx.DrawLine(carrFreq, (int)(cursor * 32 + 256), spectrumHight, (int)(cursor * 32 + 256), 0);     //draw carrier
                }
                wfgrfx.DrawImage(bmpWf, desRect, srcRect, GraphicsUnit.Pixel);      //Shift waterfall
            }
            grfx.DrawLine(scale, 0, spectrumHight, 512, spectrumHight);

        }
        void DrawSpectrum(Graphics grfx, int x1, int j, int darkness, int bright)
        {
            // bright lifts the trace three pixels per step; capping a at spectrumHight keeps y at
            // 0 or below the top edge.
            int a = j + bright * 3;
            if (a >= spectrumHight) a = spectrumHight;

            if (x1 == 0)
            {
                // Column 0 only records its height, which starts the trace for this frame.
                leftStrongeth = a;
            }
            else
            {
                grfx.DrawLine(penSpectrum, x1 - 1, spectrumHight - leftStrongeth, x1, spectrumHight - a);

                // A zero j leaves leftStrongeth unchanged, so the next segment starts from the
                // height of the last column whose j was nonzero.
                if (j != 0) leftStrongeth = a;
            }
        }
        void DrawWaterFall(Graphics wfgrfx, int x1, int j, int darkness, int bright)
        {
            Pen WfPen = new Pen(Color.Black);

            // All operands are ints, so the division truncates before the result becomes a double:
            // j 40, bright 2 and darkness 16 give (50·16)/32 = 25.
            double b = (j + bright * 5) * darkness / 32;
            if (b < 1) b = 1;
            else if (b > 255) b = 255;

            // The clamped level becomes two hex digits used for red, green and blue alike, giving
            // a gray; 25 yields #191919.
            short s = (short)b;
            ff = System.Convert.ToString(s, 16).PadLeft(2, '0');
            color = "#" + ff + ff + ff;

            WfPen.Color = ColorTranslator.FromHtml(color);
            wfgrfx.DrawLine(WfPen, x1, 0, x1, 0.1f);// draw water fall
            WfPen.Dispose();
        }
    }
}
