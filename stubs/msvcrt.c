/*
 * Stand-in for msvcrt.dll's swprintf as NativeFormat imports it: Windows' form without a count, a
 * UTF-16 buffer and a UTF-16 format, then up to three values. A variadic C function can't be relied
 * on to see the doubles that a P/Invoke passes, so it is declared with fixed parameters: integers
 * and string pointers come in the integer registers and doubles in the floating-point ones, and
 * each conversion takes the next of its kind (%d and %s an integer, %f a double). Flags, width and
 * precision are left to the C library's snprintf.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

int swprintf(uint16_t *buffer, const uint16_t *format, int64_t i0, int64_t i1, int64_t i2, double d0, double d1, double d2)
{
	int64_t integers[3] = { i0, i1, i2 };
	double doubles[3] = { d0, d1, d2 };
	int ni = 0, nd = 0, n = 0;
	while (*format)
	{
		if (*format != '%')
		{
			buffer[n++] = *format++;
			continue;
		}
		char spec[32];
		int k = 0;
		spec[k++] = (char)*format++;
		while (*format && k < 30 && *format < 128 && strchr("0123456789.-+ #", (char)*format))
		{
			spec[k++] = (char)*format++;
		}
		uint16_t conversion = *format ? *format++ : 0;
		if (conversion == '%')
		{
			buffer[n++] = '%';
			continue;
		}
		if (conversion == 's')
		{
			const uint16_t *text = (ni < 3) ? (const uint16_t *)(intptr_t)integers[ni++] : NULL;
			while (text && *text)
			{
				buffer[n++] = *text++;
			}
			continue;
		}
		char text[512];
		spec[k++] = (char)conversion;
		spec[k] = 0;
		if (conversion == 'f' || conversion == 'e' || conversion == 'g')
		{
			snprintf(text, sizeof text, spec, (nd < 3) ? doubles[nd++] : 0.0);
		}
		else
		{
			snprintf(text, sizeof text, spec, (ni < 3) ? (int)integers[ni++] : 0);
		}
		for (char *p = text; *p; p++)
		{
			buffer[n++] = (unsigned char)*p;
		}
	}
	buffer[n] = 0;
	return n;
}
