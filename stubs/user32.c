/*
 * Stand-in for user32.dll under Mono on X11: the four window calls that FormMain's preview
 * constructor makes. The exe's .config maps user32 to this library. Under Mono a form's
 * Handle is its X client window, whose parent is the form's frame window.
 */
#include <X11/Xlib.h>

static Display *display;

static Display *get_display(void)
{
    if (!display) display = XOpenDisplay(NULL);
    return display;
}

/* Reparents the form's frame window into the given window; returns the frame's old parent. */
void *SetParent(void *child, void *parent)
{
    Display *d = get_display();
    Window root, frame, *children;
    unsigned int n;
    Window old_parent = 0;
    XQueryTree(d, (Window)child, &root, &frame, &children, &n);
    if (children) XFree(children);
    XQueryTree(d, frame, &root, &old_parent, &children, &n);
    if (children) XFree(children);
    XReparentWindow(d, frame, (Window)parent, 0, 0);
    XSync(d, False);
    return (void *)old_parent;
}

/* The window longs (the style, for FormMain) are kept here as they are set. */
static struct { void *hwnd; int index; int value; } longs[16];
static int n_longs;

static int *find_long(void *hwnd, int index)
{
    int i;
    for (i = 0; i < n_longs; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index) return &longs[i].value;
    if (n_longs == 16) return 0;
    longs[n_longs].hwnd = hwnd;
    longs[n_longs].index = index;
    return &longs[n_longs++].value;
}

int GetWindowLong(void *hwnd, int index)
{
    int *v = find_long(hwnd, index);
    return v ? *v : 0;
}

int SetWindowLong(void *hwnd, int index, void *value)
{
    int *v = find_long(hwnd, index), old = v ? *v : 0;
    if (v) *v = (int)(long)value;
    return old;
}

/* Fills a Windows RECT (left, top, right, bottom) with the window's size from the X server. */
int GetClientRect(void *hwnd, int *rect)
{
    XWindowAttributes a;
    if (!XGetWindowAttributes(get_display(), (Window)hwnd, &a)) return 0;
    rect[0] = rect[1] = 0;
    rect[2] = a.width;
    rect[3] = a.height;
    return 1;
}
