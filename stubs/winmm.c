/* Stand-in for the Windows winmm.dll on Linux/Mono: PlaySound, standing in
 * for the sound device by printing what would be played to stdout. */
#define _POSIX_C_SOURCE 200809L

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* Prints "PlaySound: <file> flags=<n>" (or "PlaySound: stop" for a NULL
 * file).  Returns 1 if the file exists (backslashes read as '/'), else 0;
 * stopping always succeeds. */
int PlaySound(const char *file, int hmod, int flags)
{
    (void)hmod;
    if (!file) {
        printf("PlaySound: stop\n");
        fflush(stdout);
        return 1;
    }
    char *path = strdup(file);
    if (!path)
        return 0;
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    printf("PlaySound: %s flags=%d\n", path, flags);
    fflush(stdout);
    int exists = access(path, F_OK) == 0;
    free(path);
    return exists;
}
