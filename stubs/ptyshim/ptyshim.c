/*
 * Stand-in serial port (test tool, not product code): an LD_PRELOAD shim that lets Mono's
 * SerialPort open a pseudo-terminal (socat PTY,link=COM7) as if it were a USB serial port.
 * SerialPort.Open sets DTR/RTS with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses
 * (ENOTTY). For pty slaves this keeps the modem-line bits per descriptor instead; every other
 * call goes to the real ioctl.
 *
 *   gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl
 *   LD_PRELOAD=$PWD/ptyshim.so mono program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

#define MAX_FDS 4096

static int lines[MAX_FDS];

/* Unix98 pty slaves (/dev/pts/N) have the majors 136 to 143 */
static int is_pty(int fd)
{
	struct stat st;
	return fd >= 0 && fd < MAX_FDS && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
		&& major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result, saved;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

	result = real_ioctl(fd, request, arg);
	if (result != -1)
		return result;

	saved = errno;
	if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
		&& arg != NULL && is_pty(fd)) {
		switch (request) {
		/* the far end is there: CTS, DSR and carrier are up */
		case TIOCMGET: *(int *)arg = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR; break;
		case TIOCMSET: lines[fd] = *(int *)arg; break;
		case TIOCMBIS: lines[fd] |= *(int *)arg; break;
		case TIOCMBIC: lines[fd] &= ~*(int *)arg; break;
		}
		return 0;
	}
	errno = saved;
	return result;
}
