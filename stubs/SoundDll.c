/* Stand-in for SoundDll.dll, the native sound library of the sound card: no device is used.
   Capture is paced by the clock at the rate given to WaveFormatSetup. The captured samples come
   from the raw file named by SDR_SOUND_IN (16-bit stereo, little-endian, looped; silence when it
   is unset), and the played ones are appended to the file named by SDR_SOUND_OUT when it is set. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

static int rate = 16000;
static double start;
static long taken;      /* blocks handed out since StartCapture */
static FILE *in, *out;

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static FILE *open_named(const char *variable, const char *mode)
{
    const char *name = getenv(variable);
    return name && *name ? fopen(name, mode) : NULL;
}

void WaveFormatSetup(int speed)
{
    rate = speed;
}

int SetupInBuffer(void)
{
    in = open_named("SDR_SOUND_IN", "rb");
    return 0;
}

int SetupOutBuffer(void)
{
    out = open_named("SDR_SOUND_OUT", "ab");
    return 0;
}

void StartCapture(void)
{
    start = now();
    taken = 0;
}

/* Blocks of 1024 frames filled since StartCapture and not yet taken; at most 8 wait. */
int CheckQueue(void)
{
    long filled = (long)((now() - start) * rate / 1024);
    if (filled - taken > 8) taken = filled - 8;
    return (int)(filled - taken);
}

void GetRecData(short *a)
{
    size_t got = 0, n;
    memset(a, 0, 2048 * sizeof(short));
    taken++;
    while (in && got < 2048)
    {
        n = fread(a + got, sizeof(short), 2048 - got, in);
        if (n == 0)
        {
            if (ftell(in) == 0) break;      /* an empty file gives silence */
            rewind(in);
        }
        got += n;
    }
}

void PutPlayData(short *a)
{
    if (out)
    {
        fwrite(a, sizeof(short), 2048, out);
        fflush(out);
    }
}

void HeapCleanUp(void)
{
    if (in) fclose(in);
    if (out) fclose(out);
    in = out = NULL;
}
