/* Stand-in for winmm.dll's audio-input calls (waveInGetNumDevs, waveInGetDevCaps), a Windows
 * device API. It lists this machine's capture devices from ALSA's /proc/asound/pcm (WINMM_PCM
 * names another file of that form): none where there are none. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    unsigned short wMid;
    unsigned short wPid;
    unsigned int vDriverVersion;
    char szPname[32];
    int dwFormats;
    unsigned short wChannels;
    unsigned short wReserved1;
} WAVEINCAPS;

#define MMSYSERR_BADDEVICEID 2

/* Finds the index-th capture device; with index -1 counts them. Returns the count or 1/0. */
static int find_capture(int index, char *name, size_t size)
{
    const char *path = getenv("WINMM_PCM");
    FILE *file = fopen(path ? path : "/proc/asound/pcm", "r");
    char line[512];
    int count = 0;
    if (!file) {
        return 0;
    }
    while (fgets(line, sizeof line, file)) {
        /* "00-00: id : name : playback 1 : capture 1" */
        char *start, *end;
        if (!strstr(line, "capture")) {
            continue;
        }
        if (count++ != index) {
            continue;
        }
        start = strstr(line, " : ");
        start = start ? start + 3 : line;
        end = strstr(start, " : ");
        if (end) {
            *end = '\0';
        }
        snprintf(name, size, "%s", start);
        fclose(file);
        return 1;
    }
    fclose(file);
    return index < 0 ? count : 0;
}

unsigned int waveInGetNumDevs(void)
{
    char name[32];
    return (unsigned int)find_capture(-1, name, sizeof name);
}

unsigned int waveInGetDevCaps(unsigned int id, WAVEINCAPS *caps, unsigned int size)
{
    char name[32];
    if (!find_capture((int)id, name, sizeof name)) {
        return MMSYSERR_BADDEVICEID;
    }
    memset(caps, 0, size < sizeof *caps ? size : sizeof *caps);
    snprintf(caps->szPname, sizeof caps->szPname, "%s", name);
    caps->wChannels = 2;
    return 0;
}
