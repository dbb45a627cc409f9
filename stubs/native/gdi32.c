/* Stand-in for the Windows gdi32.dll under Mono (mapped in by the App's dllmap): each export hands
 * its call on to NativeStandIns.Gdi32 (stubs/NativeStandIns/Gdi32.cs). */
#define STANDIN_CLASS "Gdi32"
#include "standin.h"

FORWARD(void *, CreateCompatibleDC, (void *dc), (dc))
FORWARD(int, DeleteDC, (void *dc), (dc))
FORWARD(void *, SelectObject, (void *dc, void *object), (dc, object))
FORWARD(int, DeleteObject, (void *object), (object))
