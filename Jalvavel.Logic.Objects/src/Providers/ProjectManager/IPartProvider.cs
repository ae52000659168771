/*
 * Fetches a single part by its id.
 */
using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IPartProvider {
		IPart GetPart(int pceId);
	}
}
