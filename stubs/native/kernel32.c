/* Stand-in for the Windows kernel32.dll calls Mono lacks (mapped in by the App's dllmap). */

/* No kernel object handles exist here: fails, as Windows does for a handle that is none. */
int CloseHandle(void *handle)
{
    (void)handle;
    return 0;
}
