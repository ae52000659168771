/*
 * License kinds with implicit values: Unknown 0, Perpetual 1, Trial 2.
 */
namespace ObvaTec.Enums;

public enum LicenseType
{
    Unknown,
    Perpetual,
    Trial
}
