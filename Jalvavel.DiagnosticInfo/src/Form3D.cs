using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// The 3D test window: it draws a shaded triangle through an OpenGL context on itself, in
    /// hardware mode or with the generic (software) driver; the title tells both choices.
    /// </summary>
    public class Form3D : Form
    {
        private const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        private const uint GL_TRIANGLES = 0x0004;

        private readonly bool hardware;
        private readonly bool gpuBuild;
        private IntPtr dc;

        public Form3D(bool hardware, bool gpuBuild)
        {
            this.hardware = hardware;
            this.gpuBuild = gpuBuild;
            Text = "Test 3D" + (hardware ? " (hardware)" : " (software)") + (gpuBuild ? " - GPU" : "");
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            dc = OpenGL.CreateContext(Handle, hardware);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            OpenGL.glClearColor(1f, 1f, 1f, 1f);
            OpenGL.glClear(GL_COLOR_BUFFER_BIT);
            OpenGL.glBegin(GL_TRIANGLES);
            OpenGL.glColor3f(1f, 0f, 0f); OpenGL.glVertex2f(-0.6f, -0.5f);
            OpenGL.glColor3f(0f, 1f, 0f); OpenGL.glVertex2f(0.6f, -0.5f);
            OpenGL.glColor3f(0f, 0f, 1f); OpenGL.glVertex2f(0f, 0.6f);
            OpenGL.glEnd();
            OpenGL.SwapBuffers(dc);
        }
    }
}
