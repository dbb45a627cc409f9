/* Stand-in for the barcode scanner's keyboard hook KXScan.dll (mapped in by the App's dllmap):
 * InstallHook and UnHook hand on to NativeStandIns.KXScan (stubs/NativeStandIns/KXScan.cs), which
 * reads the codes of a scanner stand-in from a named pipe. */
#define STANDIN_CLASS "KXScan"
#include "standin.h"

FORWARD(int, InstallHook, (int time, void *code_func, void *hscode_func), (time, code_func, hscode_func))
FORWARD(int, UnHook, (void), ())

/* Lets the managed side call a code callback of the program. */
void standin_code_call(void (*callback)(char *, int), char *code, int length)
{
    callback(code, length);
}
