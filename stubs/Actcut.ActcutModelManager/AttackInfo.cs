// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The lead-in and lead-out of a profile.</summary>
    public class AttackInfo
    {
        public AttackType AttackType { get; set; }
        public AttackMode AttackMode { get; set; }
        public double LengthOrRadiusIn { get; set; }
        public bool AlignIn { get; set; }
        public double AngleIn { get; set; }
        public double LengthOrRadiusOut { get; set; }
        public bool AlignOut { get; set; }
        public double AngleOut { get; set; }
        public MaterialType MaterialType { get; set; }
        public double ExtraLenghtIn { get; set; }
    }
}
