/*
 * Stand-in for the Windows API functions that DatiComuni cGenerale and Utilita Generale call through
 * kernel32, advapi32 and userenv (see README). Built as libwin32.so and reached through the
 * dllmap entries of DatiComuni.dll.config and Utilita.dll.config on systems other than Windows.
 * Strings are UTF-16 (CharSet.Unicode, the ...W entry points); INI files are real text files.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>

typedef uint16_t wchar;

/* UTF-16 to a new UTF-8 string; NULL stays NULL. */
static char *to_utf8(const wchar *w)
{
    if (!w) return NULL;
    size_t n = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *p = s;
    for (size_t i = 0; i < n; i++) {
        unsigned c = w[i];
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return s;
}

/* Copies UTF-8 text into a UTF-16 buffer of size chars, always terminated; returns chars copied. */
static int from_utf8(const char *s, wchar *buf, int size)
{
    int n = 0;
    if (size <= 0) return 0;
    while (*s && n < size - 1) {
        unsigned char c = (unsigned char)*s;
        unsigned v;
        if (c < 0x80) { v = c; s += 1; }
        else if ((c & 0xE0) == 0xC0 && s[1]) { v = ((c & 0x1F) << 6) | (s[1] & 0x3F); s += 2; }
        else if ((c & 0xF0) == 0xE0 && s[1] && s[2]) { v = ((c & 0x0F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F); s += 3; }
        else { v = c; s += 1; }
        buf[n++] = (wchar)v;
    }
    buf[n] = 0;
    return n;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Windows accepts both separators; here only '/' works. */
static char *file_path(const wchar *w)
{
    char *p = to_utf8(w);
    for (char *c = p; c && *c; c++) if (*c == '\\') *c = '/';
    return p;
}

int GetCurrentProcess(void) { return -1; }

int CloseHandle(int handle) { (void)handle; return 1; }

int OpenProcessToken(int process, int access, int *token)
{
    (void)process; (void)access;
    *token = 1;
    return 1;
}

int GetUserProfileDirectoryW(int token, wchar *buf, int *size)
{
    (void)token;
    const char *dir = getenv("USERPROFILE");
    if (!dir || !*dir) dir = getenv("HOME");
    if (!dir) return 0;
    if ((int)strlen(dir) + 1 > *size) { *size = (int)strlen(dir) + 1; return 0; }
    from_utf8(dir, buf, *size);
    return 1;
}

int GetWindowsDirectoryW(wchar *buf, int size)
{
    const char *dir = getenv("WINDIR");
    if (!dir || !*dir) dir = "/";
    return from_utf8(dir, buf, size);
}

/* Finds key in section; returns a new string with the trimmed value, or NULL. */
static char *ini_find(FILE *f, const char *section, const char *key)
{
    char line[4096];
    int in_section = 0;
    while (fgets(line, sizeof line, f)) {
        char *t = trim(line);
        if (*t == '[') {
            char *end = strchr(t, ']');
            if (end) *end = 0;
            in_section = strcasecmp(trim(t + 1), section) == 0;
        } else if (in_section && *t != ';') {
            char *eq = strchr(t, '=');
            if (eq) {
                *eq = 0;
                if (strcasecmp(trim(t), key) == 0) return strdup(trim(eq + 1));
            }
        }
    }
    return NULL;
}

int GetPrivateProfileStringW(const wchar *section, const wchar *key, const wchar *def,
                             wchar *buf, int size, const wchar *file)
{
    char *s = to_utf8(section), *k = to_utf8(key), *path = file_path(file);
    char *value = NULL;
    FILE *f = (s && k && path) ? fopen(path, "r") : NULL;
    if (f) { value = ini_find(f, s, k); fclose(f); }
    if (!value) {
        char *d = to_utf8(def);
        value = strdup(d ? trim(d) : "");
        free(d);
    }
    int n = from_utf8(value, buf, size);
    free(value); free(s); free(k); free(path);
    return n;
}

/* Rewrites the file with key=value in section (added where missing); a NULL value removes the
 * key and a NULL key removes the section. */
int WritePrivateProfileStringW(const wchar *section, const wchar *key, const wchar *value,
                               const wchar *file)
{
    char *s = to_utf8(section), *k = to_utf8(key), *v = to_utf8(value), *path = file_path(file);
    if (!s || !path) { free(s); free(k); free(v); free(path); return 0; }

    char *old = NULL;
    size_t len = 0;
    FILE *f = fopen(path, "r");
    if (f) {
        fseek(f, 0, SEEK_END); len = (size_t)ftell(f); fseek(f, 0, SEEK_SET);
        old = calloc(len + 1, 1);
        len = fread(old, 1, len, f);
        fclose(f);
    }
    size_t cap = len + strlen(s) + (k ? strlen(k) : 0) + (v ? strlen(v) : 0) + 16;
    char *out = calloc(cap, 1), *o = out;
    int in_section = 0, found_section = 0, done = 0;
    char *save = NULL;
    for (char *line = old ? strtok_r(old, "\n", &save) : NULL; line; line = strtok_r(NULL, "\n", &save)) {
        char copy[4096];
        snprintf(copy, sizeof copy, "%s", line);
        char *t = trim(copy);
        if (*t == '[') {
            if (in_section && !done && k && v) { o += sprintf(o, "%s=%s\n", k, v); done = 1; }
            char *end = strchr(t, ']');
            if (end) *end = 0;
            in_section = strcasecmp(trim(t + 1), s) == 0;
            found_section |= in_section;
            if (in_section && !k) continue;
        } else if (in_section) {
            if (!k) continue;
            char *eq = strchr(t, '=');
            if (eq && *t != ';') {
                *eq = 0;
                if (strcasecmp(trim(t), k) == 0) {
                    if (v && !done) o += sprintf(o, "%s=%s\n", k, v);
                    done = 1;
                    continue;
                }
            }
        }
        o += sprintf(o, "%s\n", line);
    }
    if (k && v && !done) {
        if (!found_section) o += sprintf(o, "[%s]\n", s);
        o += sprintf(o, "%s=%s\n", k, v);
    }
    f = fopen(path, "w");
    int ok = f != NULL;
    if (f) { fputs(out, f); fclose(f); }
    free(out); free(old); free(s); free(k); free(v); free(path);
    return ok;
}
