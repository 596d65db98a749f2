/* Stand-in for the Windows user32.dll on Linux/Mono, working on the X display
 * ($DISPLAY) through Xlib and the XTest extension: the foreground window and
 * its process id, title and visibility; keyboard input (SendInput,
 * keybd_event, MapVirtualKey); and ReleaseCapture / SendMessage, which do
 * nothing here. */
#define _POSIX_C_SOURCE 200809L

#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/extensions/XRes.h>
#include <X11/extensions/XTest.h>

/* ------------------------------------------------------------------ */
/* The display                                                         */
/* ------------------------------------------------------------------ */

/* One Display of our own, opened on first use; every call holds the lock,
 * since the program calls in from several threads. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static int have_xtest;

/* X errors: Xlib has one error handler per process, and Mono's WinForms sets
 * its own for its own Display.  Ours is set only while one of our calls runs;
 * it ignores errors on our Display and passes any other to the handler it
 * replaced. */
static XErrorHandler previous_handler;

static int on_x_error(Display *d, XErrorEvent *e)
{
    if (d == dpy)
        return 0; /* e.g. BadWindow for a stale id: the call just fails */
    return previous_handler ? previous_handler(d, e) : 0;
}

/* Takes the lock, opens the display if needed and sets our error handler.
 * Returns the display, or NULL (lock released) when there is none. */
static Display *begin(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy) {
        dpy = XOpenDisplay(NULL);
        if (dpy) {
            int ev, err, major, minor;
            have_xtest = XTestQueryExtension(dpy, &ev, &err, &major, &minor);
        }
    }
    if (!dpy) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    XErrorHandler old = XSetErrorHandler(on_x_error);
    if (old != on_x_error)
        previous_handler = old;
    return dpy;
}

/* Lets pending errors of our requests arrive, puts back the previous error
 * handler and releases the lock. */
static void end(void)
{
    XSync(dpy, False);
    XSetErrorHandler(previous_handler);
    pthread_mutex_unlock(&lock);
}

/* ------------------------------------------------------------------ */
/* Windows                                                             */
/* ------------------------------------------------------------------ */

intptr_t GetForegroundWindow(void)
{
    if (!begin())
        return 0;
    Window focus = None, root, parent, *children;
    unsigned int count;
    int revert;
    XGetInputFocus(dpy, &focus, &revert);
    Window top = 0;
    if (focus != None && focus != PointerRoot) {
        /* Walk up to the child of the root: the top-level (or WM frame). */
        Window w = focus;
        while (XQueryTree(dpy, w, &root, &parent, &children, &count)) {
            if (children)
                XFree(children);
            if (w == root)
                break; /* the focus is on the root itself */
            if (parent == root || parent == None) {
                top = w;
                break;
            }
            w = parent;
        }
    }
    end();
    return (intptr_t)top;
}

/* Reads a 32-bit CARDINAL property (such as _NET_WM_PID); 0 if absent. */
static unsigned long cardinal_property(Window w, Atom name)
{
    Atom type;
    int format;
    unsigned long items, after;
    unsigned char *data = NULL;
    unsigned long value = 0;
    if (XGetWindowProperty(dpy, w, name, 0, 1, False, XA_CARDINAL, &type,
                           &format, &items, &after, &data) == Success
        && data && type == XA_CARDINAL && format == 32 && items == 1)
        value = *(unsigned long *)data; /* Xlib hands 32-bit items as longs */
    if (data)
        XFree(data);
    return value;
}

/* The process id set on w or, failing that, on its first descendant
 * (depth-first) that has one; 0 if none. */
static unsigned long find_pid(Window w, Atom name)
{
    unsigned long pid = cardinal_property(w, name);
    Window root, parent, *children = NULL;
    unsigned int count = 0;
    if (pid == 0 && XQueryTree(dpy, w, &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && pid == 0; i++)
            pid = find_pid(children[i], name);
    }
    if (children)
        XFree(children);
    return pid;
}

/* The program's own window: w itself, or under a window manager's frame the
 * descendant that carries WM_STATE; w if there is none. */
static Window client_window(Window w, Atom wm_state)
{
    Atom type;
    int format;
    unsigned long items, after;
    unsigned char *data = NULL;
    Window found = 0, root, parent, *children = NULL;
    unsigned int count = 0;
    if (XGetWindowProperty(dpy, w, wm_state, 0, 0, False, AnyPropertyType, &type,
                           &format, &items, &after, &data) == Success && type != None)
        found = w;
    if (data)
        XFree(data);
    if (!found && XQueryTree(dpy, w, &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && !found; i++)
            found = client_window(children[i], wm_state);
    }
    if (children)
        XFree(children);
    return found;
}

/* The process of the X client that made w, from the X-Resource extension,
 * for windows without _NET_WM_PID (Mono's own, for one); 0 if unknown. */
static unsigned long client_pid(Window w)
{
    XResClientIdSpec spec = { w, XRES_CLIENT_ID_PID_MASK };
    long count = 0;
    XResClientIdValue *ids = NULL;
    unsigned long pid = 0;
    if (XResQueryClientIds(dpy, 1, &spec, &count, &ids) == Success) {
        for (long i = 0; i < count && pid == 0; i++) {
            pid_t p = XResGetClientPid(&ids[i]);
            if (p > 0)
                pid = (unsigned long)p;
        }
        XResClientIdsDestroy(count, ids);
    }
    return pid;
}

int GetWindowThreadProcessId(intptr_t hwnd, unsigned int *pid)
{
    unsigned long found = 0;
    if (hwnd != 0 && begin()) {
        found = find_pid((Window)hwnd, XInternAtom(dpy, "_NET_WM_PID", False));
        if (found == 0) {
            Window client = client_window((Window)hwnd, XInternAtom(dpy, "WM_STATE", False));
            found = client_pid(client ? client : (Window)hwnd);
        }
        end();
    }
    if (pid)
        *pid = (unsigned int)found;
    return (int)found; /* no threads here: the pid doubles as the thread id */
}

/* The title of w, from _NET_WM_NAME (UTF-8) or else WM_NAME, as a malloc'd
 * string; NULL if w has no non-empty title. */
static char *window_name(Window w)
{
    Atom type;
    int format;
    unsigned long items, after;
    unsigned char *data = NULL;
    char *name = NULL;
    Atom utf8 = XInternAtom(dpy, "UTF8_STRING", False);
    if (XGetWindowProperty(dpy, w, XInternAtom(dpy, "_NET_WM_NAME", False), 0,
                           65536 / 4, False, utf8, &type, &format, &items,
                           &after, &data) == Success
        && data && type == utf8 && format == 8 && items > 0) {
        name = malloc(items + 1);
        if (name) {
            memcpy(name, data, items);
            name[items] = '\0';
        }
    }
    if (data)
        XFree(data);
    if (!name) {
        /* WM_NAME may be STRING, COMPOUND_TEXT (xterm) or UTF8_STRING;
         * Xlib converts it to UTF-8. */
        XTextProperty prop;
        char **list = NULL;
        int count = 0;
        if (XGetWMName(dpy, w, &prop) && prop.value) {
            if (Xutf8TextPropertyToTextList(dpy, &prop, &list, &count) >= 0
                && list && count > 0 && list[0][0])
                name = strdup(list[0]);
            if (list)
                XFreeStringList(list);
            XFree(prop.value);
        }
    }
    return name;
}

/* The title of w or of its first descendant (depth-first) that has one. */
static char *find_name(Window w)
{
    char *name = window_name(w);
    Window root, parent, *children = NULL;
    unsigned int count = 0;
    if (!name && XQueryTree(dpy, w, &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && !name; i++)
            name = find_name(children[i]);
    }
    if (children)
        XFree(children);
    return name;
}

int GetWindowText(intptr_t hwnd, char *buf, int max)
{
    if (!buf || max <= 0)
        return 0;
    buf[0] = '\0';
    if (hwnd == 0 || !begin())
        return 0;
    char *name = find_name((Window)hwnd);
    end();
    if (!name)
        return 0;

    size_t n = strlen(name);
    if (n > (size_t)max - 1) {
        n = (size_t)max - 1;
        while (n > 0 && ((unsigned char)name[n] & 0xC0) == 0x80)
            n--; /* don't split a UTF-8 character */
    }
    memcpy(buf, name, n);
    buf[n] = '\0';
    free(name);
    return (int)n;
}

int IsWindowVisible(intptr_t hwnd)
{
    if (hwnd == 0 || !begin())
        return 0;
    XWindowAttributes attr;
    int visible = XGetWindowAttributes(dpy, (Window)hwnd, &attr)
                  && attr.map_state == IsViewable;
    end();
    return visible;
}

/* ------------------------------------------------------------------ */
/* Keyboard                                                            */
/* ------------------------------------------------------------------ */

/* Windows virtual-key code -> X keysym; NoSymbol when not mapped. */
static KeySym vk_to_keysym(unsigned int vk)
{
    if (vk >= 'A' && vk <= 'Z')
        return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9')
        return XK_0 + (vk - '0');
    if (vk >= 0x60 && vk <= 0x69)
        return XK_KP_0 + (vk - 0x60);
    if (vk >= 0x70 && vk <= 0x87)
        return XK_F1 + (vk - 0x70);
    switch (vk) {
    case 0x08: return XK_BackSpace;
    case 0x09: return XK_Tab;
    case 0x0D: return XK_Return;
    case 0x10: return XK_Shift_L;
    case 0x11: return XK_Control_L;
    case 0x12: return XK_Alt_L;
    case 0x13: return XK_Pause;
    case 0x14: return XK_Caps_Lock;
    case 0x1B: return XK_Escape;
    case 0x20: return XK_space;
    case 0x21: return XK_Prior;
    case 0x22: return XK_Next;
    case 0x23: return XK_End;
    case 0x24: return XK_Home;
    case 0x25: return XK_Left;
    case 0x26: return XK_Up;
    case 0x27: return XK_Right;
    case 0x28: return XK_Down;
    case 0x2C: return XK_Print;
    case 0x2D: return XK_Insert;
    case 0x2E: return XK_Delete;
    case 0x5B: return XK_Super_L;
    case 0x5C: return XK_Super_R;
    case 0x5D: return XK_Menu;
    case 0x6A: return XK_KP_Multiply;
    case 0x6B: return XK_KP_Add;
    case 0x6C: return XK_KP_Separator;
    case 0x6D: return XK_KP_Subtract;
    case 0x6E: return XK_KP_Decimal;
    case 0x6F: return XK_KP_Divide;
    case 0x90: return XK_Num_Lock;
    case 0x91: return XK_Scroll_Lock;
    case 0xA0: return XK_Shift_L;
    case 0xA1: return XK_Shift_R;
    case 0xA2: return XK_Control_L;
    case 0xA3: return XK_Control_R;
    case 0xA4: return XK_Alt_L;
    case 0xA5: return XK_Alt_R;
    case 0xBA: return XK_semicolon;
    case 0xBB: return XK_equal;
    case 0xBC: return XK_comma;
    case 0xBD: return XK_minus;
    case 0xBE: return XK_period;
    case 0xBF: return XK_slash;
    case 0xC0: return XK_grave;
    case 0xDB: return XK_bracketleft;
    case 0xDC: return XK_backslash;
    case 0xDD: return XK_bracketright;
    case 0xDE: return XK_apostrophe;
    case 0xE2: return XK_backslash;
    default:   return NoSymbol;
    }
}

/* The X keycode of a virtual-key code on our display; 0 if unmapped.
 * Call with the lock held. */
static KeyCode vk_to_keycode(unsigned int vk)
{
    KeySym sym = vk_to_keysym(vk);
    return sym == NoSymbol ? 0 : XKeysymToKeycode(dpy, sym);
}

/* Presses or releases one key; 1 if sent.  Call with the lock held. */
static int fake_key(KeyCode code, int down)
{
    if (code == 0 || !have_xtest)
        return 0;
    XTestFakeKeyEvent(dpy, code, down ? True : False, CurrentTime);
    XFlush(dpy);
    return 1;
}

#define KEYEVENTF_KEYUP    0x2
#define KEYEVENTF_SCANCODE 0x8
#define INPUT_KEYBOARD     1

/* The Windows INPUT layout on x86_64 (sizeof 40). */
typedef struct {
    unsigned short wVk, wScan;
    unsigned int dwFlags, time;
    uintptr_t dwExtraInfo;
} KEYBDINPUT;

typedef struct {
    int dx, dy;
    unsigned int mouseData, dwFlags, time;
    uintptr_t dwExtraInfo;
} MOUSEINPUT;

typedef struct {
    unsigned int type;
    union {
        MOUSEINPUT mi;
        KEYBDINPUT ki;
    } u;
} INPUT;

/* Keyboard entries are played through XTest; others are skipped.  cbSize is
 * the stride between entries.  Returns the number of key events sent. */
unsigned int SendInput(unsigned int n, INPUT *inputs, int cbSize)
{
    size_t needed = offsetof(INPUT, u) + offsetof(KEYBDINPUT, time);
    if (!inputs || cbSize < (int)needed || !begin())
        return 0;
    unsigned int sent = 0;
    for (unsigned int i = 0; i < n; i++) {
        INPUT in;
        memset(&in, 0, sizeof in);
        memcpy(&in, (const char *)inputs + (size_t)i * (size_t)cbSize,
               (size_t)cbSize < sizeof in ? (size_t)cbSize : sizeof in);
        if (in.type != INPUT_KEYBOARD)
            continue;
        KeyCode code;
        if (in.u.ki.dwFlags & KEYEVENTF_SCANCODE)
            code = in.u.ki.wScan + 8 <= 255 ? (KeyCode)(in.u.ki.wScan + 8) : 0;
        else
            code = vk_to_keycode(in.u.ki.wVk);
        sent += fake_key(code, !(in.u.ki.dwFlags & KEYEVENTF_KEYUP));
    }
    end();
    return sent;
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags,
                 uintptr_t extra)
{
    (void)scan;
    (void)extra;
    if (!begin())
        return;
    fake_key(vk_to_keycode(vk), !(flags & KEYEVENTF_KEYUP));
    end();
}

/* type 0: virtual-key -> scan code (X keycode - 8); anything else: 0. */
unsigned int MapVirtualKey(unsigned int code, unsigned int type)
{
    if (type != 0 || !begin())
        return 0;
    KeyCode kc = vk_to_keycode(code);
    end();
    return kc >= 8 ? (unsigned int)kc - 8 : 0;
}

/* ------------------------------------------------------------------ */
/* Moving a window by mouse                                            */
/* ------------------------------------------------------------------ */

/* The program asks Windows to start a mouse-driven window move with
 * ReleaseCapture + SendMessage(WM_SYSCOMMAND, SC_MOVE|2).  There is no
 * window manager here to do that, so both are plain stand-ins. */
int ReleaseCapture(void)
{
    return 1;
}

intptr_t SendMessage(intptr_t hwnd, unsigned int msg, intptr_t w, intptr_t l)
{
    (void)hwnd;
    (void)msg;
    (void)w;
    (void)l;
    return 0;
}
