/*
 * An ApplicationException subclass that can be created with or without a message.
 */
namespace QuavoRio.ExportCAM3D;

public class ExportCAM3DException : System.ApplicationException
{
    public ExportCAM3DException()
    {
    }

    public ExportCAM3DException(string element)
        : base(element)
    {
    }
}
