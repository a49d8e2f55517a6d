/* Shared by the stand-ins in this folder: where the stand-in camera module keeps its files
 * ($SP3_DEVICE, by default the folder "device" beside the stand-in libraries, which sit beside
 * ObdaNor.exe), and the log "out.log" in it that records what the program sends out. */
#ifndef SP3_DEVLOG_H
#define SP3_DEVLOG_H
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static void device_path(char *out, size_t size, const char *file)
{
    const char *dir = getenv("SP3_DEVICE");
    char here[4096] = ".";
    Dl_info info;
    if (!dir || !*dir) {
        if (dladdr((void *)device_path, &info) && info.dli_fname) {
            snprintf(here, sizeof here, "%s", info.dli_fname);
            char *slash = strrchr(here, '/');
            if (slash) *slash = 0; else strcpy(here, ".");
        }
        strncat(here, "/device", sizeof here - strlen(here) - 1);
        dir = here;
    }
    mkdir(dir, 0755);
    snprintf(out, size, "%s/%s", dir, file);
}

static void device_log(const char *fmt, ...)
{
    char path[4200], line[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(line, sizeof line - 1, fmt, ap);
    va_end(ap);
    device_path(path, sizeof path, "out.log");
    FILE *f = fopen(path, "a");
    if (!f) return;
    fprintf(f, "%s\n", line);
    fclose(f);
}
#endif
