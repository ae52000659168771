/*
 * Holds an optional contract id and project id, both nullable so either can be left unset.
 */
namespace Jalvavel.Logic.Objects.ProjectManager {
	public interface IProjectManager {
		int? ContractId { get; set; }
		int? ProjectId { get; set; }
	}
}
