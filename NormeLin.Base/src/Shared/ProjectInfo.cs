namespace NormeLin.Base.Shared
{
    /// <summary>
    /// A piece of project information that Project_Factory's look-ups ask for; each is sent to the
    /// query as its number. The commit names no member.
    /// </summary>
    public enum ProjectInfo
    {
    }
}
