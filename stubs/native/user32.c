/*
 * Stand-in for the Windows user32.dll, built into libuser32.so (App.config sends the program's
 * "user32", "User32.dll" and "user32.dll" imports here). It holds the functions the program
 * imports, with their Windows signatures.
 *
 * SetClipboardViewer does the real work: a thread watches the X CLIPBOARD selection through
 * XFixes and, on every change of its owner, posts WM_DRAWCLIPBOARD to the window. Under Mono a
 * window handle is its X window id, and a ClientMessage of type _SWF_PostMessageAtom whose data
 * is {hwnd, msg, wparam, lparam} reaches the form's WndProc as that message. The watcher ends
 * when the window is destroyed.
 *
 * FindWindow and SendMessage(WM_COPYDATA) reach a window of another process on the display:
 * FindWindow looks the title up in the X window tree; SendMessage appends the COPYDATASTRUCT
 * to a property of the target window, and the watcher of the process that owns the window
 * takes it from there and posts WM_COPYDATA with a copy of it in its own memory.
 *
 * The rest only return what lets the caller go on: there is no system menu, caret, window
 * animation or hook to reach here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/mman.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/Xfixes.h>

typedef void *HWND;
typedef void *HHOOK;
typedef void *HOOKPROC;
typedef void *HINSTANCE;
typedef int BOOL;
typedef unsigned int UINT;
typedef unsigned int DWORD;
typedef int32_t LONG;
typedef uintptr_t WPARAM;
typedef intptr_t LPARAM;
typedef intptr_t LRESULT;
typedef const char *LPCSTR;

#define WM_COPYDATA 0x004A
#define WM_DRAWCLIPBOARD 0x0308

typedef struct {
    uintptr_t dwData;
    DWORD cbData;
    void *lpData;
} COPYDATASTRUCT;

/* In the property each COPYDATASTRUCT is a record: dwData, cbData, then cbData bytes. */
#define RECORD_HEAD (sizeof(uintptr_t) + sizeof(DWORD))

#define MAX_WATCHERS 16

/* Xlib carries a ClientMessage's data as 32-bit values, so a copy that lParam points at must
 * lie below 2 GB: it gets one of KEPT_COPIES slots mapped there, which is mapped again for a
 * copy KEPT_COPIES later, long after its message. */
#define KEPT_COPIES 16
#define COPY_AREA 0x40000000UL
#define COPY_SLOT 0x100000UL

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *watcher_displays[MAX_WATCHERS];
static XErrorHandler previous_handler;
static int handler_set;

/* A watched window may be gone before its watcher learns so: errors on the watchers' own
 * connections are ignored, the others go to the handler that was there before (Mono's). */
static int on_error(Display *display, XErrorEvent *error)
{
    int i;
    for (i = 0; i < MAX_WATCHERS; i++)
        if (watcher_displays[i] == display)
            return 0;
    return previous_handler ? previous_handler(display, error) : 0;
}

struct watcher {
    Display *display;
    Window window;
    int event_base;
};

static void post(struct watcher *w, long msg, long lparam)
{
    XEvent message = { 0 };
    message.xclient.type = ClientMessage;
    message.xclient.window = w->window;
    message.xclient.message_type = XInternAtom(w->display, "_SWF_PostMessageAtom", False);
    message.xclient.format = 32;
    message.xclient.data.l[0] = (long)w->window;
    message.xclient.data.l[1] = msg;
    message.xclient.data.l[2] = 0;
    message.xclient.data.l[3] = lparam;
    XSendEvent(w->display, w->window, False, NoEventMask, &message);
    XFlush(w->display);
}

static COPYDATASTRUCT *new_copy(DWORD cbData)
{
    static size_t sizes[KEPT_COPIES];
    static int next;
    size_t size = sizeof(COPYDATASTRUCT) + cbData + 1;
    void *slot, *copy = NULL;

    pthread_mutex_lock(&lock);
    slot = (void *)(COPY_AREA + next * COPY_SLOT);
    if (sizes[next])
        munmap(slot, sizes[next]);
    sizes[next] = 0;
    if (size <= COPY_SLOT)
        copy = mmap(slot, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
    if (copy != slot) {
        if (copy != NULL && copy != MAP_FAILED)
            munmap(copy, size);
        copy = NULL;
    } else {
        sizes[next] = size;
        next = (next + 1) % KEPT_COPIES;
    }
    pthread_mutex_unlock(&lock);
    return copy;
}

/* Takes the records that other processes' SendMessage left on the window and posts each as
 * WM_COPYDATA with a copy in this process's memory. */
static void take_copydata(struct watcher *w, Atom property)
{
    Atom type;
    int format;
    unsigned long length, after, at = 0;
    unsigned char *data = NULL;
    uintptr_t dwData;
    DWORD cbData;
    COPYDATASTRUCT *copy;

    if (XGetWindowProperty(w->display, w->window, property, 0, 0x100000, True, AnyPropertyType,
                           &type, &format, &length, &after, &data) != Success || data == NULL)
        return;
    while (at + RECORD_HEAD <= length) {
        memcpy(&dwData, data + at, sizeof dwData);
        memcpy(&cbData, data + at + sizeof dwData, sizeof cbData);
        at += RECORD_HEAD;
        if (cbData > length - at)
            cbData = length - at;
        if ((copy = new_copy(cbData)) != NULL) {
            copy->dwData = dwData;
            copy->cbData = cbData;
            copy->lpData = cbData > 0 ? memcpy(copy + 1, data + at, cbData) : NULL;
            post(w, WM_COPYDATA, (long)copy);
        }
        at += cbData;
    }
    XFree(data);
}

static void *watch(void *arg)
{
    struct watcher *w = arg;
    Atom copydata = XInternAtom(w->display, "WM_COPYDATA", False);
    XEvent event;
    int i;

    take_copydata(w, copydata);
    for (;;) {
        XNextEvent(w->display, &event);
        if (event.type == DestroyNotify && event.xdestroywindow.window == w->window)
            break;
        if (event.type == w->event_base + XFixesSelectionNotify)
            post(w, WM_DRAWCLIPBOARD, 0);
        if (event.type == PropertyNotify && event.xproperty.atom == copydata
            && event.xproperty.state == PropertyNewValue)
            take_copydata(w, copydata);
    }
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_WATCHERS; i++)
        if (watcher_displays[i] == w->display)
            watcher_displays[i] = NULL;
    pthread_mutex_unlock(&lock);
    XCloseDisplay(w->display);
    free(w);
    return NULL;
}

/* Starts watching the clipboard, and the messages of other processes, for the window. No other
 * viewer is in the chain, so it returns NULL as the next one. */
HWND SetClipboardViewer(HWND hWndNewViewer)
{
    struct watcher *w;
    pthread_t thread;
    int error_base, i;

    w = calloc(1, sizeof *w);
    w->display = XOpenDisplay(NULL);
    if (w->display == NULL || !XFixesQueryExtension(w->display, &w->event_base, &error_base)) {
        if (w->display)
            XCloseDisplay(w->display);
        free(w);
        return NULL;
    }
    w->window = (Window)(uintptr_t)hWndNewViewer;

    pthread_mutex_lock(&lock);
    if (!handler_set) {
        previous_handler = XSetErrorHandler(on_error);
        handler_set = 1;
    }
    for (i = 0; i < MAX_WATCHERS && watcher_displays[i] != NULL; i++)
        ;
    if (i < MAX_WATCHERS)
        watcher_displays[i] = w->display;
    pthread_mutex_unlock(&lock);

    XFixesSelectSelectionInput(w->display, DefaultRootWindow(w->display),
                               XInternAtom(w->display, "CLIPBOARD", False),
                               XFixesSetSelectionOwnerNotifyMask);
    XSelectInput(w->display, w->window, StructureNotifyMask | PropertyChangeMask);
    XSync(w->display, False);
    if (pthread_create(&thread, NULL, watch, w) == 0)
        pthread_detach(thread);
    return NULL;
}

BOOL ReleaseCapture(void)
{
    return 1;
}

/* WM_COPYDATA is left on the window for the watcher of its process (see take_copydata); the
 * window's WndProc gets it after SendMessage has returned. Other messages are not sent. */
LRESULT SendMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
    COPYDATASTRUCT *data = (COPYDATASTRUCT *)lParam;
    Display *display;
    unsigned char *record;

    if (Msg != WM_COPYDATA || data == NULL || (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    record = malloc(RECORD_HEAD + data->cbData);
    memcpy(record, &data->dwData, sizeof(uintptr_t));
    memcpy(record + sizeof(uintptr_t), &data->cbData, sizeof(DWORD));
    if (data->cbData > 0)
        memcpy(record + RECORD_HEAD, data->lpData, data->cbData);
    /* The caller may pass the handle as an int: only its low 32 bits are the X window id. */
    XChangeProperty(display, (Window)(uint32_t)(uintptr_t)hWnd,
                    XInternAtom(display, "WM_COPYDATA", False), XA_STRING, 8, PropModeAppend,
                    record, RECORD_HEAD + data->cbData);
    XSync(display, False);
    XCloseDisplay(display);
    free(record);
    return 0;
}

LONG GetWindowLong(HWND hWnd, int nIndex)
{
    return 0;
}

LONG SetWindowLong(HWND hWnd, int nIndex, LONG dwNewLong)
{
    return 0;
}

static int has_name(Display *display, Window window, Atom property, LPCSTR name)
{
    Atom type;
    int format, same;
    unsigned long length, after;
    unsigned char *value = NULL;

    if (XGetWindowProperty(display, window, property, 0, 1024, False, AnyPropertyType, &type,
                           &format, &length, &after, &value) != Success || value == NULL)
        return 0;
    same = format == 8 && length == strlen(name) && memcmp(value, name, length) == 0;
    XFree(value);
    return same;
}

/* Looks through the window and those under it for one titled name. Under Mono the title is on a
 * form's outer X window and its Handle is the window inside it, so that one is returned. */
static Window find_titled(Display *display, Window window, LPCSTR name)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;

    if (!XQueryTree(display, window, &root, &parent, &children, &count))
        return 0;
    if (has_name(display, window, XInternAtom(display, "_NET_WM_NAME", False), name)
        || has_name(display, window, XA_WM_NAME, name))
        found = count > 0 ? children[0] : window;
    for (i = 0; i < count && found == 0; i++)
        found = find_titled(display, children[i], name);
    if (children)
        XFree(children);
    return found;
}

/* The window titled lpWindowName on this display, of any process; the class is not looked at. */
HWND FindWindow(LPCSTR lpClassName, LPCSTR lpWindowName)
{
    Display *display = XOpenDisplay(NULL);
    Window found;

    if (display == NULL || lpWindowName == NULL) {
        if (display)
            XCloseDisplay(display);
        return NULL;
    }
    found = find_titled(display, DefaultRootWindow(display), lpWindowName);
    XCloseDisplay(display);
    return (HWND)(uintptr_t)found;
}

BOOL ShowWindowAsync(HWND hWnd, int nCmdShow)
{
    return 1;
}

BOOL SetForegroundWindow(HWND hWnd)
{
    return 1;
}

BOOL HideCaret(HWND hWnd)
{
    return 1;
}

BOOL AnimateWindow(HWND hWnd, DWORD dwTime, DWORD dwFlags)
{
    return 1;
}

/* No hook is installed. */
HHOOK SetWindowsHookEx(int idHook, HOOKPROC lpfn, HINSTANCE hmod, DWORD dwThreadId)
{
    return NULL;
}

BOOL UnhookWindowsHookEx(HHOOK hhk)
{
    return 1;
}
