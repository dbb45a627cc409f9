/* Stand-in for the till's own program, whose window shows the amount to charge (the settings'
 * 识别方式 窗口句柄 reads it from there): a window on the X display titled "Till <amount>", with
 * two child windows, a label named "Total" and the amount, named and drawn as the amount. It
 * starts with the amount of its argument; each line read from its standard input is the next
 * amount.   usage: till AMOUNT [X Y] */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/select.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

static Display *display;
static Window top, label, amount_window;
static GC gc;
static char amount[256];

static void show(void)
{
    char title[300];

    snprintf(title, sizeof title, "Till %s", amount);
    XStoreName(display, top, title);
    XStoreName(display, amount_window, amount);
    XClearWindow(display, label);
    XClearWindow(display, amount_window);
    XDrawString(display, label, gc, 8, 26, "Total", 5);
    XDrawString(display, amount_window, gc, 8, 26, amount, strlen(amount));
    XFlush(display);
}

int main(int argc, char **argv)
{
    int x = argc > 3 ? atoi(argv[2]) : 40, y = argc > 3 ? atoi(argv[3]) : 720, fd, input = 1;
    unsigned long white, black;
    XFontStruct *font;
    XEvent event;
    char line[256];
    size_t length = 0;
    ssize_t got;

    if (argc < 2 || (display = XOpenDisplay(NULL)) == NULL) {
        fprintf(stderr, "usage: till AMOUNT [X Y] (with DISPLAY set)\n");
        return 1;
    }
    snprintf(amount, sizeof amount, "%s", argv[1]);
    white = WhitePixel(display, DefaultScreen(display));
    black = BlackPixel(display, DefaultScreen(display));
    top = XCreateSimpleWindow(display, DefaultRootWindow(display), x, y, 260, 48, 1, black, white);
    label = XCreateSimpleWindow(display, top, 0, 4, 90, 40, 0, black, white);
    amount_window = XCreateSimpleWindow(display, top, 100, 4, 150, 40, 1, black, white);
    XStoreName(display, label, "Total");
    gc = XCreateGC(display, top, 0, NULL);
    XSetForeground(display, gc, black);
    if ((font = XLoadQueryFont(display, "10x20")) != NULL)
        XSetFont(display, gc, font->fid);
    XSelectInput(display, label, ExposureMask);
    XSelectInput(display, amount_window, ExposureMask);
    XMapSubwindows(display, top);
    XMapWindow(display, top);
    show();
    fd = ConnectionNumber(display);
    for (;;) {
        fd_set ready;

        while (XPending(display)) {
            XNextEvent(display, &event);
            if (event.type == Expose && event.xexpose.count == 0)
                show();
        }
        FD_ZERO(&ready);
        FD_SET(fd, &ready);
        if (input)
            FD_SET(0, &ready);
        if (select(fd + 1, &ready, NULL, NULL, NULL) < 0)
            return 1;
        if (input && FD_ISSET(0, &ready)) {
            char *end;

            if ((got = read(0, line + length, sizeof line - 1 - length)) <= 0) {
                input = 0;
                continue;
            }
            length += got;
            line[length] = 0;
            /* each whole line is an amount */
            while ((end = strpbrk(line, "\r\n")) != NULL) {
                *end = 0;
                if (line[0] != 0) {
                    snprintf(amount, sizeof amount, "%s", line);
                    show();
                }
                length -= end + 1 - line;
                memmove(line, end + 1, length + 1);
            }
            if (length == sizeof line - 1)
                length = 0;
        }
    }
}
