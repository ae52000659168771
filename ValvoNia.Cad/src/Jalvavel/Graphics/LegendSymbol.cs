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
        Oval = 6,
        // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
        Square = 7,
        Diamond = 8,
        Triangle = 9,
        Hexagon = 10,
        Pentagon = 11,
        // Other-version names that ElnoRa.Graphics (169) reads, with values of their own (chosen).
        Cube = 12,
        Sphere = 13,
        Arrow = 14,
    }
}
