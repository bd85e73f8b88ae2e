/*
 * Stand-in for the three user32.dll calls that the preview (PreviewThread) makes: IsWindow,
 * IsWindowVisible and GetClientRect. Windows' user32.dll cannot be had here; the desktop's
 * settings window that hosts the preview is stood in for by any X window, whose id is the handle.
 * Built as libuser32.so beside the programs, the name under which Mono finds "user32.dll".
 */
#include <X11/Xlib.h>
#include <stdint.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

static Display *display;
static XErrorHandler previous_handler;

/* An error on this connection (such as BadWindow for a window that is gone) makes the call fail
   instead of ending the program; errors on other connections go to the handler set before. */
static int ignore_error(Display *d, XErrorEvent *e) {
	if (d == display || previous_handler == NULL) {
		return 0;
	}
	return previous_handler(d, e);
}

/* Fills attributes for the window; 0 when there is no X server or no such window. */
static int attributes(intptr_t hwnd, XWindowAttributes *attrs) {
	if (display == NULL) {
		display = XOpenDisplay(NULL);
		if (display == NULL) {
			return 0;
		}
		previous_handler = XSetErrorHandler(ignore_error);
	}
	return XGetWindowAttributes(display, (Window)hwnd, attrs) != 0;
}

/* A window exists while the X server knows it. */
int IsWindow(intptr_t hwnd) {
	XWindowAttributes attrs;
	return attributes(hwnd, &attrs);
}

/* A window is visible while it is mapped and viewable. */
int IsWindowVisible(intptr_t hwnd) {
	XWindowAttributes attrs;
	return attributes(hwnd, &attrs) && attrs.map_state == IsViewable;
}

/* The client rectangle runs from 0,0 to the window's width and height. */
int GetClientRect(intptr_t hwnd, RECT *rect) {
	XWindowAttributes attrs;
	if (!attributes(hwnd, &attrs)) {
		return 0;
	}
	rect->left = 0;
	rect->top = 0;
	rect->right = attrs.width;
	rect->bottom = attrs.height;
	return 1;
}
