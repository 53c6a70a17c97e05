/*
 * libserialcomm.so - stands in for the Win32 (kernel32) serial-port functions that
 * GSMEngine.Comm.SerialCommAPI declares: CreateFile, GetCommState, BuildCommDCB, SetCommState,
 * GetCommTimeouts, SetCommTimeouts, SetupComm, CloseHandle, ReadFile, WriteFile,
 * ClearCommError and PurgeComm, written over POSIX termios so that GSMEngine runs under Mono
 * on Linux. GSMEngine.dll.config (next to GSMEngine.dll) maps kernel32.dll to this library.
 *
 * Port names: CreateFile("COMn") opens the device path held in the environment variable
 * SERIALCOMM_COMn (for example SERIALCOMM_COM3=/tmp/gsm-modem-pty, the link made by
 * stubs/gsm-modem); when that is unset it opens /dev/ttyS<n-1>. Any other name is opened as
 * a path. A handle is the file descriptor; the calls are synchronous, as without overlapped I/O.
 */
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

typedef struct {
	uint32_t DCBlength, BaudRate, Flags;
	uint16_t wReserved, XonLim, XoffLim;
	uint8_t ByteSize, Parity, StopBits;
	char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
	uint16_t wReserved1;
} DCB;

typedef struct {
	uint32_t ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant,
		WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

#define MAXDWORD 0xFFFFFFFFu
#define MAXFD 1024
#define F_OUTXCTSFLOW 0x4u	/* DCB flag bits */
#define F_OUTX 0x100u
#define F_INX 0x200u

static COMMTIMEOUTS timeouts[MAXFD];	/* per handle, zero (no timeouts) when opened */

static const struct { uint32_t baud; speed_t speed; } speeds[] = {
	{300, B300}, {1200, B1200}, {2400, B2400}, {4800, B4800}, {9600, B9600},
	{19200, B19200}, {38400, B38400}, {57600, B57600}, {115200, B115200}};
#define NSPEEDS (sizeof speeds / sizeof speeds[0])

static int valid(intptr_t h) { return h >= 0 && h < MAXFD && fcntl((int)h, F_GETFD) != -1; }

static long long now_ms(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return (long long)t.tv_sec * 1000 + t.tv_nsec / 1000000;
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
	uint32_t disposition, uint32_t flags, void *templ)
{
	char var[64], path[64];
	const char *dev = name;
	if (strncmp(name, "\\\\.\\", 4) == 0) name += 4;
	if (strncasecmp(name, "COM", 3) == 0 && isdigit((unsigned char)name[3]) && strlen(name) < 40) {
		snprintf(var, sizeof var, "SERIALCOMM_COM%s", name + 3);
		snprintf(path, sizeof path, "/dev/ttyS%d", atoi(name + 3) - 1);
		dev = getenv(var) ? getenv(var) : path;
	}
	int mode = (access & 0x80000000u) && (access & 0x40000000u) ? O_RDWR : (access & 0x40000000u) ? O_WRONLY : O_RDONLY;
	int fd = open(dev, mode | O_NOCTTY | O_NONBLOCK);
	if (fd >= MAXFD) { close(fd); errno = EMFILE; fd = -1; }
	if (fd < 0) return -1;
	memset(&timeouts[fd], 0, sizeof timeouts[fd]);
	return fd;
}

int CloseHandle(intptr_t h) { return valid(h) && close((int)h) == 0; }

int GetCommState(intptr_t h, DCB *dcb)
{
	struct termios t;
	if (!valid(h) || tcgetattr((int)h, &t) != 0) return 0;
	memset(dcb, 0, sizeof *dcb);
	dcb->DCBlength = sizeof *dcb;
	dcb->Flags = 1;	/* fBinary */
	for (size_t i = 0; i < NSPEEDS; i++)
		if (speeds[i].speed == cfgetospeed(&t)) dcb->BaudRate = speeds[i].baud;
	tcflag_t cs = t.c_cflag & CSIZE;
	dcb->ByteSize = cs == CS5 ? 5 : cs == CS6 ? 6 : cs == CS7 ? 7 : 8;
	if (t.c_cflag & PARENB) {
		dcb->Flags |= 2;	/* fParity */
		dcb->Parity = (t.c_cflag & CMSPAR) ? ((t.c_cflag & PARODD) ? 3 : 4) : ((t.c_cflag & PARODD) ? 1 : 2);
	}
	dcb->StopBits = (t.c_cflag & CSTOPB) ? 2 : 0;
	if (t.c_cflag & CRTSCTS) dcb->Flags |= F_OUTXCTSFLOW;
	if (t.c_iflag & IXON) dcb->Flags |= F_OUTX;
	if (t.c_iflag & IXOFF) dcb->Flags |= F_INX;
	dcb->XonChar = t.c_cc[VSTART];
	dcb->XoffChar = t.c_cc[VSTOP];
	return 1;
}

/* Reads "baud=B parity=N|O|E|M|S data=5..8 stop=1|1.5|2", and "xon=on|off octs=on|off" for flow
   control, into the DCB; "odsr", "rts" and "dtr" are taken without effect, termios having no DSR
   flow control and CRTSCTS following octs. Other text fails. */
int BuildCommDCB(const char *def, DCB *dcb)
{
	char buf[256], *save, *tok;
	snprintf(buf, sizeof buf, "%s", def);
	for (tok = strtok_r(buf, " ", &save); tok; tok = strtok_r(NULL, " ", &save)) {
		char *v = strchr(tok, '=');
		if (!v) return 0;
		*v++ = 0;
		if (!strcasecmp(tok, "baud")) dcb->BaudRate = (uint32_t)strtoul(v, NULL, 10);
		else if (!strcasecmp(tok, "parity")) {
			const char *p = strchr("NOEMS", toupper((unsigned char)v[0]));
			if (!v[0] || !p) return 0;
			dcb->Parity = (uint8_t)(p - "NOEMS");
			dcb->Flags = dcb->Parity ? dcb->Flags | 2 : dcb->Flags & ~2u;
		}
		else if (!strcasecmp(tok, "data")) {
			int d = atoi(v);
			if (d < 5 || d > 8) return 0;
			dcb->ByteSize = (uint8_t)d;
		}
		else if (!strcasecmp(tok, "stop")) {
			if (!strcmp(v, "1")) dcb->StopBits = 0;
			else if (!strcmp(v, "1.5")) dcb->StopBits = 1;
			else if (!strcmp(v, "2")) dcb->StopBits = 2;
			else return 0;
		}
		else if (!strcasecmp(tok, "xon")) dcb->Flags = !strcasecmp(v, "on") ? dcb->Flags | F_OUTX | F_INX : dcb->Flags & ~(F_OUTX | F_INX);
		else if (!strcasecmp(tok, "octs")) dcb->Flags = !strcasecmp(v, "on") ? dcb->Flags | F_OUTXCTSFLOW : dcb->Flags & ~F_OUTXCTSFLOW;
		else if (strcasecmp(tok, "odsr") && strcasecmp(tok, "rts") && strcasecmp(tok, "dtr")) return 0;
	}
	return 1;
}

int SetCommState(intptr_t h, DCB *dcb)
{
	struct termios t;
	size_t i;
	if (!valid(h) || tcgetattr((int)h, &t) != 0) return 0;
	for (i = 0; i < NSPEEDS && speeds[i].baud != dcb->BaudRate; i++);
	if (i == NSPEEDS) { errno = EINVAL; return 0; }
	cfmakeraw(&t);
	cfsetispeed(&t, speeds[i].speed);
	cfsetospeed(&t, speeds[i].speed);
	t.c_cflag &= ~(CSIZE | PARENB | PARODD | CMSPAR | CSTOPB | CRTSCTS);
	t.c_cflag |= CLOCAL | CREAD;
	t.c_cflag |= dcb->ByteSize == 5 ? CS5 : dcb->ByteSize == 6 ? CS6 : dcb->ByteSize == 7 ? CS7 : CS8;
	if (dcb->Parity) t.c_cflag |= PARENB | (dcb->Parity == 1 || dcb->Parity == 3 ? PARODD : 0) | (dcb->Parity >= 3 ? CMSPAR : 0);
	if (dcb->StopBits) t.c_cflag |= CSTOPB;	/* 1.5 and 2 */
	if (dcb->Flags & F_OUTXCTSFLOW) t.c_cflag |= CRTSCTS;
	t.c_iflag &= ~(IXON | IXOFF);
	if (dcb->Flags & F_OUTX) t.c_iflag |= IXON;
	if (dcb->Flags & F_INX) t.c_iflag |= IXOFF;
	t.c_cc[VMIN] = 0;
	t.c_cc[VTIME] = 0;
	return tcsetattr((int)h, TCSANOW, &t) == 0;
}

int GetCommTimeouts(intptr_t h, COMMTIMEOUTS *t)
{
	if (!valid(h)) return 0;
	*t = timeouts[h];
	return 1;
}

int SetCommTimeouts(intptr_t h, COMMTIMEOUTS *t)
{
	if (!valid(h)) return 0;
	timeouts[h] = *t;
	return 1;
}

/* The kernel keeps its own queues; the sizes are only advice, as on Win32. */
int SetupComm(intptr_t h, uint32_t in, uint32_t out) { return valid(h); }

/* Waits as Win32 does: a total timeout of multiplier * n + constant (none when both are 0),
   an interval timeout between bytes (none when 0), and MAXDWORD interval with zero totals
   returning at once with what has arrived. A timeout is not an error: fewer bytes are read. */
int ReadFile(intptr_t h, uint8_t *buf, uint32_t n, uint32_t *got, void *overlapped)
{
	*got = 0;
	if (!valid(h)) return 0;
	COMMTIMEOUTS *c = &timeouts[h];
	int total = c->ReadTotalTimeoutMultiplier || c->ReadTotalTimeoutConstant;
	int now = c->ReadIntervalTimeout == MAXDWORD && !total;
	long long interval = c->ReadIntervalTimeout == MAXDWORD ? 0 : c->ReadIntervalTimeout;
	long long deadline = now_ms() + (long long)c->ReadTotalTimeoutMultiplier * n + c->ReadTotalTimeoutConstant;
	while (*got < n) {
		long long wait = -1;
		if (total) { wait = deadline - now_ms(); if (wait < 0) wait = 0; }
		if (interval && *got > 0 && (wait < 0 || wait > interval)) wait = interval;
		if (now) wait = 0;
		struct pollfd p = {(int)h, POLLIN, 0};
		int r = poll(&p, 1, (int)wait);
		if (r < 0 && errno == EINTR) continue;
		if (r < 0) return 0;
		if (r == 0) return 1;
		ssize_t k = read((int)h, buf + *got, n - *got);
		if (k < 0 && (errno == EINTR || errno == EAGAIN)) continue;
		if (k < 0) return 0;
		if (k == 0) return 1;
		*got += (uint32_t)k;
		if (now) return 1;
	}
	return 1;
}

/* A total timeout of multiplier * n + constant (none when both are 0). */
int WriteFile(intptr_t h, const uint8_t *buf, uint32_t n, uint32_t *done, void *overlapped)
{
	*done = 0;
	if (!valid(h)) return 0;
	COMMTIMEOUTS *c = &timeouts[h];
	int total = c->WriteTotalTimeoutMultiplier || c->WriteTotalTimeoutConstant;
	long long deadline = now_ms() + (long long)c->WriteTotalTimeoutMultiplier * n + c->WriteTotalTimeoutConstant;
	while (*done < n) {
		long long wait = -1;
		if (total) { wait = deadline - now_ms(); if (wait < 0) wait = 0; }
		struct pollfd p = {(int)h, POLLOUT, 0};
		int r = poll(&p, 1, (int)wait);
		if (r < 0 && errno == EINTR) continue;
		if (r < 0) return 0;
		if (r == 0) return 1;
		ssize_t k = write((int)h, buf + *done, n - *done);
		if (k < 0 && (errno == EINTR || errno == EAGAIN)) continue;
		if (k < 0) return 0;
		*done += (uint32_t)k;
	}
	return 1;
}

/* termios reports no line errors after the fact, so there are none to clear. */
int ClearCommError(intptr_t h, uint32_t *errors, void *stat)
{
	*errors = 0;
	return valid(h);
}

/* PURGE_TXCLEAR (4) and PURGE_RXCLEAR (8) discard unsent output and unread input. */
int PurgeComm(intptr_t h, uint32_t flags)
{
	int rx = flags & 8, tx = flags & 4;
	if (!valid(h)) return 0;
	if (!rx && !tx) return 1;
	return tcflush((int)h, rx && tx ? TCIOFLUSH : rx ? TCIFLUSH : TCOFLUSH) == 0;
}
