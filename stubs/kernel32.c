/*
 * Stand-in for kernel32.dll under Mono (Linux): the private-profile readers that clsOptions
 * calls to read MatrixCodeScreenSaver.ini. The exe's .config maps kernel32 to this library.
 * The ini file is UTF-8; the W function takes and returns UTF-16 strings, GetPrivateProfileInt
 * takes UTF-8 (Mono's ANSI) strings. Section and key names match without regard to case.
 */
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>

typedef uint16_t WCHAR;

static char *trim(char *s)
{
    char *e = s + strlen(s);
    while (isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies the value of section/key into out; returns 0 when the file, section or key is absent. */
static int find_value(const char *file, const char *section, const char *key, char *out, size_t size)
{
    char line[4096];
    int in_section = 0, found = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *s = trim(line), *p;
        if (*s == '[') {
            if ((p = strchr(s, ']'))) *p = 0;
            in_section = strcasecmp(trim(s + 1), section) == 0;
        } else if (in_section && *s != ';' && (p = strchr(s, '='))) {
            *p = 0;
            if (strcasecmp(trim(s), key) == 0) {
                char *v = trim(p + 1);
                size_t n = strlen(v);
                /* A value in matching quotes loses them. */
                if (n >= 2 && (*v == '"' || *v == '\'') && v[n - 1] == *v) { v[n - 1] = 0; v++; }
                snprintf(out, size, "%s", v);
                found = 1;
            }
        }
    }
    fclose(f);
    return found;
}

/* Converts between UTF-8 and UTF-16LE; returns the bytes written. */
static size_t convert(const char *to, const char *from, const char *in, size_t inlen, char *out, size_t outlen)
{
    char *o = out;
    iconv_t cd = iconv_open(to, from);
    iconv(cd, (char **)&in, &inlen, &o, &outlen);
    iconv_close(cd);
    return o - out;
}

static char *to_utf8(const WCHAR *w, char *out, size_t size)
{
    size_t n = 0;
    if (!w) return NULL;
    while (w[n]) n++;
    out[convert("UTF-8", "UTF-16LE", (const char *)w, n * 2, out, size - 1)] = 0;
    return out;
}

unsigned int GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *def,
                                      WCHAR *ret, unsigned int size, const WCHAR *file)
{
    char a[1024], k[1024], f[4096], v[4096];
    size_t n;
    if (size == 0) return 0;
    if (!find_value(to_utf8(file, f, sizeof f), to_utf8(app, a, sizeof a), to_utf8(key, k, sizeof k), v, sizeof v)
        && !to_utf8(def, v, sizeof v))
        v[0] = 0;
    n = convert("UTF-16LE", "UTF-8", v, strlen(v), (char *)ret, (size - 1) * 2) / 2;
    ret[n] = 0;
    return n;
}

unsigned int GetPrivateProfileIntA(const char *app, const char *key, int def, const char *file)
{
    char v[4096];
    return find_value(file, app, key, v, sizeof v) ? (unsigned int)strtol(v, NULL, 10) : (unsigned int)def;
}
