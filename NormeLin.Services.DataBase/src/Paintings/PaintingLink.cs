/*
 * Adds two expandable links to a painting link, its tooling links and tooling ids, each stored by
 * the base class under its own flag.
 */
using NormeLin.Paintings;
using NormeLin.Services.DataBase.PaintingToolings;

namespace NormeLin.Services.DataBase.Paintings;

public partial class PaintingLink : DomainLink<Painting, PaintingLink.AdditionalProperties, PaintingLink.ExpandLinks>
{
	public IEnumerable<PaintingToolingLink> PaintingToolings
	{
		get => GetLink<IEnumerable<PaintingToolingLink>>(ExpandLinks.PaintingToolings);
		set => SetLink(ExpandLinks.PaintingToolings, value);
	}

	public IEnumerable<int> ToolingIds
	{
		get => GetLink<IEnumerable<int>>(ExpandLinks.ToolingIds);
		set => SetLink(ExpandLinks.ToolingIds, value);
	}

	/// <summary>
	/// Values are bit flags, so several expansions can be combined.
	/// </summary>
	[Flags]
	public enum ExpandLinks
	{
		None = 0,
		PaintingToolings = 1,
		ToolingIds = 2,
		
		All = PaintingToolings | ToolingIds
	}
}
