// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    /// <summary>The settings of a shaded display mode (the rendered mode is one); the shadow mode they add is held by the base class in the stand-in.</summary>
    public class DisplayModeSettingsShaded : DisplayModeSettings
    {
    }
}
