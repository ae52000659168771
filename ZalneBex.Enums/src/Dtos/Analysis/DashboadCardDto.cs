using System;
using System.Collections.Generic;
using ZalneBex.Enums.Analysis;
using ZalneBex.ProjectManager;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A dashboard card.
	/// </summary>
	public class DashboadCardDto : IDashboadCardDto
	{
		// The members that Jalvavel.Logic's DashboardService sets and reads (written from that caller).
		public DashboardCardType Type { get; set; }

		public DashboardCardSubType SubType { get; set; }

		public int Id { get; set; }

		public DashboardCardSubStatus Status { get; set; }

		public string Label { get; set; }

		public DateTime Date { get; set; }

		public List<ProjectDto> Projects { get; set; }

		public List<DrawingDto> Drawings { get; set; }

		public List<PhaseDto> Phases { get; set; }

		public List<JobDto> Jobs { get; set; }
	}
}
