/* STAND-IN: a plain replacement for the Win32 API calls (user32.dll, kernel32.dll) that the
 * programs declare, for running under Mono, where a dllmap in UtilLib.dll.config and
 * IGCGeFlight.exe.config maps those names to this library (libwin32.so beside the assemblies).
 * Window look-ups find no foreign window, window moves succeed and do nothing, memory calls
 * allocate and free, and the performance counter reads a monotonic clock. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef intptr_t HANDLE;

HANDLE FindWindow(const void *className, const void *windowName) { return 0; }
HANDLE FindWindowEx(HANDLE parent, HANDLE after, const void *className, const void *windowName) { return 0; }
intptr_t SendMessage(HANDLE hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
intptr_t PostMessage(HANDLE hwnd, int msg, intptr_t wParam, intptr_t lParam) { return 1; }
HANDLE GetParent(HANDLE hwnd) { return 0; }
HANDLE SetParent(HANDLE child, HANDLE parent) { return 0; }
int SetForegroundWindow(HANDLE hwnd) { return 0; }
int ShowWindow(HANDLE hwnd, int cmdShow) { return 1; }
int SetWindowPos(HANDLE hwnd, HANDLE after, int x, int y, int cx, int cy, unsigned flags) { return 1; }
int EnumChildWindows(HANDLE hwnd, void *callback, int lParam) { return 0; }
unsigned RegisterWindowMessage(const void *name) { return 0xC000; }

int GetWindowRect(HANDLE hwnd, int32_t *rect)
{
    memset(rect, 0, 4 * sizeof(int32_t));
    return 1;
}

int GetWindowText(HANDLE hwnd, void *buffer, int size)
{
    if (size > 0) memset(buffer, 0, 2);
    return 0;
}

void *LocalAlloc(int flags, int size)
{
    return (flags & 0x40) ? calloc(1, size) : malloc(size);
}

void *LocalFree(void *p)
{
    free(p);
    return NULL;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}

int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}
