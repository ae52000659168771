/*
 * Holds an entity's render buffer, draws it by passing the context and a part selector on to the
 * buffer, and releases it on disposal. IsValid and IsVbo both just report whether the buffer
 * exists.
 */
namespace devDept.Graphics
{
	public class SYBETROEntityGraphicsData : EntityGraphicsData
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal global::RenderBuffer GraphicsBuffer;

		public SYBETROEntityGraphicsData()
		{
		}

		public SYBETROEntityGraphicsData(object parent)
			: base(parent)
		{
		}

		public override void Dispose()
		{
			// Clearing the field makes a repeated Dispose do nothing and turns IsValid false.
			if (GraphicsBuffer != null)
			{
				GraphicsBuffer.Dispose();
				GraphicsBuffer = null;
			}
		}

		public override void DrawBuffer(RenderContextBase context, int part)
		{
			// A missing buffer is reported through the context, which is cast to RenderContext.
			if (GraphicsBuffer == null)
			{
				((RenderContext)context).ThrowEntityNotCompiledError(this);
			}
			GraphicsBuffer.cmo(context, part);
		}

		public override void DrawBuffer(RenderContextBase context, bool nextPart)
		{
			if (GraphicsBuffer == null)
			{
				((RenderContext)context).ThrowEntityNotCompiledError(this);
			}
			GraphicsBuffer.cmo(context, nextPart);
		}

		public override bool IsValid()
		{
			return GraphicsBuffer != null;
		}

		public override bool IsVbo()
		{
			return IsValid();
		}
	}
}
