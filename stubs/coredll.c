/* Stand-in for the device's coredll.dll: the window in front comes from foreground.txt in the
   working folder, and every effect on the device is appended as one line to device.log. */
#include <stdarg.h>
#include <stdio.h>
#include <string.h>

#define FOREGROUND_WINDOW ((void *)1)

static void logLine(const char *format, ...)
{
    va_list args;
    FILE *log = fopen("device.log", "a");
    if (!log)
        return;
    va_start(args, format);
    vfprintf(log, format, args);
    va_end(args);
    fputc('\n', log);
    fclose(log);
}

/* class of the window in front, "" when there is none */
static void foregroundClass(char *buf, int size)
{
    FILE *file = fopen("foreground.txt", "r");
    buf[0] = '\0';
    if (!file)
        return;
    if (!fgets(buf, size, file))
        buf[0] = '\0';
    fclose(file);
    buf[strcspn(buf, "\r\n")] = '\0';
}

void *GetForegroundWindow(void)
{
    return FOREGROUND_WINDOW;
}

void *FindWindowW(const char *className, const char *windowName)
{
    char front[256];
    foregroundClass(front, sizeof front);
    return className && front[0] && strcmp(className, front) == 0 ? FOREGROUND_WINDOW : 0;
}

int GetClassName(void *hWnd, char *buf, int maxCount)
{
    if (maxCount <= 0)
        return 0;
    foregroundClass(buf, hWnd == FOREGROUND_WINDOW ? maxCount : 1);
    return (int)strlen(buf);
}

int ShowWindow(void *hWnd, int cmdShow)
{
    logLine("ShowWindow %d", cmdShow);
    return 1;
}

int SetSystemPowerState(const char *state, int stateFlags, int options)
{
    logLine("SetSystemPowerState %#x", stateFlags);
    return 0;
}

int PlaySound(const char *sound, void *module, int flags)
{
    logLine("PlaySound %s", sound ? sound : "");
    return 1;
}

typedef struct
{
    int LedNum;
    int OffOnBlink;
    int TotalCycleTime;
    int OnTime;
    int OffTime;
    int MetaCycleOn;
    int MetaCycleOff;
} NLED_SETTINGS_INFO;

int NLedSetDevice(short id, NLED_SETTINGS_INFO *settings)
{
    logLine("NLedSetDevice %d %d", settings->LedNum, settings->OffOnBlink);
    return 1;
}

#define KEYEVENTF_KEYUP 0x0002

void keybd_event(unsigned char vk, unsigned char scan, int flags, int extraInfo)
{
    logLine("keybd_event %#x %s", vk, (flags & KEYEVENTF_KEYUP) ? "up" : "down");
}
