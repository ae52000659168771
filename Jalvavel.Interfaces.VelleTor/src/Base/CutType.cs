/*
 * Lists seven cut kinds as an int-backed enum, each with an ItemCode attribute and a French
 * Description attribute.
 */
using System.ComponentModel;
using Jalvavel.Processes;

namespace Jalvavel.Interfaces.VelleTor.Base;

/// <summary>
/// No explicit values are given, so CD is 0 and CDCBA is 6; reordering members changes their
/// numbers.
/// </summary>
public enum CutType : int
{
	[ItemCode("GEN-00011")]
	[Description("2 coupes droites")]
	CD,
	[ItemCode("GEN-00015")]
	[Description("2 coupes biaisées SOAM")]
	CBOM,
	[ItemCode("GEN-00016")]
	[Description("2 coupes biaisées SOAI")]
	CBOA,
	[ItemCode("GEN-00022")]
	[Description("2 coupes biaisées SIAM")]
	CBIM,
	[ItemCode("GEN-00014")]
	[Description("2 coupes biaisées SIAI")]
	CBIA,
	[ItemCode("GEN-00017")]
	[Description("2 coupes CD/CB dans l'ame")]
	CDCBM,
	[ItemCode("GEN-00024")]
	[Description("2 coupes CD/CB dans l'aile")]
	CDCBA
}
