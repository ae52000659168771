namespace NormeLin.Base.Matprofupd
{
    /// <summary>
    /// Explicit values are kept so stored types keep their meaning.
    /// </summary>
    public enum MatprofupdType
    {
        Profile = 0,
        Material = 1, 
        Product = 2
    }
}
