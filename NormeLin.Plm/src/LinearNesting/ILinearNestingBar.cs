/*
 * Bar contract for linear nesting that adds a bar length and CNC settings to the profile
 * dimensions of ILinearNestingProfile. All members are read-only; the settings are doubles apart
 * from the int CNC_NOTCH_SUPN and three bool flags.
 */
using System.ComponentModel;

namespace NormeLin.Plm.LinearNesting
{
    /// <summary>
    /// Listing INotifyPropertyChanged again adds nothing, since ILinearNestingProfile already
    /// extends it.
    /// </summary>
    public interface ILinearNestingBar : ILinearNestingProfile, INotifyPropertyChanged
    {
        double BarLength { get; }
        double CNC_SP { get; }
        double CNC_NOTCH_RUB { get; }
        double CNC_NOTCH_SBUT { get; }
        double CNC_NOTCH_LUR { get; }
        double CNC_NOTCH_DMINSTZ { get; }
        double CNC_NOTCH_GEN413 { get; }
        double CNC_NOTCH_GEN415 { get; }
        double CNC_NOTCH_GEN157 { get; }
        double CNC_NOTCH_GEN632 { get; }
        double CNC_NOTCH_GEN023 { get; }
        double CNC_NOTCH_GEN024 { get; }
        double CNC_NOTCH_GEN367 { get; }
        double CNC_NOTCH_GEN1352 { get; }
        double CNC_NOTCH_GEN1353 { get; }
        bool CNC_NOTCH_ANGLE_CUTTING { get; }
        bool CNC_NOTCH_504PS { get; }
        bool CNC_NOTCH_TIPOD { get; }
        double CNC_DIST_MACRO_MILLING { get; }
        int CNC_NOTCH_SUPN { get; }
    }
}
