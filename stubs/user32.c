/* Stand-in for the Windows user32 functions that ObdaNor calls, for running it under Mono on
 * Linux, where Mono's forms and message boxes are X11 windows on $DISPLAY.
 * FindWindow(class, title): the X11 window with that title, else 0.
 * PostMessage: there is no other program's window to deliver it to here; the call is written to
 * the device log (devlog.h) and succeeds as on Windows.
 * RegisterHotKey / UnregisterHotKey: succeed. */
#include "devlog.h"
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>

static Display *display;

static int has_title(Window w, const char *title)
{
    char *name = NULL;
    int found = 0;
    Atom type, net_wm_name = XInternAtom(display, "_NET_WM_NAME", False);
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    if (XFetchName(display, w, &name) && name) {
        found = !strcmp(name, title);
        XFree(name);
    }
    if (!found && XGetWindowProperty(display, w, net_wm_name, 0, 1024, False, AnyPropertyType,
                                     &type, &format, &n, &after, &data) == Success && data) {
        found = !strcmp((char *)data, title);
        XFree(data);
    }
    return found;
}

static Window search(Window w, const char *title)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int n;
    if (has_title(w, title)) return w;
    if (!XQueryTree(display, w, &root, &parent, &children, &n)) return 0;
    for (unsigned int i = 0; i < n && !found; i++)
        found = search(children[i], title);
    if (children) XFree(children);
    return found;
}

intptr_t FindWindow(const char *class_name, const char *title)
{
    (void)class_name;
    if (!title) return 0;
    if (!display && !(display = XOpenDisplay(NULL))) return 0;
    XSync(display, False);
    return (intptr_t)search(DefaultRootWindow(display), title);
}

int PostMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    device_log("host PostMessage hwnd=0x%lx msg=0x%x wParam=%ld lParam=%ld",
               (long)hwnd, msg, (long)wparam, (long)lparam);
    return 1;
}

int RegisterHotKey(intptr_t hwnd, int id, int modifiers, int vk)
{
    return 1;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    return 1;
}
