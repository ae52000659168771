using System;

namespace ValvoNia.Cad.Cam.Blocs;

/// <summary>
/// Members of CamMacro that CCam.17 (FixHaunchErrors, a piece of another version) reads and sets
/// but that no piece holds: which macro value they stand for did not come with the commit. Each
/// one throws NotSupportedException when reached.
/// </summary>
public partial class CamMacro
{
    /// <summary>Bevel dimension of a haunch macro.</summary>
    public double Cote
    {
        get { throw new NotSupportedException("CamMacro.Cote: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.Cote: its body did not come with the commit"); }
    }

    /// <summary>Bevel depth of a haunch macro.</summary>
    public double Profondeur
    {
        get { throw new NotSupportedException("CamMacro.Profondeur: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.Profondeur: its body did not come with the commit"); }
    }
}
