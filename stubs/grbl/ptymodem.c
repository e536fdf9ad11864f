/* GRBL stand-in helper: an LD_PRELOAD library for running LGrbl against stubs/grbl/grbl.py. Mono's
   SerialPort.Open sets the DTR and RTS modem lines, which a pseudo-terminal doesn't have, and fails
   with "Inappropriate ioctl for device". This lets only the modem-line ioctls (TIOCMGET, TIOCMSET,
   TIOCMBIS, TIOCMBIC) succeed where they fail on a pseudo-terminal (a character device with a pty
   slave's major number); every other call is passed on unchanged.
   Build: gcc -shared -fPIC -o stubs/grbl/libptymodem.so stubs/grbl/ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    struct stat st;
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143)
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
