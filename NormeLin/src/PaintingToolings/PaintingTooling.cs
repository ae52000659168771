/*
 * Holds a painting id and a tooling id as a pair of settable values, both starting at -1 until
 * assigned.
 */
namespace NormeLin.PaintingToolings;

public class PaintingTooling
{
    private int paintingId = -1;
    private int toolingId = -1;

    public int PaintingId
    {
        get => paintingId;
        set => paintingId = value;
    }

    public int ToolingId
    {
        get => toolingId;
        set => toolingId = value;
    }
}
