namespace Jalvavel.Graphics
{
    /// <summary>
    /// None is zero, so by default no symbol is drawn.
    /// </summary>
    public enum LegendSymbol
    {
        None = 0,
        Circle = 1,
        FilledCircle = 2,
        Rectangle = 3,
        Cross = 4,
        SlantedCross = 5,
        Oval = 6
    }
}
