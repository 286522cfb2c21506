/*
 * Stand-in for the three user32.dll calls of OverlayPanel, built on libX11 for Mono's Windows
 * Forms on Linux. A handle is a control's inner X window; its X parent, the outer window,
 * carries its place, so the parent of a handle is the handle window two X levels up.
 */
#include <X11/Xlib.h>

typedef struct
{
	int Left, Top, Right, Bottom;
} RECT;

static Display *display;

static Display *connection(void)
{
	if (!display)
		display = XOpenDisplay(NULL);
	return display;
}

static Window up(Window window)
{
	Window root, parent, *children;
	unsigned int count;

	if (!connection() || !XQueryTree(display, window, &root, &parent, &children, &count))
		return 0;
	if (children)
		XFree(children);
	return parent;
}

int GetParent(int hwnd)
{
	Window outer = up(hwnd);

	return outer ? (int)up(outer) : 0;
}

int SetParent(int hWndChild, int hWndNewParent)
{
	int old = GetParent(hWndChild);

	if (!old)
		return 0;
	XReparentWindow(display, up(hWndChild), hWndNewParent, 0, 0);
	XSync(display, False);
	return old;
}

int GetClientRect(int hwnd, RECT *lpRect)
{
	Window root;
	int x, y;
	unsigned int width, height, border, depth;

	if (!connection() || !XGetGeometry(display, hwnd, &root, &x, &y, &width, &height, &border, &depth))
		return 0;
	lpRect->Left = lpRect->Top = 0;
	lpRect->Right = width;
	lpRect->Bottom = height;
	return 1;
}
