/* Stand-in for the Windows user32.dll under Mono (mapped in by the parts' dllmap): each export
 * hands its call on to NativeStandIns.User32 (stubs/NativeStandIns/User32.cs), which does it with
 * Mono's WinForms. ANSI strings are UTF-8, as Mono marshals them. */
#define STANDIN_CLASS "User32"
#include "standin.h"

typedef struct { int x, y; } POINT;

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
