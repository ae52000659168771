using System;
using System.Collections.Generic;
using ZalneBex.Enums.Analysis;
using ZalneBex.ProjectManager;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A dashboard card.
	/// </summary>
	public interface IDashboadCardDto
	{
		// The members that Jalvavel.Logic's DashboardService sets and reads (written from that caller).
		DashboardCardType Type { get; set; }

		DashboardCardSubType SubType { get; set; }

		int Id { get; set; }

		DashboardCardSubStatus Status { get; set; }

		string Label { get; set; }

		DateTime Date { get; set; }

		List<ProjectDto> Projects { get; set; }

		List<DrawingDto> Drawings { get; set; }

		List<PhaseDto> Phases { get; set; }

		List<JobDto> Jobs { get; set; }
	}
}
