/* Stand-in for Windows' user32.dll under Mono on X11, built into libuser32.so beside iPhoneLS.exe.
 * A window handle is an X window id. SetParent moves the child's top-level X window into the
 * parent window; GetClientRect gives the parent's size as the X server has it. The style and
 * caret calls and SetProcessDPIAware change nothing and report success. */
#include <X11/Xlib.h>
#include <stdint.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

static Display *display(void)
{
    static Display *d;
    if (!d)
        d = XOpenDisplay(NULL);
    return d;
}

void *SetParent(void *child, void *parent)
{
    Display *d = display();
    Window w = (Window)child, root, up, *kids;
    unsigned int n;
    while (XQueryTree(d, w, &root, &up, &kids, &n)) {
        if (kids)
            XFree(kids);
        if (up == root)
            break;
        w = up;
    }
    XReparentWindow(d, w, (Window)parent, 0, 0);
    XSync(d, False);
    return (void *)root;
}

int GetClientRect(void *hwnd, RECT *rect)
{
    Window root;
    int x, y;
    unsigned int width, height, border, depth;
    if (!XGetGeometry(display(), (Window)hwnd, &root, &x, &y, &width, &height, &border, &depth))
        return 0;
    rect->left = rect->top = 0;
    rect->right = width;
    rect->bottom = height;
    return 1;
}

int GetWindowLong(void *hwnd, int index) { return 0; }
int SetWindowLong(void *hwnd, int index, void *value) { return 1; }
int SetProcessDPIAware(void) { return 1; }
long HideCaret(void *hwnd) { return 1; }
long ShowCaret(void *hwnd) { return 1; }
