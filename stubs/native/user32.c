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
 * The rest only return what lets the caller go on: there is no system menu, caret, window
 * animation, hook or other process's window to reach here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <pthread.h>
#include <X11/Xlib.h>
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

#define WM_DRAWCLIPBOARD 0x0308

#define MAX_WATCHERS 16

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

static void *watch(void *arg)
{
    struct watcher *w = arg;
    XEvent event;
    int i;

    for (;;) {
        XNextEvent(w->display, &event);
        if (event.type == DestroyNotify && event.xdestroywindow.window == w->window)
            break;
        if (event.type == w->event_base + XFixesSelectionNotify) {
            XEvent message = { 0 };
            message.xclient.type = ClientMessage;
            message.xclient.window = w->window;
            message.xclient.message_type = XInternAtom(w->display, "_SWF_PostMessageAtom", False);
            message.xclient.format = 32;
            message.xclient.data.l[0] = (long)w->window;
            message.xclient.data.l[1] = WM_DRAWCLIPBOARD;
            message.xclient.data.l[2] = 0;
            message.xclient.data.l[3] = 0;
            XSendEvent(w->display, w->window, False, NoEventMask, &message);
            XFlush(w->display);
        }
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

/* Starts watching the clipboard for the window. No other viewer is in the chain, so it returns
 * NULL as the next one. */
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
    XSelectInput(w->display, w->window, StructureNotifyMask);
    XSync(w->display, False);
    if (pthread_create(&thread, NULL, watch, w) == 0)
        pthread_detach(thread);
    return NULL;
}

BOOL ReleaseCapture(void)
{
    return 1;
}

LRESULT SendMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam)
{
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

/* No window of another process is looked up: none is found. */
HWND FindWindow(LPCSTR lpClassName, LPCSTR lpWindowName)
{
    return NULL;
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
