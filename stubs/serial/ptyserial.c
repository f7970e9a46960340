/* STAND-IN for a serial device: preloaded (LD_PRELOAD) into Mono, it lets SerialPort open a
 * pseudo-terminal, such as one end of a socat pty pair, in place of a serial port. A pty has no
 * modem lines, so the modem-line ioctls that SerialPort sends on opening fail there; for a pty
 * they succeed here and do nothing. Every other call goes to the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) memset(arg, 0, sizeof(int));
        errno = 0;
        return 0;
    }
    return result;
}
