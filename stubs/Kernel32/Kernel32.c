/*
 * Stand-in for Windows' kernel32 INI functions GetPrivateProfileString and
 * WritePrivateProfileString, the two that 001's ConfigurationManager P/Invokes from "Kernel32"
 * (Mono has no kernel32). Built into libKernel32.so by Kernel32.targets on non-Windows builds.
 * Mono passes the strings of CharSet.Auto as UTF-8 char*, the StringBuilder as a buffer of
 * nSize bytes. Real INI work on the file named: sections and keys match case-insensitively
 * (ASCII), names and values are trimmed of blanks, the first match wins; a write replaces the
 * value in its line or adds the key (after the section's last line) or the section (at the end),
 * rewriting the file in place; new lines end in CRLF as Windows writes them.
 * Not done, as no caller uses them: a null section or key (listing names) reads the default,
 * a null key or value (deleting) writes nothing and returns 0.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* one file access at a time, as Windows serialises its profile calls */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* a line of the file: [start, end) without its line break, next = start of the next line */
struct line
{
    const char *start, *end, *next;
    int is_section;               /* "[name]" */
    const char *name, *name_end;  /* section name, or key of "key=value" (NULL: neither) */
    const char *value, *value_end;
};

static int blank(char c)
{
    return c == ' ' || c == '\t';
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && blank(**s))
        (*s)++;
    while (*e > *s && blank((*e)[-1]))
        (*e)--;
}

static int read_line(const char *p, const char *stop, struct line *l)
{
    const char *q;
    if (p >= stop)
        return 0;
    l->start = p;
    l->end = p;
    while (l->end < stop && *l->end != '\n')
        l->end++;
    l->next = l->end < stop ? l->end + 1 : stop;
    if (l->end > p && l->end[-1] == '\r')
        l->end--;
    l->is_section = 0;
    l->name = l->name_end = l->value = l->value_end = NULL;
    for (q = p; q < l->end && blank(*q); q++)
        ;
    if (q < l->end && *q == '[')
    {
        l->is_section = 1;
        l->name = q + 1;
        l->name_end = memchr(l->name, ']', l->end - l->name);
        if (!l->name_end)
            l->name_end = l->end;
        trim(&l->name, &l->name_end);
    }
    else if ((l->value = memchr(q, '=', l->end - q)) != NULL)
    {
        l->name = q;
        l->name_end = l->value++;
        l->value_end = l->end;
        trim(&l->name, &l->name_end);
        trim(&l->value, &l->value_end);
    }
    return 1;
}

/* [s, e) equals name, ASCII letters in either case */
static int same_name(const char *s, const char *e, const char *name)
{
    for (; s < e && *name; s++, name++)
    {
        char a = *s, b = *name;
        if (a >= 'A' && a <= 'Z')
            a += 'a' - 'A';
        if (b >= 'A' && b <= 'Z')
            b += 'a' - 'A';
        if (a != b)
            return 0;
    }
    return s == e && !*name;
}

/* whole file, NUL-terminated; NULL if it can't be read */
static char *read_file(const char *path, size_t *size)
{
    FILE *f = fopen(path, "rb");
    char *data = NULL;
    size_t used = 0, room = 0, n;
    if (!f)
        return NULL;
    do
    {
        if (room - used < 4096)
        {
            char *more = realloc(data, room = room * 2 + 4096);
            if (!more)
            {
                free(data);
                fclose(f);
                return NULL;
            }
            data = more;
        }
        n = fread(data + used, 1, room - used - 1, f);
        used += n;
    } while (n > 0);
    fclose(f);
    data[used] = 0;
    *size = used;
    return data;
}

/* key in the first section named section: *is_found and its line in *found, or else *insert
   after the section's last non-blank line (NULL when there is no such section) */
static void find(const char *data, size_t size, const char *section, const char *key,
                 struct line *found, int *is_found, const char **insert)
{
    const char *p = data, *stop = data + size;
    struct line l;
    int in_section = 0, seen = 0;
    *is_found = 0;
    *insert = NULL;
    while (read_line(p, stop, &l))
    {
        p = l.next;
        if (l.is_section)
        {
            if (seen)
                return;
            in_section = seen = same_name(l.name, l.name_end, section);
            if (in_section)
                *insert = l.next;
        }
        else if (in_section)
        {
            if (l.name && same_name(l.name, l.name_end, key))
            {
                *found = l;
                *is_found = 1;
                return;
            }
            if (l.end > l.start)
                *insert = l.next;
        }
    }
}

/* copies at most size - 1 bytes, not cutting a UTF-8 character, and returns the count copied */
static int copy_out(const char *s, size_t n, char *buffer, int size)
{
    if (size <= 0)
        return 0;
    if (n > (size_t)size - 1)
    {
        n = size - 1;
        while (n > 0 && (s[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(buffer, s, n);
    buffer[n] = 0;
    return (int)n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                            char *buffer, int size, const char *path)
{
    const char *value = defaultValue ? defaultValue : "";
    size_t length = strlen(value);
    char *data = NULL;
    int result;
    pthread_mutex_lock(&lock);
    if (section && key && path)
    {
        size_t n;
        struct line l;
        int is_found;
        const char *insert;
        if ((data = read_file(path, &n)) != NULL)
        {
            find(data, n, section, key, &l, &is_found, &insert);
            if (is_found)
            {
                value = l.value;
                length = l.value_end - l.value;
            }
        }
    }
    result = copy_out(value, length, buffer, size);
    free(data);
    pthread_mutex_unlock(&lock);
    return result;
}

static int put(FILE *f, const char *s, size_t n)
{
    return fwrite(s, 1, n, f) == n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *path)
{
    char *data;
    size_t size = 0;
    struct line l;
    int is_found, ok;
    const char *insert, *cut, *rest;
    FILE *f;
    if (!section || !key || !value || !path)
        return 0;
    pthread_mutex_lock(&lock);
    data = read_file(path, &size);
    if (!data)
        data = calloc(1, 1);
    find(data, size, section, key, &l, &is_found, &insert);
    f = data ? fopen(path, "wb") : NULL;
    if (!f)
    {
        free(data);
        pthread_mutex_unlock(&lock);
        return 0;
    }
    /* data[0, cut) + the value, or a new line (and section), + data[rest, size) */
    if (is_found)
    {
        ok = put(f, data, l.value - data) && put(f, value, strlen(value));
        rest = l.value_end;
    }
    else
    {
        cut = rest = insert ? insert : data + size;
        ok = put(f, data, cut - data);
        if (cut > data && cut[-1] != '\n')
            ok = ok && put(f, "\r\n", 2);
        if (!insert)
            ok = ok && put(f, "[", 1) && put(f, section, strlen(section)) && put(f, "]\r\n", 3);
        ok = ok && put(f, key, strlen(key)) && put(f, "=", 1) && put(f, value, strlen(value))
            && put(f, "\r\n", 2);
    }
    ok = ok && put(f, rest, data + size - rest);
    ok = fclose(f) == 0 && ok;
    free(data);
    pthread_mutex_unlock(&lock);
    return ok;
}
