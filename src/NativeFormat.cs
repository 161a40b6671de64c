/*
 * Formats numbers and text by calling the C runtime's wide-character swprintf from managed code. A
 * variadic C function cannot be bound once with a params array, so NativeFormat declares one
 * extern entry point per fixed argument list. C# overload resolution then picks the entry whose
 * int, double and string slots match the caller's values. Each overload takes a StringBuilder that
 * receives the output and a format string whose conversions must line up with those slots. The
 * class holds no state, so calls are independent of each other and can be made in any order.
 */
namespace App.Interop
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Covers every combination of one, two or three arguments drawn from int, double and string:
    /// three single-argument, nine two-argument and twenty-seven three-argument overloads. Each
    /// returns swprintf's count of wide characters written, not counting the terminating null, or a
    /// negative value on error.
    /// </summary>
    public static class NativeFormat
    {
        /// <summary>
        /// Cdecl is required because swprintf is variadic and the caller must remove the arguments
        /// from the stack. CharSet.Unicode sends the format as a UTF-16 string and passes the
        /// StringBuilder as a wide buffer whose contents are copied back after the call. This
        /// swprintf takes no length, so the buffer's Capacity must be set before the call to hold
        /// the whole output plus its null. Example: format "%d items" with 3 leaves "3 items" in
        /// the buffer and returns 7.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1);
        /// <summary>
        /// A double is pushed as an eight-byte value, which is what %f, %e and %g read from the
        /// variable list; pairing it with %d would misalign every later argument. Example: "%.2f"
        /// with 3.14159 yields "3.14" and returns 4.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1);
        /// <summary>
        /// The string is passed as a wide pointer, so in this wide-character function it pairs with
        /// %s; a null string is sent as a null pointer.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1);
        /// <summary>
        /// The two-argument overloads start here. Conversions in the format are consumed left to
        /// right, so the first must suit arg1 and the second arg2. Example: "%.1f of %d" with 2.5
        /// and 4 gives "2.5 of 4" and returns 8.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, int arg2);
        /// <summary>
        /// Three-argument overloads follow the same left-to-right pairing. A format must not name
        /// more conversions than the overload supplies, and extra arguments beyond the named
        /// conversions are simply not read.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, double arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, string arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, double arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, double arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, double arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, int arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, int arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, string arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, int arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, string arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, double arg1, string arg2, string arg3);
        /// <summary>
        /// The overloads whose first argument is an int start here; an int is pushed as four bytes
        /// and pairs with integer conversions such as %d, %i or %x.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, int arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, double arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, string arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, int arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, int arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, double arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, string arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, int arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, double arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, double arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, string arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, int arg1, string arg2, string arg3);
        /// <summary>
        /// The string-first overloads start here. A width such as %-4s pads the text, so
        /// "%-4s=%.1f" with "ab" and 0.5 yields "ab  =0.5" and returns 8.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, double arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, double arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, double arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, double arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, int arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, int arg2, double arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, int arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, int arg2, string arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, string arg2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, string arg2, int arg3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, string arg2, double arg3);
        /// <summary>
        /// This is the last overload, with all three slots text. Each string is marshaled
        /// separately, and the StringBuilder is the only argument that carries data back.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder buffer, string format, string arg1, string arg2, string arg3);
    }
}
