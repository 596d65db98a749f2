/* Stand-in for the usbio.dll of a USB digital I/O board (two input ports,
 * used as a foot pedal) on Linux/Mono.  The "device" is a text file at
 * $USBIO_STUB_FILE (default /tmp/usbio-pedal.txt) holding the two input port
 * bytes as hex numbers separated by white space, port 0 first, e.g. "FF 0F".
 * A 0 bit is a closed contact; edit the file to press a pedal. */
#define _POSIX_C_SOURCE 200809L

#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

static unsigned char out_ports[2];

static const char *pedal_path(void)
{
    const char *p = getenv("USBIO_STUB_FILE");
    return p && *p ? p : "/tmp/usbio-pedal.txt";
}

/* 0 when the board (file) is there, else -1. */
int uio_find(void)
{
    return access(pedal_path(), F_OK) == 0 ? 0 : -1;
}

/* Number of boards: 1 or 0. */
int uio_getdevs(void)
{
    return access(pedal_path(), F_OK) == 0 ? 1 : 0;
}

int uio_seldev(int dev)
{
    (void)dev;
    return 0;
}

/* The outputs go nowhere; the last value per port is kept. */
int uio_out(int port, unsigned char value, int flag)
{
    (void)flag;
    if (port != 0 && port != 1)
        return -1;
    out_ports[port] = value;
    return 0;
}

/* Reads one input port from the file.  -1 (value unchanged) for a missing
 * file or a bad port.  A file that is being rewritten (empty or cut short)
 * reads as it last read. */
int uio_inp(unsigned char *value, int port, int flag)
{
    static unsigned char last_in[2] = { 0xFF, 0xFF };
    (void)flag;
    if (!value || (port != 0 && port != 1))
        return -1;
    FILE *f = fopen(pedal_path(), "r");
    if (!f)
        return -1;
    unsigned int in[2];
    int parsed = fscanf(f, "%x %x", &in[0], &in[1]);
    fclose(f);
    if (parsed == 2 && in[0] <= 0xFF && in[1] <= 0xFF) {
        last_in[0] = (unsigned char)in[0];
        last_in[1] = (unsigned char)in[1];
    }
    *value = last_in[port];
    return 0;
}
