/*
 * Groups result records; ForStockArticle carries only a name.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.Services.DataBase.Treatments;

public class TreatmentResults
{
    public readonly record struct ForStockArticle(string Name);
}
