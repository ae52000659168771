/*
 * Tree node for a workstation row, optionally linked to an employee–workstation row. The text is
 * the trimmed workstation name, and the image is the icon of the row's workstation type, looked up
 * in a type collection shared by all instances. With withInfos, five cells are added, and only the
 * last one, cellCost, is written: it lists translated approval roles from the link row.
 * ResetBinding refreshes only the parts tied to the changed source and property, or everything
 * when passed null.
 */
using DevComponents.AdvTree;
using ElnoRa.Data.Nodes;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using WorkstationType = ValvoNia.Base.WorkstationType;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Ws;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Employee;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Employee
{
    public class WorkstationNode : BaseLinkNode<Ws_Row, EmpWs_Row>
    {
        /// <summary>
        /// The collection is loaded on the first ResetBinding for a row change and then reused by
        /// every WorkstationNode. It is never reloaded, so workstation types changed later are not
        /// picked up.
        /// </summary>
        static WorkstationType.WorkstationTypeCollection cWsTypeCol;
        Cell cellCost;

        bool withInfos;
        public WorkstationNode(Ws_Row row, ButtonItem contextMenu, EmpWs_Row empWsRow = null, bool withInfos = false)
            :base(row, empWsRow, contextMenu)
        {
            Expanded = true;
            this.withInfos = withInfos;
            if (withInfos)
            {
                // Four empty cells make cellCost the fifth added cell, the same position as the
                // approver cell in EmployeeNode, which shows the same kind of role list.
                Cells.Add(new Cell());
                Cells.Add(new Cell());
                Cells.Add(new Cell());
                Cells.Add(new Cell());
                cellCost = new Cell();
                Cells.Add(cellCost);
                // Without withInfos, this constructor does not call ResetBinding, so text and
                // image wait for a later refresh.
                ResetBinding();
            }
        }

        protected override void ResetBinding(DataChanged dataChanged = null)
        {
            if (dataChanged == null || dataChanged.Source == SourceChanged.Row)
            {
                if (cWsTypeCol == null)
                    cWsTypeCol = WorkstationType.WorkstationTypeCollection.GetAll();

                if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Ws_Row.WS_NAM))
                    this.Text = Row.WS_NAM.ToString().Trim();
                if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Ws_Row.WS_TYP))
                    this.Image = cWsTypeCol.GetByWsType(Row.WS_TYP.ToEnumType<WorkstationType.WsType>()).Icon16.ToBitmap();
            }

            if (dataChanged == null || dataChanged.Source == SourceChanged.LinkRow)
            {
                // The cellCost null check skips the link-row part for nodes built without
                // withInfos.
                if (this.LinkRow != null && cellCost != null)
                {
                    if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(EmpWs_Row.EMW_FBK) ||
                        dataChanged.PropertyName == nameof(EmpWs_Row.EMW_OPE))
                    {

                        var approver = new List<string>();
                        // Each set flag adds its translated role. For example, both EMW_FBK and
                        // EMW_OPE true give two labels joined by ", ", and neither gives an empty
                        // cell.
                        if (LinkRow.EMW_FBK.ToBoolean(false))
                            approver.Add(Traduction.TradWord("approbation inter-services"));
                        if (LinkRow.EMW_OPE.ToBoolean(false))
                            approver.Add(Traduction.TradWord("opérateur"));
                        cellCost.Text = String.Join(", ", approver);
                    }
                }
            }
        }

    }
}
