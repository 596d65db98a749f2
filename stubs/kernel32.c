/* Stand-in for the Windows kernel32.dll on Linux/Mono: the INI-file functions
 * GetPrivateProfileString and WritePrivateProfileString, ReadFile on a handle
 * handed out by the uusbd stand-in (a file descriptor of a FIFO), and Beep,
 * which prints a line to stdout instead of sounding. */
#define _GNU_SOURCE

#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* ------------------------------------------------------------------ */
/* INI files                                                           */
/* ------------------------------------------------------------------ */

/* One lock for all INI work: a write is read-modify-write of the whole file. */
static pthread_mutex_t ini_lock = PTHREAD_MUTEX_INITIALIZER;

/* Returns a malloc'd copy of path with every '\\' turned into '/'. */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    if (p)
        for (char *c = p; *c; c++)
            if (*c == '\\')
                *c = '/';
    return p;
}

/* Reads a whole file into a NUL-terminated malloc'd buffer.  Returns NULL
 * and leaves errno set if the file can't be read. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    size_t cap = 4096, n = 0;
    char *buf = malloc(cap);
    while (buf) {
        n += fread(buf + n, 1, cap - n - 1, f);
        if (n < cap - 1)
            break;
        char *bigger = realloc(buf, cap * 2);
        if (!bigger) {
            free(buf);
            buf = NULL;
            break;
        }
        buf = bigger;
        cap *= 2;
    }
    if (buf && ferror(f)) {
        free(buf);
        buf = NULL;
    }
    fclose(f);
    if (!buf)
        return NULL;
    buf[n] = '\0';
    *len = n;
    return buf;
}

static int is_blank(char c) { return c == ' ' || c == '\t'; }

/* Trims spaces and tabs from both ends of the text [*s, *s + *n). */
static void trim(const char **s, size_t *n)
{
    while (*n > 0 && is_blank(**s)) {
        (*s)++;
        (*n)--;
    }
    while (*n > 0 && is_blank((*s)[*n - 1]))
        (*n)--;
}

/* ASCII case-insensitive comparison of a counted string with a C string. */
static int name_equal(const char *s, size_t n, const char *name)
{
    if (strlen(name) != n)
        return 0;
    for (size_t i = 0; i < n; i++) {
        char a = s[i], b = name[i];
        if (a >= 'A' && a <= 'Z') a += 'a' - 'A';
        if (b >= 'A' && b <= 'Z') b += 'a' - 'A';
        if (a != b)
            return 0;
    }
    return 1;
}

/* Where a section and key were found in the file text (offsets, or -1). */
struct ini_spot {
    long section;     /* start of the [section] line */
    long section_end; /* end of the section's last non-blank line, after its line ending */
    long value;       /* start of the key's value (after '=' and blanks) */
    long value_text_end; /* end of the value as stored (before trailing blanks) */
    long line_end;    /* end of the key's line text (before its line ending) */
};

/* Scans the text for [app] and, in it, key.  Only the first section with a
 * matching name is used. */
static void ini_find(const char *buf, size_t len, const char *app,
                     const char *key, struct ini_spot *spot)
{
    spot->section = spot->section_end = spot->value = -1;
    int in_section = 0;
    size_t pos = 0;
    if (len >= 3 && memcmp(buf, "\xEF\xBB\xBF", 3) == 0)
        pos = 3; /* a UTF-8 byte order mark is not part of the first line */

    while (pos < len) {
        size_t start = pos;
        const char *nl = memchr(buf + pos, '\n', len - pos);
        size_t next = nl ? (size_t)(nl - buf) + 1 : len;
        size_t end = nl ? (size_t)(nl - buf) : len;
        if (end > start && buf[end - 1] == '\r')
            end--;
        pos = next;

        const char *s = buf + start;
        size_t n = end - start;
        trim(&s, &n);
        if (n == 0)
            continue;

        if (s[0] == '[') {
            if (in_section)
                return; /* the section ended without the key */
            const char *close = memchr(s, ']', n);
            if (!close)
                continue;
            const char *name = s + 1;
            size_t name_len = (size_t)(close - name);
            trim(&name, &name_len);
            if (name_equal(name, name_len, app)) {
                in_section = 1;
                spot->section = (long)start;
                spot->section_end = (long)next;
            }
            continue;
        }
        if (!in_section)
            continue;
        spot->section_end = (long)next;

        const char *eq = memchr(s, '=', n);
        if (!eq)
            continue;
        const char *k = s;
        size_t k_len = (size_t)(eq - s);
        trim(&k, &k_len);
        if (!name_equal(k, k_len, key))
            continue;

        const char *v = eq + 1;
        while (v < buf + end && is_blank(*v))
            v++;
        spot->value = (long)(v - buf);
        spot->value_text_end = (long)((s + n) - buf);
        if (spot->value_text_end < spot->value)
            spot->value_text_end = spot->value;
        spot->line_end = (long)end;
        return;
    }
}

/* Copies at most size-1 bytes of src into buf without splitting a UTF-8
 * character, NUL-terminates it and returns the number of bytes copied. */
static unsigned int copy_cut(char *buf, unsigned int size, const char *src, size_t n)
{
    if (!buf || size == 0)
        return 0;
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
            n--; /* src[n] would be cut off from its lead byte */
    }
    memcpy(buf, src, n);
    buf[n] = '\0';
    return (unsigned int)n;
}

unsigned int GetPrivateProfileString(const char *app, const char *key,
                                     const char *def, char *buf,
                                     unsigned int size, const char *file)
{
    if (!def)
        def = "";
    if (!app || !key || !file)
        return copy_cut(buf, size, def, strlen(def));

    char *path = unix_path(file);
    if (!path)
        return copy_cut(buf, size, def, strlen(def));

    pthread_mutex_lock(&ini_lock);
    size_t len = 0;
    char *text = read_all(path, &len);
    pthread_mutex_unlock(&ini_lock);
    free(path);

    unsigned int copied;
    struct ini_spot spot;
    if (text && (ini_find(text, len, app, key, &spot), spot.value >= 0))
        copied = copy_cut(buf, size, text + spot.value,
                          (size_t)(spot.value_text_end - spot.value));
    else
        copied = copy_cut(buf, size, def, strlen(def));
    free(text);
    return copied;
}

/* Writes the pieces to path through a temporary file beside it and a
 * rename, keeping the old file's permissions.  Returns 1 on success. */
static int write_pieces(const char *path, const char *pieces[], const size_t lens[], int count)
{
    size_t tmp_len = strlen(path) + 32;
    char *tmp = malloc(tmp_len);
    if (!tmp)
        return 0;
    snprintf(tmp, tmp_len, "%s.%ld.tmp", path, (long)getpid());

    int fd = open(tmp, O_WRONLY | O_CREAT | O_TRUNC | O_CLOEXEC, 0666);
    if (fd < 0) {
        free(tmp);
        return 0;
    }
    struct stat st;
    if (stat(path, &st) == 0)
        fchmod(fd, st.st_mode & 07777);

    int ok = 1;
    for (int i = 0; i < count && ok; i++) {
        size_t done = 0;
        while (done < lens[i]) {
            ssize_t w = write(fd, pieces[i] + done, lens[i] - done);
            if (w < 0 && errno == EINTR)
                continue;
            if (w <= 0) {
                ok = 0;
                break;
            }
            done += (size_t)w;
        }
    }
    if (close(fd) != 0)
        ok = 0;
    if (ok && rename(tmp, path) != 0)
        ok = 0;
    if (!ok)
        unlink(tmp);
    free(tmp);
    return ok;
}

int WritePrivateProfileString(const char *app, const char *key,
                              const char *value, const char *file)
{
    if (!app || !key || !value || !file)
        return 0;
    char *path = unix_path(file);
    if (!path)
        return 0;

    pthread_mutex_lock(&ini_lock);
    size_t len = 0;
    char *text = read_all(path, &len);
    int ok = 0;
    if (!text && errno == ENOENT) {
        text = strdup("");
        len = 0;
    }
    if (text) {
        /* New lines follow the file's own line endings; a new file gets CRLF
         * like the INI files the program ships with. */
        const char *eol = "\r\n";
        const char *nl = memchr(text, '\n', len);
        if (nl && (nl == text || nl[-1] != '\r'))
            eol = "\n";
        int ends_open = len > 0 && text[len - 1] != '\n';

        struct ini_spot spot;
        ini_find(text, len, app, key, &spot);

        const char *p[12];
        size_t n[12];
        int c = 0;
#define PIECE(s, l) (p[c] = (s), n[c] = (l), c++)
        if (spot.value >= 0) {
            /* Replace the value, keep the rest of the line and file. */
            PIECE(text, (size_t)spot.value);
            PIECE(value, strlen(value));
            PIECE(text + spot.line_end, len - (size_t)spot.line_end);
        } else if (spot.section >= 0) {
            /* Insert after the section's last non-blank line. */
            size_t at = (size_t)spot.section_end;
            PIECE(text, at);
            if (at == len && ends_open)
                PIECE(eol, strlen(eol));
            PIECE(key, strlen(key));
            PIECE("=", 1);
            PIECE(value, strlen(value));
            PIECE(eol, strlen(eol));
            PIECE(text + at, len - at);
        } else {
            /* Append a new section at the end of the file. */
            PIECE(text, len);
            if (ends_open)
                PIECE(eol, strlen(eol));
            PIECE("[", 1);
            PIECE(app, strlen(app));
            PIECE("]", 1);
            PIECE(eol, strlen(eol));
            PIECE(key, strlen(key));
            PIECE("=", 1);
            PIECE(value, strlen(value));
            PIECE(eol, strlen(eol));
        }
#undef PIECE
        ok = write_pieces(path, p, n, c);
        free(text);
    }
    pthread_mutex_unlock(&ini_lock);
    free(path);
    return ok;
}

/* ------------------------------------------------------------------ */
/* ReadFile                                                            */
/* ------------------------------------------------------------------ */

/* Mono's hook for interruptible waits: Thread.Abort of a thread waiting here
 * calls the installed callback.  Looked up at run time, so the library still
 * loads outside Mono; there, any signal ends the wait instead. */
typedef void (*install_interrupt_fn)(void (*callback)(void *), void *data, int *interrupted);
typedef void (*uninstall_interrupt_fn)(int *interrupted);
static install_interrupt_fn install_interrupt;
static uninstall_interrupt_fn uninstall_interrupt;
static pthread_key_t wake_key;
static pthread_once_t wake_once = PTHREAD_ONCE_INIT;

static void close_wake_pipe(void *p)
{
    int *wake = p;
    close(wake[0]);
    close(wake[1]);
    free(wake);
}

static void init_wake(void)
{
    pthread_key_create(&wake_key, close_wake_pipe);
    install_interrupt = (install_interrupt_fn)dlsym(RTLD_DEFAULT, "mono_thread_info_install_interrupt");
    uninstall_interrupt = (uninstall_interrupt_fn)dlsym(RTLD_DEFAULT, "mono_thread_info_uninstall_interrupt");
    if (!install_interrupt || !uninstall_interrupt)
        install_interrupt = NULL;
}

/* The calling thread's wake-up pipe, kept until the thread ends. */
static int *wake_pipe(void)
{
    int *wake = pthread_getspecific(wake_key);
    if (!wake) {
        wake = malloc(2 * sizeof(int));
        if (!wake || pipe(wake) != 0) {
            free(wake);
            return NULL;
        }
        fcntl(wake[0], F_SETFL, O_NONBLOCK);
        fcntl(wake[1], F_SETFL, O_NONBLOCK);
        fcntl(wake[0], F_SETFD, FD_CLOEXEC);
        fcntl(wake[1], F_SETFD, FD_CLOEXEC);
        pthread_setspecific(wake_key, wake);
    }
    return wake;
}

static void wake_reader(void *data)
{
    char c = 0;
    if (write((int)(intptr_t)data, &c, 1) < 0) {
        /* the pipe is full: the reader is being woken already */
    }
}

/* The handle is a FIFO descriptor from Uusbd_Open.  The wait is done in
 * 200 ms slices so that a deleted FIFO is noticed.  Thread.Abort ends the
 * call (through Mono's interrupt hook) so the managed thread can finish;
 * the signals of Mono's garbage collector do not. */
int ReadFile(intptr_t handle, void *buf, unsigned int n, unsigned int *nread,
             void *overlapped)
{
    (void)overlapped;
    if (nread)
        *nread = 0;
    if (handle < 3 || !buf)
        return 0;
    int fd = (int)handle;

    pthread_once(&wake_once, init_wake);
    int *wake = install_interrupt ? wake_pipe() : NULL;
    int interrupted = 0;
    char drain[16];
    if (wake) {
        while (read(wake[0], drain, sizeof drain) > 0)
            ;
        install_interrupt(wake_reader, (void *)(intptr_t)wake[1], &interrupted);
    }

    int ok = 0;
    while (!interrupted) {
        struct pollfd pfd[2] = { { .fd = fd, .events = POLLIN },
                                 { .fd = wake ? wake[0] : -1, .events = POLLIN } };
        int r = poll(pfd, 2, 200);
        if (r < 0) {
            if (errno == EINTR && wake)
                continue; /* a garbage-collector signal */
            break;        /* EINTR outside Mono, or a bad descriptor */
        }
        if (pfd[1].revents)
            break;        /* Thread.Abort */
        if (r == 0) {
            struct stat st;
            if (fstat(fd, &st) != 0 || st.st_nlink == 0)
                break;    /* the FIFO was deleted */
            continue;
        }
        if (pfd[0].revents & (POLLERR | POLLNVAL))
            break;
        ssize_t got = read(fd, buf, n);
        if (got < 0 && errno == EAGAIN)
            continue;     /* another thread took the report */
        if (got > 0) {
            if (nread)
                *nread = (unsigned int)got;
            ok = 1;
        }
        break;
    }
    if (wake)
        uninstall_interrupt(&interrupted);
    return ok;
}

/* ------------------------------------------------------------------ */
/* Beep                                                                */
/* ------------------------------------------------------------------ */

/* Stands in for the sound device: reports the tone and takes as long as
 * the tone would. */
int Beep(unsigned int freq, unsigned int ms)
{
    printf("Beep: %u Hz %u ms\n", freq, ms);
    fflush(stdout);
    struct timespec t = { .tv_sec = ms / 1000, .tv_nsec = (long)(ms % 1000) * 1000000L };
    while (nanosleep(&t, &t) != 0 && errno == EINTR)
        ;
    return 1;
}
