/* Stand-in for the uusbd.dll USB driver on Linux/Mono.  The "device" is a
 * named pipe (FIFO) at $UUSBD_STUB_FIFO (default /tmp/uusbd-keypad.fifo)
 * carrying 8-byte keyboard reports (bytes 2..7 hold the key codes pressed).
 * A handle is the FIFO's file descriptor, and the pipe handle is the same
 * descriptor, read by the kernel32 stand-in's ReadFile. */
#define _POSIX_C_SOURCE 200809L

#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <unistd.h>

#define UU_CHECK_OK       0
#define UU_CHECK_NOTOPEN  1
#define UU_CHECK_NODEVICE 2

static const char *fifo_path(void)
{
    const char *p = getenv("UUSBD_STUB_FIFO");
    return p && *p ? p : "/tmp/uusbd-keypad.fifo";
}

/* Opens the FIFO read-write, so there is always a writer and reads never see
 * end-of-file while outside writers come and go, and non-blocking, so that a
 * reader that another thread beat to a report goes back to waiting in
 * ReadFile.  -1 if there is no FIFO. */
intptr_t Uusbd_Open(void)
{
    struct stat st;
    const char *path = fifo_path();
    if (stat(path, &st) != 0 || !S_ISFIFO(st.st_mode))
        return -1;
    int fd = open(path, O_RDWR | O_NONBLOCK | O_CLOEXEC);
    return fd < 0 ? -1 : fd;
}

/* The device-matching arguments have nothing to match here. */
intptr_t Uusbd_Open_mask(unsigned int flag, unsigned char cls,
                         unsigned char subcls, unsigned short vendor,
                         unsigned short product, unsigned char bcd)
{
    (void)flag;
    (void)cls;
    (void)subcls;
    (void)vendor;
    (void)product;
    (void)bcd;
    return Uusbd_Open();
}

intptr_t Uusbd_Close(intptr_t h)
{
    if (h > 2)
        close((int)h);
    return 0;
}

intptr_t Uusbd_OpenPipe(intptr_t husb, unsigned char if_num, unsigned char pipe_num)
{
    (void)if_num;
    (void)pipe_num;
    return husb;
}

/* NOTOPEN for no handle; NODEVICE once the FIFO is gone (or replaced). */
unsigned int Uusbd_Check(intptr_t h)
{
    struct stat st;
    if (h < 3)
        return UU_CHECK_NOTOPEN;
    if (stat(fifo_path(), &st) != 0)
        return UU_CHECK_NODEVICE;
    if (fstat((int)h, &st) != 0 || st.st_nlink == 0)
        return UU_CHECK_NODEVICE;
    return UU_CHECK_OK;
}

int Uusbd_ResetPipe(intptr_t h)
{
    (void)h;
    return 1;
}

int Uusbd_ResetDevice(intptr_t h)
{
    (void)h;
    return 1;
}
