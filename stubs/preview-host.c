/*
 * Stand-in for the host of the saver's preview (on Windows, the Screen Saver Settings dialog):
 * opens a small X window and runs the command given, with "/p <window id>" added, as the saver
 * that draws its preview inside it. Closing the window, or ending this program, ends the saver.
 *   preview-host mono MatrixCodeScreenSaver.exe
 */
#include <X11/Xlib.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

static pid_t saver;

static void end(int sig)
{
    kill(saver, SIGTERM);
    _exit(0);
}

int main(int argc, char **argv)
{
    Display *d = XOpenDisplay(NULL);
    Window w;
    Atom wm_delete;
    char id[32];
    char **args = calloc(argc + 2, sizeof *args);
    XEvent e;
    int i;

    if (!d || argc < 2) {
        fprintf(stderr, "usage: preview-host COMMAND [ARGS...]  (with an X display)\n");
        return 2;
    }
    w = XCreateSimpleWindow(d, DefaultRootWindow(d), 0, 0, 152, 112, 0, 0, 0);
    XStoreName(d, w, "preview");
    wm_delete = XInternAtom(d, "WM_DELETE_WINDOW", False);
    XSetWMProtocols(d, w, &wm_delete, 1);
    XMapWindow(d, w);
    XSync(d, False);

    snprintf(id, sizeof id, "%lu", (unsigned long)w);
    for (i = 1; i < argc; i++) args[i - 1] = argv[i];
    args[argc - 1] = "/p";
    args[argc] = id;
    signal(SIGCHLD, end);
    signal(SIGTERM, end);
    signal(SIGINT, end);
    if ((saver = fork()) == 0) {
        execvp(args[0], args);
        _exit(127);
    }
    for (;;) {
        XNextEvent(d, &e);
        if (e.type == ClientMessage && (Atom)e.xclient.data.l[0] == wm_delete) end(0);
    }
}
