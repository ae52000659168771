namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Rotation written in a PI record of a bar file before the nesting sets its own (x, y or z):
    /// the part lies as its profile does.
    /// </summary>
    public enum DstvRotation
    {
        Profile
    }
}
