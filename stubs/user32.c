/* Stand-in for the Windows user32 functions that ObdaNor calls, for running it under Mono on
 * Linux, where Mono's forms and message boxes are X11 windows on $DISPLAY.
 * FindWindow(class, title): the X11 window with that title, else 0.
 * SetWindowPos(hwnd, ...): moves, sizes and raises that X11 window (FALSE if there is none).
 * PostMessage / SendMessage / keybd_event: there is no other program's window to deliver them to
 * here; the call is written to the device log (devlog.h) and returns what Windows returns
 * (PostMessage succeeds, SendMessage gives 0).
 * GetSystemMetrics(94, SM_DIGITIZER): 0xC1 (integrated touch, multi-input, ready) while the
 * stand-in camera module is plugged in (no file "unplugged" in its folder), else 0.
 * UnregisterHotKey: succeeds. */
#include "devlog.h"
#include <stdint.h>
#include <unistd.h>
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

int UnregisterHotKey(intptr_t hwnd, int id)
{
    return 1;
}

intptr_t SendMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    device_log("host SendMessage hwnd=0x%lx msg=0x%x wParam=%ld lParam=%ld",
               (long)hwnd, msg, (long)wparam, (long)lparam);
    return 0;
}

void keybd_event(unsigned char vk, unsigned char scan, uint32_t flags, uint32_t extra)
{
    device_log("host keybd_event vk=%d scan=%d flags=%u extra=%u", vk, scan, flags, extra);
}

int GetSystemMetrics(int index)
{
    char path[4200];
    if (index != 94) return 0;
    device_path(path, sizeof path, "unplugged");
    return access(path, F_OK) ? 0xC1 : 0;
}

static int has_window(Window w, Window target)
{
    Window root, parent, *children = NULL;
    unsigned int n;
    int found = w == target;
    if (found || !XQueryTree(display, w, &root, &parent, &children, &n)) return found;
    for (unsigned int i = 0; i < n && !found; i++)
        found = has_window(children[i], target);
    if (children) XFree(children);
    return found;
}

int SetWindowPos(intptr_t hwnd, intptr_t insert_after, int x, int y, int cx, int cy, uint32_t flags)
{
    if (!display && !(display = XOpenDisplay(NULL))) return 0;
    if (!hwnd || !has_window(DefaultRootWindow(display), (Window)hwnd)) return 0;
    if (cx > 0 && cy > 0) XMoveResizeWindow(display, (Window)hwnd, x, y, cx, cy);
    else XMoveWindow(display, (Window)hwnd, x, y);
    XRaiseWindow(display, (Window)hwnd);
    XFlush(display);
    return 1;
}
