// Written to fill the members of Vector that the project calls and this piece had lost.
using System;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Cad.Geometry.Array;

public partial class Vector
{
    /// <summary>
    /// The vector as a one-column array.
    /// </summary>
    public static double[,] ToMatrixArray(double[] vector)
    {
        var m = new double[vector.Length, 1];
        for (int i = 0; i < vector.Length; i++)
            m[i, 0] = vector[i];
        return m;
    }

    public static double[] ScalarMultiply(double[] v, double value)
    {
        return v.Select(e => e * value).ToArray();
    }

    public static double[] ScalarDivide(double[] v, double value)
    {
        return v.Select(e => e / value).ToArray();
    }

    /// <summary>
    /// The components separated by semicolons; with full precision in round-trip format,
    /// otherwise with four decimals.
    /// </summary>
    public string ToString(bool fullPrecision)
    {
        string format = fullPrecision ? "R" : "F4";
        return string.Join("; ", ev.Select(e => e.ToString(format, CultureInfo.InvariantCulture)));
    }
}
