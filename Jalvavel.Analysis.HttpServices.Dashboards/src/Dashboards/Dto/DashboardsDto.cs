/*
 * A record that holds the dashboard card sequence, with a constructor that takes the cards and a
 * Deconstruct that returns the stored reference as it is.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Jalvavel.Analysis.HttpServices.Dashboards.Dto;

public sealed record DashboardsDto {
	public DashboardsDto(IEnumerable<DashboardCardDto> DashboardCards) {
		this.DashboardCards = DashboardCards;
	}

	/// <summary>
	/// Chains to the main constructor with an empty sequence, so an instance built without
	/// arguments starts with no cards rather than null.
	/// </summary>
	public DashboardsDto() : this(Enumerable.Empty<DashboardCardDto>()) {
	}

	[Description("Dashboard Cards List")]
	[Required]
	public IEnumerable<DashboardCardDto> DashboardCards { get; set; }

	public void Deconstruct(out IEnumerable<DashboardCardDto> DashboardCards) {
		DashboardCards = this.DashboardCards;
	}
}
