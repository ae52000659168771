/*
 * Describes a profile by name, description, category and unit, plus a set of double-valued members
 * and weight, surface and section figures.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IProfile : ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        Profile_Category Category { get; set; }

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

        double Weight { get; set; }

        double Surface { get; set; }

        double Section { get; set; }

        /// <summary>
        /// ScrapLength is the only nullable member in this contract, so an unset scrap length is
        /// distinct from zero, while every other number is a plain double.
        /// </summary>
        double? ScrapLength { get; set; }

        Unite Unit { get; set; }
    }
}
