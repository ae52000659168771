namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// The fields of an AK/IK contour line in their column order (AkEntity.Read steps through
    /// them in this order): level, X, Y, radius, then the two bevels (angle and height).
    /// </summary>
    public enum DstvParameter
    {
        Niv = 0,
        X,
        Y,
        R,
        W1,
        Y1,
        W2,
        Y2
    }
}
