/*
 * Stand-in shim for serial devices on pseudo-terminals (not part of the product).
 * Mono's SerialPort.Open sets the modem lines with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC; on a pty
 * these answer ENOTTY and the open fails. Loaded with LD_PRELOAD, this library answers those four
 * ioctls with success and no lines set, so the programs reach the device stand-ins over a socat pty pair.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
