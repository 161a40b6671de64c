namespace App.Interop
{
    using System.Runtime.InteropServices;
    using System.Text;

    public static class NativeFormat
    {
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, int p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, double p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, string p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, double p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, double p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, double p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, int p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, int p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, string p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, int p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, string p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, double p2, string p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, int p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, double p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, string p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, int p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, int p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, double p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, string p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, int p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, double p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, double p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, string p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, int p2, string p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, double p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, double p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, double p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, double p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, int p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, int p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, int p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, int p3, string p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, string p3);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, string p3, int p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, string p3, double p4);
        [DllImport("msvcrt.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern int swprintf(StringBuilder p0, string p1, string p2, string p3, string p4);
    }
}
