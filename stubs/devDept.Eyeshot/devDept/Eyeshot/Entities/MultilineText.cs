// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A text of several lines.</summary>
    public partial class MultilineText : Text
    {
    }
}
