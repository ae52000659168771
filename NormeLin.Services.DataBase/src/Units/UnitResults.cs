/*
 * Nests result record structs; ForStockArticle carries only a unit Name.
 */
using NormeLin.Lib;
using NormeLin.Units;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Unit;

namespace NormeLin.Services.DataBase.Units;

public class UnitResults
{
    public readonly record struct ForStockArticle(
        string Name);
}
