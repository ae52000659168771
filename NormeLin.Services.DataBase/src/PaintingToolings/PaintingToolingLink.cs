/*
 * A painting tooling link whose related tooling is kept in base storage, keyed by expand flags.
 */
using System;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.PaintingToolings;

namespace NormeLin.Services.DataBase.PaintingToolings
{
	public partial class PaintingToolingLink : DomainLink<PaintingTooling, PaintingToolingLink.AdditionalProperties, PaintingToolingLink.ExpandLinks>
	{
		/// <summary>
		/// Both accessors go through the base class under the Tooling flag.
		/// </summary>
		public ToolingLink Tooling { get { return GetLink<ToolingLink>(ExpandLinks.Tooling); } set { SetLink<ToolingLink>(ExpandLinks.Tooling, value); } }

		[Flags]
		public enum ExpandLinks
		{
			None = 0,
			Tooling = 1 << 0,
			All = 3,
		}
	}
}
