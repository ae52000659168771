// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
// The renderer is a plain stand-in: a compiled buffer draws nothing.
internal sealed class RenderBuffer : System.IDisposable
{
    public void cmo(devDept.Graphics.RenderContextBase context, int part)
    {
    }

    public void cmo(devDept.Graphics.RenderContextBase context, bool nextPart)
    {
    }

    public void Dispose()
    {
    }
}
