using System;

namespace ValvoNia.Cad.Cam.Blocs;

/// <summary>
/// Members of CamMacro that CCam.CheckScribings (FixHaunchErrors, a piece of another version) reads and sets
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

    // Window-macro values that NormeLin.Plm Part_Row.BuildCamForTToI_Macro (another version) sets: the macro name is nom under
    // another name; which macro value each of the others stands for did not come with the commit, so each throws when reached.
    public string Nom { get => nom; set => nom = value; }

    /// <summary>Height of a T-to-I window macro.</summary>
    public double H
    {
        get { throw new NotSupportedException("CamMacro.H: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.H: its body did not come with the commit"); }
    }

    /// <summary>Width of a T-to-I window macro.</summary>
    public double B
    {
        get { throw new NotSupportedException("CamMacro.B: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.B: its body did not come with the commit"); }
    }

    /// <summary>Second height of a T-to-I window macro.</summary>
    public double H1
    {
        get { throw new NotSupportedException("CamMacro.H1: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.H1: its body did not come with the commit"); }
    }

    /// <summary>Flange value of a T-to-I window macro.</summary>
    public double Ailes
    {
        get { throw new NotSupportedException("CamMacro.Ailes: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.Ailes: its body did not come with the commit"); }
    }

    /// <summary>Roof value of a T-to-I window macro.</summary>
    public double Roof
    {
        get { throw new NotSupportedException("CamMacro.Roof: its body did not come with the commit"); }
        set { throw new NotSupportedException("CamMacro.Roof: its body did not come with the commit"); }
    }
}
