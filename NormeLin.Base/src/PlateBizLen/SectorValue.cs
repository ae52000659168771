using NormeLin.Base.EventClass;

namespace NormeLin.Base.PlateBizLen
{
    public enum SectorValue
    {
        /// <summary>
        /// Undefined, at -1, is kept apart from None, which is zero.
        /// </summary>
        Undefined = -1,
        None = 0,
        All = 1,
        One = 2,
        Several = 3,
        Demande = 4,
        /// <summary>Named by ElnoRa.Data's DgvPlateBizLen (another version); values chosen.</summary>
        Exclu = 5,
        Mixed = 6
    }
}
