/*
 * Stand-in for LogEngine.dll, the maker's native logging engine that TLogEngine
 * (ZenmeMex.Common.Business.DebugLog) calls. It appends each line it is given, with time,
 * kind and category, to the log file named by SetDestinationDetails
 * ("...File[Path=<file>;MaxSize=..;MaxParts=..]") while logging is enabled.
 * Strings arrive as UTF-16 (CharSet.Unicode); returned strings are malloc'd, the
 * marshaller frees them.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>

typedef uint16_t wchar16;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static int g_enabled = 0;
static char g_file[4096] = "";

/* UTF-16 to a malloc'd UTF-8 string. */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, o = 0;
    if (!s) return strdup("");
    while (s[n]) n++;
    char *r = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = 0xC0 | (c >> 6); r[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { r[o++] = 0xE0 | (c >> 12); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xF0 | (c >> 18); r[o++] = 0x80 | ((c >> 12) & 0x3F); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

/* UTF-8 (ASCII paths and separators) to a malloc'd UTF-16 string. */
static wchar16 *to_utf16(const char *s)
{
    size_t n = strlen(s);
    wchar16 *r = malloc((n + 1) * sizeof(wchar16));
    for (size_t i = 0; i <= n; i++) r[i] = (unsigned char)s[i];
    return r;
}

static void write_line(const char *kind, const wchar16 *category, const wchar16 *msg)
{
    pthread_mutex_lock(&g_lock);
    if (g_enabled && g_file[0]) {
        FILE *f = fopen(g_file, "a");
        if (f) {
            struct timeval tv;
            char stamp[32];
            gettimeofday(&tv, NULL);
            strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&tv.tv_sec));
            char *c = to_utf8(category), *m = to_utf8(msg);
            fprintf(f, "%s.%03d [%s] %s%s%s\n", stamp, (int)(tv.tv_usec / 1000), kind, c, *c ? ": " : "", m);
            free(c);
            free(m);
            fclose(f);
        }
    }
    pthread_mutex_unlock(&g_lock);
}

void SendMsg(const wchar16 *cat, const wchar16 *msg) { write_line("Message", cat, msg); }
void SendWarning(const wchar16 *cat, const wchar16 *msg) { write_line("Warning", cat, msg); }
void SendError(const wchar16 *cat, const wchar16 *msg) { write_line("Error", cat, msg); }
void SendCallStack(const wchar16 *cat, const wchar16 *msg) { write_line("CallStack", cat, msg); }
void EnterMethod(const wchar16 *msg) { write_line("Enter", NULL, msg); }
void ExitMethod(const wchar16 *msg) { write_line("Exit", NULL, msg); }
void AddSeperator(void) { static const wchar16 sep[] = { '-', '-', '-', '-', '-', '-', '-', '-', 0 }; write_line("Separator", NULL, sep); }
void SendException(void) { write_line("Exception", NULL, NULL); }
void SetLogEngineEnable(int value) { pthread_mutex_lock(&g_lock); g_enabled = value != 0; pthread_mutex_unlock(&g_lock); }
void SetLogViewerPath(const wchar16 *path) { (void)path; }

/* Takes the log file from "File[Path=<file>;...]". */
void SetDestinationDetails(const wchar16 *dest)
{
    char *d = to_utf8(dest), *p = strstr(d, "Path=");
    pthread_mutex_lock(&g_lock);
    g_file[0] = 0;
    if (p) {
        p += 5;
        size_t n = strcspn(p, ";]");
        if (n >= sizeof g_file) n = sizeof g_file - 1;
        memcpy(g_file, p, n);
        g_file[n] = 0;
    }
    pthread_mutex_unlock(&g_lock);
    free(d);
}

/* The log file when it exists, as "name|"; empty otherwise. */
wchar16 *GetLogFileNames(void)
{
    char buf[4100] = "";
    pthread_mutex_lock(&g_lock);
    FILE *f = g_file[0] ? fopen(g_file, "r") : NULL;
    if (f) { fclose(f); snprintf(buf, sizeof buf, "%s|", g_file); }
    pthread_mutex_unlock(&g_lock);
    return to_utf16(buf);
}

/* Copies the log file into the folder; returns the copied file's name, or empty. */
wchar16 *CopyLogFilesToDir(const wchar16 *dir)
{
    char *d = to_utf8(dir), target[8300] = "";
    pthread_mutex_lock(&g_lock);
    FILE *in = g_file[0] ? fopen(g_file, "rb") : NULL;
    if (in) {
        const char *base = strrchr(g_file, '/');
        snprintf(target, sizeof target, "%s/%s", d, base ? base + 1 : g_file);
        FILE *out = fopen(target, "wb");
        if (out) {
            char block[8192];
            size_t n;
            while ((n = fread(block, 1, sizeof block, in)) > 0) fwrite(block, 1, n, out);
            fclose(out);
        } else target[0] = 0;
        fclose(in);
    }
    pthread_mutex_unlock(&g_lock);
    free(d);
    return to_utf16(target);
}
