/*
 * Reads drawing names grouped by nesting id, and a company's drawings either in full or within a
 * dashboard date range.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.Nesting {
	public interface IDrawingProvider {
		Dictionary<int, List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds);
		List<IDrawing> GetDrawingsForDashboard(int companyId, DateTime startDate, DateTime endDate);
		List<IDrawing> GetDrawingsByCompanyId(int companyId);
	}
}
