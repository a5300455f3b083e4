/* Stand-in for the few Windows kernel32 functions the program and its library import, for running
 * under Mono on Linux (mapped with <dllmap dll="i:kernel32.dll"/"i:kernel32" target="libk32shim.so">):
 * LoadLibrary/GetProcAddress/FreeLibrary over dlopen/dlsym/dlclose, and Get/WritePrivateProfileString
 * over a plain INI file. GetPrivateProfileStringW (the library's Unicode import) takes UTF-16 strings;
 * the A names (the program's default-charset imports; Mono's "Ansi" is UTF-8 on Unix) take UTF-8. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

static char *to_utf8(const wchar16 *w)
{
    size_t n = 0, o = 0;
    if (!w) return NULL;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) s[o++] = (char)c;
        else if (c < 0x800) { s[o++] = (char)(0xC0 | c >> 6); s[o++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { s[o++] = (char)(0xE0 | c >> 12); s[o++] = (char)(0x80 | (c >> 6 & 0x3F)); s[o++] = (char)(0x80 | (c & 0x3F)); }
        else { s[o++] = (char)(0xF0 | c >> 18); s[o++] = (char)(0x80 | (c >> 12 & 0x3F)); s[o++] = (char)(0x80 | (c >> 6 & 0x3F)); s[o++] = (char)(0x80 | (c & 0x3F)); }
    }
    s[o] = 0;
    return s;
}

/* UTF-8 -> UTF-16 into out (at most size-1 units and a terminator); returns the units written. */
static uint32_t to_utf16(const char *s, wchar16 *out, uint32_t size)
{
    const unsigned char *p = (const unsigned char *)s;
    uint32_t o = 0;
    if (!size) return 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--) c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 >= size) break;
            out[o++] = (wchar16)(0xD800 + ((c - 0x10000) >> 10));
            out[o++] = (wchar16)(0xDC00 + ((c - 0x10000) & 0x3FF));
        } else {
            if (o + 1 >= size) break;
            out[o++] = (wchar16)c;
        }
    }
    out[o] = 0;
    return o;
}

void *LoadLibrary(const char *path) { return dlopen(path, RTLD_NOW | RTLD_LOCAL); }
void *GetProcAddress(void *module, const char *name) { return dlsym(module, name); }
int FreeLibrary(void *module) { return dlclose(module) == 0; }

/* Trims spaces, tabs and CR/LF at both ends, in place. */
static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && strchr(" \t\r\n", e[-1])) e--;
    *e = 0;
    return s;
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    buf[fread(buf, 1, n, f)] = 0;
    fclose(f);
    if (!strncmp(buf, "\xEF\xBB\xBF", 3)) memmove(buf, buf + 3, strlen(buf + 3) + 1);
    return buf;
}

/* Value of [section] key, or NULL; case-insensitive names, quotes around the value stripped. */
static char *ini_get(const char *file, const char *section, const char *key)
{
    char *buf = read_file(file), *line, *save = NULL, *res = NULL;
    int in = 0;
    if (!buf) return NULL;
    for (line = strtok_r(buf, "\n", &save); line && !res; line = strtok_r(NULL, "\n", &save)) {
        char *t = trim(line), *eq;
        if (*t == '[') {
            char *close = strchr(t, ']');
            if (close) *close = 0;
            in = !strcasecmp(trim(t + 1), section);
        } else if (in && *t != ';' && (eq = strchr(t, '='))) {
            *eq = 0;
            if (!strcasecmp(trim(t), key)) {
                char *v = trim(eq + 1);
                size_t n = strlen(v);
                if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) { v[n - 1] = 0; v++; }
                res = strdup(v);
            }
        }
    }
    free(buf);
    return res;
}

/* Sets [section] key, or deletes it when value is NULL. */
static int ini_set(const char *file, const char *section, const char *key, const char *value)
{
    char *buf = read_file(file), *p, *next;
    FILE *out;
    int in = 0, done = !value, found = 0;
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s.tmp", file);
    if (!(out = fopen(tmp, "wb"))) { free(buf); return 0; }
    for (p = buf; p && *p; p = next) {
        char copy[4096], *t, *eq;
        size_t len;
        next = strchr(p, '\n');
        next = next ? next + 1 : p + strlen(p);
        len = (size_t)(next - p) < sizeof copy ? (size_t)(next - p) : sizeof copy - 1;
        memcpy(copy, p, len);
        copy[len] = 0;
        t = trim(copy);
        if (*t == '[') {
            char *close = strchr(t, ']');
            if (close) *close = 0;
            if (in && !done) { fprintf(out, "%s=%s\n", key, value); done = 1; }
            in = !strcasecmp(trim(t + 1), section);
            found |= in;
        } else if (in && (eq = strchr(t, '=')) && (*eq = 0, !strcasecmp(trim(t), key))) {
            if (!done) { fprintf(out, "%s=%s\n", key, value); done = 1; }
            continue;
        }
        fwrite(p, 1, next - p, out);
        if (next[-1] != '\n') fputc('\n', out);
    }
    if (!done) {
        if (!found) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    free(buf);
    return rename(tmp, file) == 0;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char *v = ini_get(file, section, key);
    const char *src = v ? v : def ? def : "";
    int n = 0;
    if (size > 0) {
        n = (int)strlen(src) < size - 1 ? (int)strlen(src) : size - 1;
        memcpy(ret, src, n);
        ret[n] = 0;
    }
    free(v);
    return n;
}

int64_t WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    return ini_set(file, section, key, value);
}

int GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def, wchar16 *ret, int size, const wchar16 *file)
{
    char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *f = to_utf8(file);
    char *v = ini_get(f, s, k);
    int n = (int)to_utf16(v ? v : d ? d : "", ret, size > 0 ? (uint32_t)size : 0);
    free(s); free(k); free(d); free(f); free(v);
    return n;
}
