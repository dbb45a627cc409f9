/* Stand-in for the Windows user32.dll under Mono (mapped in by the parts' dllmap): each export
 * hands its call on to NativeStandIns.User32 (stubs/NativeStandIns/User32.cs), which does it with
 * Mono's WinForms. ANSI strings are UTF-8, as Mono marshals them. */
#define STANDIN_CLASS "User32"
#include "standin.h"

typedef struct { int x, y; } POINT;
typedef struct { int cx, cy; } SIZE;

FORWARD(intptr_t, SendMessage, (void *hwnd, int msg, intptr_t wparam, intptr_t lparam), (hwnd, msg, wparam, lparam))
FORWARD(int, PostMessage, (void *hwnd, int msg, intptr_t wparam, intptr_t lparam), (hwnd, msg, wparam, lparam))
FORWARD(void *, FindWindow, (const char *class_name, const char *window_name), (class_name, window_name))
FORWARD(int, SetForegroundWindow, (void *hwnd), (hwnd))
FORWARD(void *, SetActiveWindow, (void *hwnd), (hwnd))
FORWARD(int, ShowWindowAsync, (void *hwnd, int cmd_show), (hwnd, cmd_show))
FORWARD(int, AnimateWindow, (void *hwnd, int time, int flags), (hwnd, time, flags))
FORWARD(int, FlashWindow, (void *hwnd, int invert), (hwnd, invert))
FORWARD(int, SetClassLong, (void *hwnd, int index, int value), (hwnd, index, value))
FORWARD(int, GetClassLong, (void *hwnd, int index), (hwnd, index))
FORWARD(void *, WindowFromPoint, (POINT point), (point))
FORWARD(int, GetWindowText, (void *hwnd, char *buffer, int size), (hwnd, buffer, size))
FORWARD(int, GetWindowTextLength, (void *hwnd), (hwnd))
FORWARD(int, GetWindowInfo, (void *hwnd, void *info), (hwnd, info))
FORWARD(int, EnumWindows, (void *proc, intptr_t lparam), (proc, lparam))
FORWARD(int, EnumChildWindows, (void *parent, void *proc, intptr_t lparam), (parent, proc, lparam))
FORWARD(int, RegisterHotKey, (void *hwnd, int id, unsigned modifiers, unsigned key), (hwnd, id, modifiers, key))
FORWARD(int, UnregisterHotKey, (void *hwnd, int id), (hwnd, id))
FORWARD(void *, SetWindowsHookEx, (int id, void *proc, void *module, int thread), (id, proc, module, thread))
FORWARD(int, UnhookWindowsHookEx, (void *hook), (hook))
FORWARD(intptr_t, CallNextHookEx, (void *hook, int code, intptr_t wparam, intptr_t lparam), (hook, code, wparam, lparam))
FORWARD(void *, GetDC, (void *hwnd), (hwnd))
FORWARD(int, ReleaseDC, (void *hwnd, void *dc), (hwnd, dc))
FORWARD(int, UpdateLayeredWindow, (void *hwnd, void *dc_dst, POINT *pt_dst, SIZE *size, void *dc_src, POINT *pt_src, int key, void *blend, int flags),
        (hwnd, dc_dst, pt_dst, size, dc_src, pt_src, key, blend, flags))
FORWARD(int, SetCursorPos, (int x, int y), (x, y))
FORWARD(void, mouse_event, (int flags, int dx, int dy, int data, intptr_t extra), (flags, dx, dy, data, extra))

/* The ANSI spelling some callers name. */
intptr_t SendMessageA(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return SendMessage(hwnd, msg, wparam, lparam);
}

/* Lets the managed side call an EnumWindows callback of the program. */
int standin_enum_call(int (*proc)(void *, intptr_t), void *hwnd, intptr_t lparam)
{
    return proc(hwnd, lparam);
}

/* Lets the managed side hand an X error on to the handler set before its own (Mono's). */
int standin_xerror_call(int (*handler)(void *, void *), void *display, void *event)
{
    return handler(display, event);
}

/* Lets the managed side call a hook procedure of the program. */
intptr_t standin_hook_call(intptr_t (*proc)(int, intptr_t, intptr_t), int code, intptr_t wparam, intptr_t lparam)
{
    return proc(code, wparam, lparam);
}
