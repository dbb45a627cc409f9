/* Stand-in for the modem lines of a serial cable (libserialpty.so, preloaded by start.sh): a
 * pseudo-terminal, such as the one stubs/serial/cable.sh links under a serial port's name, has no
 * modem lines, so Mono's SerialPort.Open fails on its TIOCMGET/TIOCMSET ("Inappropriate ioctl
 * for device"). Where the terminal refuses them, the line calls are answered here: the lines the
 * program sets (DTR, RTS) are kept per descriptor, and the other side's lines (CTS, DSR, CD) are
 * up, as with a cable whose other end is ready. Every other call goes to the C library. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 4096

static int lines[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result, *value;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (next == NULL)
        next = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = next(fd, request, arg);
    if (result == 0 || errno != ENOTTY || fd < 0 || fd >= MAX_FD || !isatty(fd)
        || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
        return result;
    value = arg;
    if (request == TIOCMGET)
        *value = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
    else if (request == TIOCMSET)
        lines[fd] = *value & (TIOCM_DTR | TIOCM_RTS);
    else if (request == TIOCMBIS)
        lines[fd] |= *value & (TIOCM_DTR | TIOCM_RTS);
    else
        lines[fd] &= ~*value;
    errno = 0;
    return 0;
}
