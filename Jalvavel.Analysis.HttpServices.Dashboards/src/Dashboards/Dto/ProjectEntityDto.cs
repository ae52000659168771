/*
 * Two record DTOs, each carrying an integer id and a label that defaults to an empty string;
 * ProjectEntityDto also carries the integer id of its parent element.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto;

/// <summary>
/// Basic Entity
/// </summary>
public record class EntityDto() {
	[Description("Id of the element")]
	public int Id { get; set; }

	[Description("Label of the element")]
	public string Label { get; set; } = string.Empty;
}

/// <summary>
/// Project Basic Entity
/// </summary>
public record class ProjectEntityDto() {
	[Description("Id of the element")]
	public int Id { get; set; }

	[Description("Label of the element")]
	public string Label { get; set; } = string.Empty;

	/// <summary>
	/// Because this is a non-nullable int, a parent id that is never set reads as 0 rather than
	/// null.
	/// </summary>
	[Description("Id of the parent element")]
	public int ParentId { get; set; }
}
