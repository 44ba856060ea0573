/*
 * Stand-in for Windows kernel32's GetPrivateProfileString, the one kernel32 call the library
 * makes (Common/Gfunc.cs reads the POS ini through it). Built by stubs/mall.sh into
 * libkernel32.so, which Mono loads for [DllImport("kernel32")].
 * It reads "key=value" lines under "[section]" (names match without case, blanks trimmed) and
 * copies the value, or the default when the file, section or key is absent, into the buffer.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
    {
        s++;
    }
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
    {
        *--end = '\0';
    }
    return s;
}

static int copy_out(const char *value, char *ret, int size)
{
    int n = (int)strlen(value);
    if (size <= 0)
    {
        return 0;
    }
    if (n > size - 1)
    {
        n = size - 1;
    }
    memcpy(ret, value, n);
    ret[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    char line[4096];
    int in_section = 0;
    FILE *f = path ? fopen(path, "r") : NULL;
    if (f != NULL)
    {
        while (fgets(line, sizeof(line), f) != NULL)
        {
            char *s = trim(line);
            char *eq;
            if (*s == '[')
            {
                char *close = strchr(s, ']');
                if (close != NULL)
                {
                    *close = '\0';
                }
                in_section = strcasecmp(trim(s + 1), section) == 0;
                continue;
            }
            eq = strchr(s, '=');
            if (!in_section || eq == NULL || *s == ';')
            {
                continue;
            }
            *eq = '\0';
            if (strcasecmp(trim(s), key) == 0)
            {
                fclose(f);
                return copy_out(trim(eq + 1), ret, size);
            }
        }
        fclose(f);
    }
    return copy_out(def != NULL ? def : "", ret, size);
}
