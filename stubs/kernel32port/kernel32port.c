/*
 * Stand-in for the three kernel32.dll calls through which VELTELIX.print.ZebraGesigner
 * (ZhiLingPrint) sends raw ESC/POS bytes to a receipt printer's port: CreateFile, WriteFile and
 * CloseHandle. It is not the printer: the bytes written to a port are appended to a file named
 * after the port (LPT1, COM3, ...) in the folder named by the environment variable
 * PRINTER_PORT_DIR (default: the working directory). A handle is that file's descriptor, -1
 * (INVALID_HANDLE_VALUE) when the port cannot be opened.
 *
 * TellaRel.exe.config maps kernel32.dll here: <dllmap dll="kernel32.dll" target="libkernel32port.so" />
 * Built by build.sh: gcc -shared -fPIC -o libkernel32port.so kernel32port.c
 */
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

int CreateFile(const char *port, unsigned access, int share, int security, int disposition,
               int flags, int template_file)
{
    char path[4096];
    const char *dir = getenv("PRINTER_PORT_DIR");
    (void)access; (void)share; (void)security; (void)disposition; (void)flags; (void)template_file;
    if (!port || !*port)
        return -1;
    snprintf(path, sizeof path, "%s/%s", dir && *dir ? dir : ".", port);
    return open(path, O_WRONLY | O_CREAT | O_APPEND, 0644);
}

int WriteFile(int handle, const unsigned char *buffer, int count, int *written, void *overlapped)
{
    ssize_t n = write(handle, buffer, (size_t)count);
    (void)overlapped;
    *written = n < 0 ? 0 : (int)n;
    return n == count;
}

int CloseHandle(int handle)
{
    return close(handle) == 0;
}
