using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Profile
{
    /// <summary>
    /// A profile described by its category, unit and dimensions; ProfileHelper reads and writes
    /// the dimensions through it.
    /// </summary>
    public interface IProfileDim
    {
        Profile_Category Category { get; set; }

        Unite Unit { get; set; }

        double H { get; set; }

        double B { get; set; }

        double C { get; set; }

        double A { get; set; }

        double E { get; set; }

        double R { get; set; }

        double H1 { get; set; }

        double B1 { get; set; }

        double C1 { get; set; }

        double A1 { get; set; }

        double E1 { get; set; }

        double R1 { get; set; }

        double R2 { get; set; }

        double EX { get; set; }

        double EY { get; set; }

        double TR { get; set; }

        double TR1 { get; set; }

        double PRC { get; set; }

        double PRC1 { get; set; }

        byte[] GEO { get; set; }

        byte[] IMG { get; set; }
    }
}
