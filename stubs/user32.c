/* Stand-in for the few functions of Windows' user32.dll and kernel32.dll that zAngA! calls, done on
   X11 for Mono, which looks for libuser32.so and libkernel32.so beside the exe (the build makes both
   from this file). Window handles are X window ids; this file uses a display connection of its own.
   ReleaseCapture: Mono holds a pressed control's capture, which only Mono can let go, so it calls a
   callback that the managed part of the stubs (User32.cs) hands over once with SetReleaseCapture.
   Dragging by the caption (WM_NCLBUTTONDOWN) grabs the pointer on this file's connection until the
   button is up, as Windows' move loop does: the button release ends the drag and never reaches the
   program. */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <string.h>
#include <unistd.h>
#include <sys/syscall.h>

#define WM_COPY 0x301
#define WM_NCLBUTTONDOWN 0xA1
#define HT_CAPTION 2

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int failed;

static int on_error(Display *d, XErrorEvent *e) { (void)d; (void)e; failed = 1; return 0; }

/* Opens the connection and traps X errors, such as a window that is gone; 0 without a display. */
static int begin(XErrorHandler *old)
{
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    if (!dpy) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    failed = 0;
    *old = XSetErrorHandler(on_error);
    return 1;
}

static void end(XErrorHandler old)
{
    XSync(dpy, False);
    XSetErrorHandler(old);
    pthread_mutex_unlock(&lock);
}

/* The window's ancestor that is a child of the root. */
static Window toplevel(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (!failed && XQueryTree(dpy, w, &root, &parent, &children, &n)) {
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            break;
        w = parent;
    }
    return w;
}

unsigned long GetForegroundWindow(void)
{
    XErrorHandler old;
    Window w = 0;
    int revert;
    if (!begin(&old))
        return 0;
    XGetInputFocus(dpy, &w, &revert);
    end(old);
    return w == PointerRoot ? 0 : w;
}

unsigned long GetFocus(void) { return GetForegroundWindow(); }

unsigned int GetWindowThreadProcessId(unsigned long hwnd, unsigned int *process)
{
    (void)hwnd;
    if (process)
        *process = 0;
    return 0;
}

int AttachThreadInput(unsigned int attach, unsigned int to, int on) { (void)attach; (void)to; (void)on; return 1; }

unsigned int GetCurrentThreadId(void) { return (unsigned int)syscall(SYS_gettid); }

static void (*release_capture)(void);

void SetReleaseCapture(void (*release)(void)) { release_capture = release; }

int ReleaseCapture(void)
{
    if (!release_capture)
        return 0;
    release_capture();
    return 1;
}

int SetForegroundWindow(unsigned long hwnd)
{
    XErrorHandler old;
    if (!begin(&old))
        return 0;
    Window top = toplevel(hwnd);
    XRaiseWindow(dpy, top);
    XSetInputFocus(dpy, top, RevertToParent, CurrentTime);
    end(old);
    return !failed;
}

/* The WM_CLASS class of the window or of its nearest ancestor that has one, else X's own class of the
   window (InputOutput or InputOnly), as Mono's windows set no WM_CLASS; 0 when the window does not exist. */
int GetClassName(unsigned long hwnd, char *buffer, int size)
{
    XErrorHandler old;
    XClassHint hint;
    Window w = hwnd, root, parent, *children;
    unsigned int n;
    int length = 0;
    if (size <= 0 || !begin(&old))
        return 0;
    while (w && !failed) {
        if (XGetClassHint(dpy, w, &hint)) {
            if (!failed && hint.res_class) {
                strncpy(buffer, hint.res_class, size - 1);
                buffer[size - 1] = 0;
                length = strlen(buffer);
            }
            XFree(hint.res_name);
            XFree(hint.res_class);
            if (length)
                break;
        }
        if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
            break;
        if (children)
            XFree(children);
        w = parent == root ? 0 : parent;
    }
    XWindowAttributes a;
    if (!length && !failed && XGetWindowAttributes(dpy, hwnd, &a) && !failed) {
        strncpy(buffer, a.class == InputOnly ? "InputOnly" : "InputOutput", size - 1);
        buffer[size - 1] = 0;
        length = strlen(buffer);
    }
    end(old);
    return failed ? 0 : length;
}

/* WM_COPY: the window copies its selection to the clipboard, here through Ctrl+C, waited for until
   the CLIPBOARD selection changes owner or about a second has passed. */
static void copy(void)
{
    Atom clipboard = XInternAtom(dpy, "CLIPBOARD", False);
    Window before = XGetSelectionOwner(dpy, clipboard);
    KeyCode control = XKeysymToKeycode(dpy, XK_Control_L), c = XKeysymToKeycode(dpy, XK_c);
    XTestFakeKeyEvent(dpy, control, True, CurrentTime);
    XTestFakeKeyEvent(dpy, c, True, CurrentTime);
    XTestFakeKeyEvent(dpy, c, False, CurrentTime);
    XTestFakeKeyEvent(dpy, control, False, CurrentTime);
    XSync(dpy, False);
    for (int i = 0; i < 100 && XGetSelectionOwner(dpy, clipboard) == before; i++)
        usleep(10000);
}

/* WM_NCLBUTTONDOWN on the caption: the top-level window follows the pointer until button 1 is up,
   while this connection holds the pointer. The grab is tried for a moment: the program let its own
   go on another connection, whose request the server may not have read yet. */
static void move(Window hwnd)
{
    Window top = toplevel(hwnd), root, child;
    XWindowAttributes a;
    int x, y, wx, wy;
    unsigned int mask;
    if (failed || !XGetWindowAttributes(dpy, top, &a))
        return;
    for (int i = 0; i < 100 && XGrabPointer(dpy, DefaultRootWindow(dpy), False, 0, GrabModeAsync, GrabModeAsync,
                                            None, None, CurrentTime) != GrabSuccess; i++)
        usleep(1000);
    XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &x, &y, &wx, &wy, &mask);
    int dx = a.x - x, dy = a.y - y;
    while (!failed && (mask & Button1Mask)) {
        XMoveWindow(dpy, top, x + dx, y + dy);
        XSync(dpy, False);
        usleep(10000);
        XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &x, &y, &wx, &wy, &mask);
    }
    XMoveWindow(dpy, top, x + dx, y + dy);
    XUngrabPointer(dpy, CurrentTime);
}

int SendMessage(unsigned long hwnd, unsigned int msg, int wparam, void *lparam)
{
    XErrorHandler old;
    (void)lparam;
    if (msg != WM_COPY && !(msg == WM_NCLBUTTONDOWN && wparam == HT_CAPTION))
        return 0;
    if (!begin(&old))
        return 0;
    if (msg == WM_COPY)
        copy();
    else
        move(hwnd);
    end(old);
    return 0;
}
