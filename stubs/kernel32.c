/* Stand-in for Windows' kernel32.dll SetLocalTime, for running Form1 under Mono on Linux.
   It does not touch the machine's clock: it writes the time it was asked to set to stderr
   and returns nonzero, as SetLocalTime does when it succeeds.
   Build: gcc -shared -fPIC -o stubs/libkernel32.so stubs/kernel32.c */
#include <stdio.h>

typedef struct {
    short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *t)
{
    fprintf(stderr, "SetLocalTime: %04d-%02d-%02d %02d:%02d:%02d.%03d\n", t->wYear, t->wMonth, t->wDay,
            t->wHour, t->wMinute, t->wSecond, t->wMilliseconds);
    return 1;
}
