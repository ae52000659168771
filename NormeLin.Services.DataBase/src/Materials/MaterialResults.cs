/*
 * Groups result shapes; ForStockArticle carries only an optional name.
 */
namespace NormeLin.Services.DataBase.Materials;

public class MaterialResults
{
    public readonly record struct ForStockArticle
        (string? Name);
}
