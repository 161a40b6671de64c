/*
 * Stand-in for the KERNEL32.DLL private-profile functions that IniFile imports. It reads and writes
 * a plain INI file for real: "[section]" lines and "key=value" lines, names matched without regard
 * to case. Writing a null value deletes the key and a null key the whole section. Reading with a
 * null key lists the section's keys, and with a null section lists the sections, each name followed
 * by a null and one more null at the end; the length returned leaves that last null out. A section
 * without keys gives the default text instead, as a missing key does.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct
{
	char **lines;
	int count;
	int capacity;
} IniText;

static void insert_line(IniText *ini, int position, const char *line)
{
	if (ini->count == ini->capacity)
	{
		ini->capacity = ini->capacity * 2 + 16;
		ini->lines = realloc(ini->lines, ini->capacity * sizeof(char *));
	}
	memmove(ini->lines + position + 1, ini->lines + position, (ini->count - position) * sizeof(char *));
	ini->lines[position] = strdup(line);
	ini->count++;
}

static void remove_lines(IniText *ini, int position, int number)
{
	for (int i = position; i < position + number; i++)
	{
		free(ini->lines[i]);
	}
	memmove(ini->lines + position, ini->lines + position + number, (ini->count - position - number) * sizeof(char *));
	ini->count -= number;
}

static IniText load(const char *path)
{
	IniText ini = { NULL, 0, 0 };
	FILE *file = fopen(path, "r");
	char line[4096];
	while (file && fgets(line, sizeof line, file))
	{
		line[strcspn(line, "\r\n")] = 0;
		insert_line(&ini, ini.count, line);
	}
	if (file)
	{
		fclose(file);
	}
	return ini;
}

static void release(IniText *ini)
{
	remove_lines(ini, 0, ini->count);
	free(ini->lines);
}

/* Copies text without its leading and trailing blanks. */
static void trimmed(const char *text, size_t length, char *out, size_t size)
{
	while (length > 0 && isspace((unsigned char)*text))
	{
		text++;
		length--;
	}
	while (length > 0 && isspace((unsigned char)text[length - 1]))
	{
		length--;
	}
	if (length >= size)
	{
		length = size - 1;
	}
	memcpy(out, text, length);
	out[length] = 0;
}

/* The section name of a "[name]" line, or 0 for any other line. */
static int section_name(const char *line, char *name, size_t size)
{
	char text[4096];
	trimmed(line, strlen(line), text, sizeof text);
	char *close = strchr(text, ']');
	if (text[0] != '[' || close == NULL)
	{
		return 0;
	}
	trimmed(text + 1, close - text - 1, name, size);
	return 1;
}

/* The key of a "key=value" line, and the value when asked for, or 0 for any other line. */
static int key_name(const char *line, char *key, size_t size, char *value, size_t valueSize)
{
	const char *equals = strchr(line, '=');
	if (equals == NULL)
	{
		return 0;
	}
	trimmed(line, equals - line, key, size);
	if (value)
	{
		trimmed(equals + 1, strlen(equals + 1), value, valueSize);
	}
	return 1;
}

static unsigned append_name(char *buffer, unsigned size, unsigned length, const char *name)
{
	size_t n = strlen(name);
	if (length + n + 2 > size)
	{
		return length;
	}
	memcpy(buffer + length, name, n + 1);
	return length + n + 1;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *defaultValue, char *buffer, unsigned size, const char *path)
{
	if (size == 0)
	{
		return 0;
	}
	IniText ini = load(path);
	char name[4096], value[4096];
	const char *found = NULL;
	unsigned length = 0;
	int inside = 0;
	for (int i = 0; i < ini.count && found == NULL; i++)
	{
		if (section_name(ini.lines[i], name, sizeof name))
		{
			inside = section != NULL && strcasecmp(name, section) == 0;
			if (section == NULL)
			{
				length = append_name(buffer, size, length, name);
			}
		}
		else if (inside && key_name(ini.lines[i], name, sizeof name, value, sizeof value))
		{
			if (key == NULL)
			{
				length = append_name(buffer, size, length, name);
			}
			else if (strcasecmp(name, key) == 0)
			{
				found = value;
			}
		}
	}
	if (section != NULL && (key != NULL || length == 0))
	{
		const char *text = found ? found : (defaultValue ? defaultValue : "");
		length = strlen(text);
		if (length > size - 1)
		{
			length = size - 1;
		}
		memcpy(buffer, text, length);
	}
	buffer[length] = 0;
	release(&ini);
	return length;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *defaultValue, char *buffer, unsigned size, const char *path)
{
	return GetPrivateProfileStringA(section, key, defaultValue, buffer, size, path);
}

unsigned GetPrivateProfileInt(const char *section, const char *key, int defaultValue, const char *path)
{
	char value[4096];
	if (GetPrivateProfileStringA(section, key, NULL, value, sizeof value, path) == 0)
	{
		return (unsigned)defaultValue;
	}
	return (unsigned)strtol(value, NULL, 10);
}

unsigned WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
	if (section == NULL)
	{
		return 0;
	}
	IniText ini = load(path);
	char name[4096];
	int start = -1, end = ini.count, found = -1;
	for (int i = 0; i < ini.count; i++)
	{
		if (section_name(ini.lines[i], name, sizeof name))
		{
			if (start >= 0)
			{
				end = i;
				break;
			}
			if (strcasecmp(name, section) == 0)
			{
				start = i;
			}
		}
		else if (start >= 0 && key != NULL && key_name(ini.lines[i], name, sizeof name, NULL, 0) && strcasecmp(name, key) == 0)
		{
			found = i;
		}
	}
	char line[8192];
	if (key != NULL && value != NULL)
	{
		snprintf(line, sizeof line, "%s=%s", key, value);
	}
	if (start < 0)
	{
		if (key != NULL && value != NULL)
		{
			snprintf(name, sizeof name, "[%s]", section);
			insert_line(&ini, ini.count, name);
			insert_line(&ini, ini.count, line);
		}
	}
	else if (key == NULL)
	{
		remove_lines(&ini, start, end - start);
	}
	else if (found >= 0)
	{
		remove_lines(&ini, found, 1);
		if (value != NULL)
		{
			insert_line(&ini, found, line);
		}
	}
	else if (value != NULL)
	{
		/* A new key goes after the section's last non-blank line. */
		while (end > start + 1 && ini.lines[end - 1][strspn(ini.lines[end - 1], " \t")] == 0)
		{
			end--;
		}
		insert_line(&ini, end, line);
	}
	FILE *file = fopen(path, "w");
	for (int i = 0; file && i < ini.count; i++)
	{
		fprintf(file, "%s\n", ini.lines[i]);
	}
	int written = file != NULL;
	if (file)
	{
		fclose(file);
	}
	release(&ini);
	return written;
}
