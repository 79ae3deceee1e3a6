/*
 * Declares the user32 and gdi32 functions and the structures needed to put a prepared bitmap on
 * screen as a layered window with per-pixel alpha. The structures are laid out sequentially so
 * their fields match the native POINT, SIZE and BLENDFUNCTION. Under Win32 rules, each GetDC needs
 * a matching ReleaseDC and each CreateCompatibleDC a matching DeleteDC, and an object swapped in
 * with SelectObject is swapped back before DeleteObject frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace LanvoTor
{
    /// <summary>
    /// The user32/gdi32 calls and structures LoadingCircleForm uses to draw itself as a layered
    /// window with per-pixel alpha.
    /// </summary>
    internal class Win32
    {
        /// <summary>
        /// Tells UpdateLayeredWindow to blend with the BLENDFUNCTION instead of treating crKey as a
        /// transparent colour.
        /// </summary>
        public const int ULW_ALPHA = 0x02;
        public const byte AC_SRC_OVER = 0x00;
        /// <summary>
        /// A window needs this extended style before UpdateLayeredWindow accepts it.
        /// </summary>
        public const int WS_EX_LAYERED = 0x80000;

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;
            public Point(int x, int y) { this.x = x; this.y = y; }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;
            public Size(int cx, int cy) { this.cx = cx; this.cy = cy; }
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes contiguous, four bytes in all, as the native structure
        /// expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// Returns nonzero on success; SetLastError lets the caller read the failure code with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern int DeleteObject(IntPtr hObject);
    }
}
