/*
 * Scrap settings per company and profile category, keyed by a prefix, with paired nullable values
 * H1/H2, B1/B2, A1/A2 and E1/E2 and a nullable scrap length, each of which may stay unset.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IScrap : ILogicObject
    {
        int Id { get; set; }

        int CompanyId { get; set; }

        Profile_Category Category { get; set; }

        string Prefix { get; set; }

        double? H1 { get; set; }

        double? H2 { get; set; }

        double? B1 { get; set; }

        double? B2 { get; set; }

        double? A1 { get; set; }

        double? A2 { get; set; }

        double? E1 { get; set; }

        double? E2 { get; set; }

        double? ScrapLength { get; set; }
    }
}
