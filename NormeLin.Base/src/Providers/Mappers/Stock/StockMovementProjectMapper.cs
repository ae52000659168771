/*
 * Extension methods that convert between StockMovementProject rows and logic StockMovementProject
 * objects in both directions. Mapping a row resolves the project id from COM_ID, falling back to
 * OLD_COM_ID, and attaches a Project only when a project name is present. The table method applies
 * the row mapping to every row. The reverse method builds a new row for the given table from the
 * interface's fields.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.StockMovementProject;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    public static class StockMovementProjectMapper
    {

        internal static Logic.Objects.Stock.StockMovementProject StockMovementProjectRowToStockMovementProject(this StockMovementProject_Row stockMovementProjectRow)
        {
            if (stockMovementProjectRow == null)
                return null;
            var stockMovementProject = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.StockMovementProject>(stockMovementProjectRow);
            stockMovementProject.StockMovementId = stockMovementProjectRow.STM_ID.ToInt32();
            stockMovementProject.Order = stockMovementProjectRow.SCP_ORD.ToInt32();
            // COM_ID wins when it has a value. With COM_ID null and OLD_COM_ID 12 the result is
            // 12, and with both null it is 0.
            stockMovementProject.ProjectId = (stockMovementProjectRow.COM_ID.ToInt32Nullable() ?? stockMovementProjectRow.OLD_COM_ID.ToInt32Nullable()) ?? 0;
            #region Other fields
            // SCP_TYP is turned into the allocation-type enum, with None as the fallback.
            stockMovementProject.AllocationType = stockMovementProjectRow.SCP_TYP.ToEnumType(Model.Enums.Stock.StockMovementProjectAllocationType.None);
            stockMovementProject.Weight = stockMovementProjectRow.SCP_PDS.ToDoubleNullable();
            stockMovementProject.ScrapWeight = stockMovementProjectRow.ScrapWeight.ToDoubleNullable();

            #region Project
            // A Project is attached only for a nonzero id and a non-null COM_NAM; its Id is the
            // resolved id, so it may come from OLD_COM_ID.
            if (stockMovementProject.ProjectId != 0)
            {
                if (stockMovementProjectRow.COM_NAM != null)
                {
                    stockMovementProject.Project = new Logic.Objects.ProjectManager.Project()
                    {
                        Id = stockMovementProject.ProjectId,
                        Name = stockMovementProjectRow.COM_NAM.ToTrim()
                    };
                }

            }
            #endregion Project
            #endregion Other fields
            return stockMovementProject;
        }

        internal static List< IStockMovementProject> StockMovementProjectTableToStockMovementProjectsList(this StockMovementProject_Table stockMovementProjectTable)
        {
            // A null table gives null and an empty table gives an empty list; items are typed as
            // IStockMovementProject.
            return stockMovementProjectTable == null
                ? null
                    : stockMovementProjectTable.Select(stockMovementProjectRow => StockMovementProjectRowToStockMovementProject(stockMovementProjectRow))
                        .ToList<IStockMovementProject>();
        }


        /// <summary>
        /// Only LogicObject and five columns are written. ProjectId always goes to COM_ID, never to
        /// OLD_COM_ID, and ScrapWeight is not written back.
        /// </summary>
        public static StockMovementProject_Row StockMovementProjectToNewStockMovementProjectRow(this IStockMovementProject stockMovementProject, StockMovementProject_Table stockMovementProjectTable)
        {
            return new StockMovementProject_Row(stockMovementProjectTable.GetTable())
            {
                LogicObject = stockMovementProject,
                STM_ID = stockMovementProject.StockMovementId,
                SCP_ORD = stockMovementProject.Order,
                COM_ID = stockMovementProject.ProjectId,
                SCP_TYP = stockMovementProject.AllocationType,
                SCP_PDS = stockMovementProject.Weight
            };
        }
    }
}
