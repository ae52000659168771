/*
 * Holds small read-only result shapes for profile queries, one for stock articles and one for
 * storage thresholds.
 */
using NormeLin.Profiles;
using NormeLin.Lib;

namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileResults
{
    public readonly record struct ForStockArticle(string Name, bool IsPlate);
    
    public readonly record struct ForStorageThreshold(bool IsPlate);
}
