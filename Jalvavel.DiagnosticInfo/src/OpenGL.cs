using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Describes the machine's OpenGL driver: CreateContext makes a GL context current on a
    /// window, GetProperties reads the driver's strings through it. The calls go to the Windows
    /// OpenGL libraries (opengl32, gdi32, user32); where they are missing, the call throws and the
    /// form's error box shows it.
    /// </summary>
    public static class OpenGL
    {
        private const uint GL_VENDOR = 0x1F00;
        private const uint GL_RENDERER = 0x1F01;
        private const uint GL_VERSION = 0x1F02;
        private const uint GL_EXTENSIONS = 0x1F03;

        private const uint PFD_DRAW_TO_WINDOW = 0x00000004;
        private const uint PFD_SUPPORT_OPENGL = 0x00000020;
        private const uint PFD_DOUBLEBUFFER = 0x00000001;
        internal const uint PFD_GENERIC_FORMAT = 0x00000040;

        private static IntPtr context;

        /// <summary>
        /// Makes an OpenGL context current on the window (one context at a time: a former one is
        /// deleted).
        /// </summary>
        public static void CreateContext(IntPtr windowHandle)
        {
            CreateContext(windowHandle, true);
        }

        internal static IntPtr CreateContext(IntPtr windowHandle, bool hardware)
        {
            IntPtr dc = GetDC(windowHandle);
            var pfd = new PIXELFORMATDESCRIPTOR
            {
                nSize = (ushort)Marshal.SizeOf(typeof(PIXELFORMATDESCRIPTOR)),
                nVersion = 1,
                dwFlags = PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER | (hardware ? 0 : PFD_GENERIC_FORMAT),
                cColorBits = 32,
                cDepthBits = 24,
            };
            int format = ChoosePixelFormat(dc, ref pfd);
            if (format == 0 || !SetPixelFormat(dc, format, ref pfd))
                throw new InvalidOperationException("Aucun format de pixel OpenGL ne convient à cette fenêtre.");
            if (context != IntPtr.Zero)
                wglDeleteContext(context);
            context = wglCreateContext(dc);
            if (context == IntPtr.Zero || !wglMakeCurrent(dc, context))
                throw new InvalidOperationException("Impossible de créer le contexte OpenGL.");
            return dc;
        }

        /// <summary>
        /// The strings of the current context's driver, under one entry named after its renderer.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> GetProperties()
        {
            if (context == IntPtr.Zero)
                throw new InvalidOperationException("Aucun contexte OpenGL n'a été créé.");
            var values = new Dictionary<string, string>
            {
                { OpenGLTXTKeys.VENDOR, GetString(GL_VENDOR) },
                { OpenGLTXTKeys.RENDERER, GetString(GL_RENDERER) },
                { OpenGLTXTKeys.VERSION, GetString(GL_VERSION) },
                { OpenGLTXTKeys.EXTENSIONS, (GetString(GL_EXTENSIONS) ?? "").Replace(" ", Environment.NewLine) },
            };
            return new Dictionary<string, Dictionary<string, string>> { { values[OpenGLTXTKeys.RENDERER] ?? "OpenGL", values } };
        }

        private static string GetString(uint name)
        {
            return Marshal.PtrToStringAnsi(glGetString(name));
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PIXELFORMATDESCRIPTOR
        {
            public ushort nSize;
            public ushort nVersion;
            public uint dwFlags;
            public byte iPixelType;
            public byte cColorBits;
            public byte cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift, cAlphaBits, cAlphaShift;
            public byte cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits;
            public byte cDepthBits;
            public byte cStencilBits;
            public byte cAuxBuffers;
            public byte iLayerType;
            public byte bReserved;
            public uint dwLayerMask, dwVisibleMask, dwDamageMask;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("gdi32.dll")]
        private static extern int ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR pfd);

        [DllImport("gdi32.dll")]
        private static extern bool SetPixelFormat(IntPtr hdc, int format, ref PIXELFORMATDESCRIPTOR pfd);

        [DllImport("gdi32.dll")]
        internal static extern bool SwapBuffers(IntPtr hdc);

        [DllImport("opengl32.dll")]
        private static extern IntPtr wglCreateContext(IntPtr hdc);

        [DllImport("opengl32.dll")]
        private static extern bool wglMakeCurrent(IntPtr hdc, IntPtr hglrc);

        [DllImport("opengl32.dll")]
        private static extern bool wglDeleteContext(IntPtr hglrc);

        [DllImport("opengl32.dll")]
        private static extern IntPtr glGetString(uint name);

        [DllImport("opengl32.dll")]
        internal static extern void glClearColor(float red, float green, float blue, float alpha);

        [DllImport("opengl32.dll")]
        internal static extern void glClear(uint mask);

        [DllImport("opengl32.dll")]
        internal static extern void glBegin(uint mode);

        [DllImport("opengl32.dll")]
        internal static extern void glEnd();

        [DllImport("opengl32.dll")]
        internal static extern void glColor3f(float red, float green, float blue);

        [DllImport("opengl32.dll")]
        internal static extern void glVertex2f(float x, float y);
    }
}
