/*
 * Describes a project as a logic object. It holds an id, a name, a description, a DrawingStatus,
 * the owning company and contract ids, and four nullable dates for the overall and production
 * periods, all readable and writable.
 */
using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.ProjectManager {
	public interface IProject : ILogicObject {
		int Id { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		DrawingStatus Status { get; set; }
		int CompanyId { get; set; }
		int ContractId { get; set; }
		DateTime? StartDate { get; set; }
		DateTime? EndDate { get; set; }
		DateTime? ProductionStartDate { get; set; }
		DateTime? ProductionEndDate { get; set; }
	}
}
