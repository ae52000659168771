namespace NormeLin.Services.DataBase.FunctionalFamilies;

/// <summary>
/// Written here: no part held it. The service's results, as the treatment and profile services have theirs; 075's stock
/// article view reads the functional family's Name.
/// </summary>
public class FunctionalFamilyResults
{
    public readonly record struct ForStockArticle(string Name);
}
