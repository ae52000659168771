/*
 * Holds one snapshot of machine status as a plain data object: axis positions, program and laser
 * state, gas pressure, timers, optical temperatures, counters, alarms, I/O and the current origin.
 * Every setter is internal, so only code in the same assembly can fill an instance, while other
 * assemblies can only read it. The class has no logic, validation or change notification.
 */
using SMPRemoteCom;

namespace Jalvavel.Hmi.CyvoVio.Model;

public class MachineStatusInfoDTO
{
    /// <summary>
    /// There is no constructor or initializer, so each property keeps its type's default (false,
    /// zero or null) until it is assigned.
    /// </summary>
    public bool DataValid { get;  internal set;  }
    public MachineStatusType MachineStatus { get;  internal set;  }
    /// <summary>
    /// CurrentProgram and SoftwareVersion stay null rather than empty when never set, so readers
    /// should allow for null.
    /// </summary>
    public string CurrentProgram { get;  internal set;  }
    public double XAbsolute { get;  internal set;  }
    public double YAbsolute { get;  internal set;  }
    public double ZAbsolute { get;  internal set;  }
    public ProgramStatusType ProgramStatus { get;  internal set;  }
    public byte ExeProgramDoneCounter { get;  internal set;  }
    public double ProgramTimePreview { get;  internal set;  }
    public byte LaserComm { get;  internal set;  }
    public LaserStatusType LaserStatus { get;  internal set;  }
    public uint LaserPower { get;  internal set;  }
    public double GasPressure { get;  internal set;  }
    public int LifeTimer { get;  internal set;  }
    public int WorkingTimer { get;  internal set;  }
    public int LaserOnTimer { get;  internal set;  }
    public double Offset { get;  internal set;  }
    public uint SerialNumber { get;  internal set;  }
    public double XRelative { get;  internal set;  }
    public double YRelative { get;  internal set;  }
    public double ZRelative { get;  internal set;  }
    public string SoftwareVersion { get;  internal set;  }
    public LockStatusType LockStatus { get;  internal set;  }
    public int CurrentTechnologyCode { get;  internal set;  }
    public double FocusingLensT { get;  internal set;  }
    public double ProtectiveWndT { get;  internal set;  }
    public double CollimatingLensT { get;  internal set;  }
    public double HousingT { get;  internal set;  }
    public int TubePieceCounter { get;  internal set;  }
    public AlarmCodes AlarmCodes { get;  internal set;  }
    public IOStatus IOStatus { get;  internal set;  }
    public AxesOriginInfo CurrentOrigin { get;  internal set;  }
}
