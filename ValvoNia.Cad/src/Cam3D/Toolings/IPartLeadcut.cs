using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// A lead-in/lead-out cut: its path on a plane of the part, its place in the cutting order and
    /// how the torch compensates along it.
    /// </summary>
    public interface IPartLeadcut
    {
        Path3D Path { get; set; }

        bool IsInner { get; set; }

        PartPlane Plane { get; set; }

        int Group { get; set; }

        int Sequence { get; set; }

        PartLeadcutCompensationType Compensation { get; set; }

        Compensation RobotCompensation { get; }

        bool ReverseArcs { get; set; }

        PartLeadcutProcess Process { get; set; }
    }
}
