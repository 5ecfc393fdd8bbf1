/* Stand-in for Windows' kernel32.dll SetLocalTime, for running Form1 under Mono on Linux.
   It does not touch the machine's clock: it writes the time it was asked to set to stderr
   and returns nonzero, or 0 when the fields are not a valid date and time.
   Build: gcc -shared -fPIC -o stubs/libkernel32.so stubs/kernel32.c */
#include <stdio.h>

typedef struct {
    short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *t)
{
    static const int days[] = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    int leap = (t->wYear % 4 == 0 && t->wYear % 100 != 0) || t->wYear % 400 == 0;
    if (t->wYear < 1601 || t->wYear > 30827 || t->wMonth < 1 || t->wMonth > 12 || t->wDay < 1
        || t->wDay > days[t->wMonth - 1] - (t->wMonth == 2 && !leap) || t->wHour < 0 || t->wHour > 23
        || t->wMinute < 0 || t->wMinute > 59 || t->wSecond < 0 || t->wSecond > 59
        || t->wMilliseconds < 0 || t->wMilliseconds > 999)
        return 0;
    fprintf(stderr, "SetLocalTime: %04d-%02d-%02d %02d:%02d:%02d.%03d\n", t->wYear, t->wMonth, t->wDay,
            t->wHour, t->wMinute, t->wSecond, t->wMilliseconds);
    return 1;
}
