// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The renderer facts of the partial class Workspace: the stand-in opens no graphics context, so it
// names the renderer it was asked for and reports no name, version or vendor of a driver.
using System;
using devDept.Graphics;

namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>The renderer the workspace draws with.</summary>
        public rendererType Renderer { get; set; } = rendererType.OpenGL;

        /// <summary>The name of the renderer's driver; empty without a graphics context.</summary>
        public string RendererName => string.Empty;

        /// <summary>The version of the renderer's driver; 0.0 without a graphics context.</summary>
        public Version RendererVersion => new Version(0, 0);

        /// <summary>The vendor of the renderer's driver; empty without a graphics context.</summary>
        public string RendererVendor => string.Empty;
    }
}
