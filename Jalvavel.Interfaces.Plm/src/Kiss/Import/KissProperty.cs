using System;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
	/// <summary>
	/// This enumeration list the current possible KissProperty for the Property Mapping manager
	/// </summary>
	public enum KissProperty
	{
		/// <summary>
		/// Undefined = 0 is the default for an unset mapping, so any new property belongs after it,
		/// appended at the end so existing numbers stay the same.
		/// </summary>
		Undefined,
		Job,
		JobName,
		CustomerName,
		FileType,
		Notes,
		PartName,
		CostCodeCategory,
		Type,
		Sequence,
		LotName,
		Code,
		DrawingNumber,
		AssemblyMark,
		Title,
		Date,
		DrawnBy,
		Description,
		Revision,
		AssemblyName
	}
}
