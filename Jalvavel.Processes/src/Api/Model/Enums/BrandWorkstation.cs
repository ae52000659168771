/*
 * Declares a numbered list of workstation brands and three PLC status enumerations for fault
 * locations, critical faults and general faults.
 */
using System.Security.Permissions;

namespace Jalvavel.Processes.Api.Model.Enums
{
    public enum BrandWorkstation
    {
        Telsazo = 0,
        ThermalCutting = 1,
        OmPython = 2,
        ProfLine = 3,
        LidunTwo = 4,
        ScM = 5,
        LidunSb = 6,
        OmNc = 7,
        SpwinNative = 8,
        Spwin = 9,
        Scm = 10,
        Lidun = 11,
        DataCad = 12
    }

    /// <summary>
    /// Values are not contiguous (0, 2, 4, 7, 10, 13), so casting an arbitrary integer to this type
    /// can give a value with no name.
    /// </summary>
    public enum WspPlcFaultLocation
    {
        Motor1 = 0,
        Motor2 = 2,
        Motor3 = 4,
        Motor4 = 7,
        Sensor = 10,
        OpMode = 13
    }

    public enum WspPlcCriticalFault
    {
        None = 0,
        SpistandEmergency = 2,
        TransPosition = 4,
        Jalvavel = 8
    }

    /// <summary>
    /// As in WspPlcCriticalFault, each non-zero value is a single bit, here from 2 up to 32768, so
    /// several faults can be combined with | and tested with &amp;, while None is 0.
    /// </summary>
    public enum WspPlcFault
    {
        None = 0,
        TransPosition = 2,
        Security = 4,
        Comann = 8,
        Integrity = 16,
        PmacConfiguration = 32,
        PmacDataexchange = 64,
        PmacComunication = 128,
        Old = 256,
        Eavec = 512,
        Esvec = 1024,
        Lubrication = 2048,
        Coolant = 4096,
        CoolantLevel = 8192,
        BufferIn = 16384,
        BufferOut = 32768
    }
}
