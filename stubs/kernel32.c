/* Stand-in for the Windows kernel32 functions that ObdaNor calls, for running it under Mono on
 * Linux. GetPrivateProfileString / WritePrivateProfileString read and write real INI files
 * (TINI.cs): sections and keys match without regard to case, a missing file or key gives the
 * default, writing creates the file, section or key as needed, a NULL value removes the key and
 * a NULL key the section, and '\' in a path is taken as '/'.
 * CreateFile / ReadFile / WriteFile / CloseHandle reach the stand-in camera module (module.c):
 * CreateFile opens its device path only (any other path fails), ReadFile waits for the handle's
 * next input report, WriteFile hands it one output report. */
#include "module.h"
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096

static char *lines[MAX_LINES];
static int nlines;

static void fix_path(char *dst, const char *src, size_t size)
{
    size_t i;
    for (i = 0; src[i] && i < size - 1; i++)
        dst[i] = src[i] == '\\' ? '/' : src[i];
    dst[i] = 0;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = 0;
    return s;
}

static void load(const char *file)
{
    char path[4096], buf[4096];
    FILE *f;
    nlines = 0;
    fix_path(path, file, sizeof path);
    f = fopen(path, "r");
    if (!f) return;
    while (nlines < MAX_LINES && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines[nlines++] = strdup(buf);
    }
    fclose(f);
}

static void unload(void)
{
    while (nlines > 0) free(lines[--nlines]);
}

/* Index of the line "[section]", or -1. */
static int find_section(const char *section)
{
    char buf[4096];
    for (int i = 0; i < nlines; i++) {
        snprintf(buf, sizeof buf, "%s", lines[i]);
        char *t = trim(buf);
        if (*t == '[' && t[strlen(t) - 1] == ']') {
            t[strlen(t) - 1] = 0;
            if (!strcasecmp(trim(t + 1), section)) return i;
        }
    }
    return -1;
}

static int is_section(const char *line)
{
    while (isspace((unsigned char)*line)) line++;
    return *line == '[';
}

/* Index of "key=value" after the section line s, or -1; *end is the line after the section. */
static int find_key(int s, const char *key, int *end)
{
    char buf[4096];
    int i;
    for (i = s + 1; i < nlines && !is_section(lines[i]); i++) {
        snprintf(buf, sizeof buf, "%s", lines[i]);
        char *eq = strchr(buf, '=');
        if (!eq) continue;
        *eq = 0;
        if (!strcasecmp(trim(buf), key)) { *end = i; return i; }
    }
    *end = i;
    return -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    const char *value = def ? def : "";
    char buf[4096];
    int s, k, end;
    if (size <= 0) return 0;
    load(file);
    if (section && key && (s = find_section(section)) >= 0 && (k = find_key(s, key, &end)) >= 0) {
        snprintf(buf, sizeof buf, "%s", strchr(lines[k], '=') + 1);
        value = trim(buf);
    }
    snprintf(ret, size, "%s", value);
    unload();
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    char path[4096], line[4096];
    int s, k, end, i;
    FILE *f;
    if (!section) return 0;
    load(file);
    s = find_section(section);
    if (!key) {
        if (s >= 0) {
            find_key(s, "", &end);
            for (i = s; i < end; i++) free(lines[i]);
            memmove(lines + s, lines + end, (nlines - end) * sizeof *lines);
            nlines -= end - s;
        }
    } else {
        if (s < 0 && value) {
            if (nlines + 2 > MAX_LINES) { unload(); return 0; }
            snprintf(line, sizeof line, "[%s]", section);
            s = nlines;
            lines[nlines++] = strdup(line);
        }
        if (s >= 0) {
            k = find_key(s, key, &end);
            if (k >= 0) {
                free(lines[k]);
                memmove(lines + k, lines + k + 1, (nlines - k - 1) * sizeof *lines);
                nlines--;
                end = k;
            }
            if (value && nlines < MAX_LINES) {
                while (end > s + 1 && !*trim(strcpy(line, lines[end - 1]))) end--;
                snprintf(line, sizeof line, "%s=%s", key, value);
                memmove(lines + end + 1, lines + end, (nlines - end) * sizeof *lines);
                lines[end] = strdup(line);
                nlines++;
            }
        }
    }
    fix_path(path, file, sizeof path);
    f = fopen(path, "w");
    if (!f) { unload(); return 0; }
    for (i = 0; i < nlines; i++) fprintf(f, "%s\n", lines[i]);
    fclose(f);
    unload();
    return 1;
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, intptr_t security,
                    uint32_t disposition, uint32_t flags, intptr_t template_file)
{
    return sp3module_open(name);
}

int CloseHandle(intptr_t handle)
{
    return sp3module_close(handle);
}

int ReadFile(intptr_t handle, unsigned char *buffer, uint32_t size, int32_t *read, void *overlapped)
{
    int got = 0, ok = sp3module_read(handle, buffer, size, &got);
    if (read) *read = got;
    return ok;
}

int WriteFile(intptr_t handle, const unsigned char *buffer, uint32_t size, uint32_t *written,
              intptr_t overlapped)
{
    int ok = sp3module_write(handle, buffer, size);
    if (written) *written = ok ? size : 0;
    return ok;
}
