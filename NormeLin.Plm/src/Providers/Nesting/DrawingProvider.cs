/*
 * Queries drawings through the database connection inherited from the base provider, reshaping or
 * mapping each result before returning it. One method groups drawing names by nesting id, and the
 * other two map a company's drawings, either within a dashboard date range or unfiltered.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using NormeLin.Plm.Drawing;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Providers.Nesting;

namespace NormeLin.Plm.Providers.Nesting;

internal class DrawingProvider : ProviderBase, IDrawingProvider
{
    public DrawingProvider(IDbParams dbParams) : base(dbParams)
    {
    }

    public Dictionary<int,List<string>> GetDrawingNameByNesId(HashSet<int> nestingIds)
    {
        var drawings = Drawing_Factory.GetDrawingNameByNesId(nestingIds, Connection);
        var result = new Dictionary<int, List<string>>();

        // A null or empty query result leaves the dictionary empty, so callers always get a
        // dictionary back, never null.
        if (drawings is not null && drawings.Any())
        {
            foreach (var drawing in drawings)
            {
                var nesId = drawing.NES_ID.ToInt32();
                var drawingName = drawing.DWG_NAM.ToTrim();

                // Names are appended in row order and duplicates are kept; rows (5,"A"), (5,"B"),
                // (7,"C") give {5: ["A","B"], 7: ["C"]}.
                if (result.TryGetValue(nesId, out var dwgNamList))
                {
                    dwgNamList.Add(drawingName);
                    continue;
                }
                result.Add(nesId, new List<string> {drawingName});
            }
        }

        return result;
    }

    public List<IDrawing> GetDrawingsForDashboard(int companyId, System.DateTime startDate, System.DateTime endDate)
    {
        return DrawingMapper.ToPoco(Drawing_Factory.GetForDashboard(companyId, startDate, endDate, Connection));
    }

    public List<IDrawing> GetDrawingsByCompanyId(int companyId)
    {
        return DrawingMapper.ToPoco(Drawing_Factory.GetByCompanyId(companyId, Connection));
    }
}
