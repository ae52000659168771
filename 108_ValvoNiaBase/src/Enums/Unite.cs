namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Null is -1, so the zero default is Metrique.
    /// </summary>
    public enum Unite
    {
        Null =-1,
        Metrique = 0,
        Imperial = 1
    }
}
