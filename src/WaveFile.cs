/*
 * Reads 16-bit samples from a file in blocks of 2048. SetupWaveFile opens the file, slides a
 * four-byte window through it until the window matches a fixed chunk marker, and then reads a
 * 32-bit length rounded down to a multiple of 4096 bytes. ReadWaveFile opens the file on first use
 * and fills buf, then reopens it when that length is used up, so reading loops. CloseWaveFile
 * releases the reader and always returns false, so the failure paths can return its result
 * directly.
 */
using System;
using System.IO;

namespace SDR
{
    class WaveFile
    {
        byte[] ch = new byte[4];
        BinaryReader br;
        int datalen;

        public bool SetupWaveFile(string FileName)
        {
            try
            {
                br = new BinaryReader(File.OpenRead(FileName));
            }
            catch (FileNotFoundException)
            {
                br = null;
                return false;
            }

            while (true)
            {
                try
                {
                    ch[3] = br.ReadByte();
                }
                catch (EndOfStreamException)
                {
                    return CloseWaveFile();
                }

                if (ch[0] == 0x64 && ch[1] == 0x61 && ch[2] == 0x74 && ch[3] == 0x61)
                {
                    break;
                }
                ch[0] = ch[1];
                ch[1] = ch[2];
                ch[2] = ch[3];
            }
            datalen = br.ReadInt32();
            // Keeps only whole 4096-byte blocks, which are 2048 Int16 samples each; a length of
            // 10000 becomes 8192, or two reads.
            datalen -= datalen % 4096;
            if (datalen == 0) return CloseWaveFile();
            else return true;
        }

        public bool ReadWaveFile(string filename, Int16[] buf)
        {
            Array.Clear(buf, 0, 2048);
            if (br == null)
            {
                if (!SetupWaveFile(filename)) return false;
            }

            int d = 0;
            while (d < 2048)
            {
                try
                {
                    buf[d] = br.ReadInt16();
                }
                catch (EndOfStreamException)
                {
                    return CloseWaveFile();
                }
                d++;
            }
            datalen -= 4096;
            // When the last whole block is consumed, the file is closed and reopened, and the next
            // read starts again from the first block.
            if (datalen == 0)
            {
                CloseWaveFile();
                return SetupWaveFile(filename);
            }
            else return true;
        }
        public bool CloseWaveFile()
        {
            if (br != null) br.Close();
            br = null;
            return false;
        }
    }
}
