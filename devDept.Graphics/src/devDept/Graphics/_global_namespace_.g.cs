namespace devDept.Graphics
{
    public class SYBETROEntityGraphicsData : EntityGraphicsData
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::EntityRenderBuffer renderBuffer;
        public SYBETROEntityGraphicsData() { }
        public SYBETROEntityGraphicsData(object parent) : base(parent) { }
        public override void Dispose()
        {
            if (renderBuffer != null)
            {
                renderBuffer.Dispose();
                renderBuffer = null;
            }
        }
        public override void DrawBuffer(devDept.Graphics.RenderContextBase context, int part)
        {
            if (renderBuffer == null)
            {
                ((RenderContext)context).ThrowEntityNotCompiledError(this);
            }
            renderBuffer.Draw(context, part);
        }
        public override void DrawBuffer(devDept.Graphics.RenderContextBase context, bool nextPart)
        {
            if (renderBuffer == null)
            {
                ((RenderContext)context).ThrowEntityNotCompiledError(this);
            }
            renderBuffer.Draw(context, nextPart);
        }
        public override bool IsValid()
        {
            return renderBuffer != null;
        }
    }
}
