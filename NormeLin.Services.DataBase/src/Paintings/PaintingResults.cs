/*
 * Groups painting result types; ForStockArticle is a readonly value holding one name.
 */
using System.Diagnostics.CodeAnalysis;

namespace NormeLin.Services.DataBase.Paintings;

public class PaintingResults
{
	public readonly record struct ForStockArticle(string Name);
}
