// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The outcome of a surface-surface or surface-curve intersection.</summary>
    public enum ssiFailureType
    {
        Success,
        Failed
    }
}
