/*
 * Builds a side-by-side comparison of a workstation's hole tool settings: the local paramset table
 * on the left and the tool list from the external nesting software on the right. The base form
 * manager calls these overrides as hooks. BuildColumns lays out both trees. DoTraitements loads
 * the right-hand list, converts the local table into a comparable list, builds a
 * GenericToolListComparer, and hands the tree filling to CompareLastActcutVersion. NodeToRow and
 * UpdateRowValues turn a right-hand tool node back into paramset row values: a new row in the
 * first case, selected fields of an existing row in the second.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;

using ZalneBex.Enums;

using System;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;

using ValvoNia.Base;
using NormeLin;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Ship;

#region Indications Génerales
/*
 * Génère le contenu de l'arbre de droite en faisant un diff entre les parametres Plm (gauche)
 * et les parametres Actcut (droite).
 */
#endregion
namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Sealed specialisation of FormCompareToolsManager that supplies the
    /// external-software-specific columns, loading, comparison and row mapping; the workstation row
    /// and paramset table passed in are kept by the base class.
    /// </summary>
    public sealed class FormActcutCompareToolsManager : FormCompareToolsManager
    {
        #region Attributs privées

        private ActcutVersion _version = ValvoNia.Base.Variables.LocalSettings.GlobalOptions.ActcutVersion;

        #endregion

        #region Constructeurs

        public FormActcutCompareToolsManager(WorkstationViewRow workstationViewRow, WsHoleParamset_Table wsHoleParamsetTable) :
            base(workstationViewRow, wsHoleParamsetTable)
        {
            // Runs after the base constructor, so the right-hand header shows the version
            // ActcutManager detected rather than the one configured in the global options.
            HeaderTextRight = ActcutManager.DetectedVersion.ToString();
        }

        #endregion

        #region Méthodes privées

        protected override void BuildColumns()
        {
            // Nine column headers per side plus one extra state column on the right, which is why
            // the right tree ends up with ten columns.
            DevComponents.AdvTree.ColumnHeader headerCodeLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerToolCodeLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDescriptionLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDiameterLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerPortLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerMaxLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDrillTypeLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerSortCodeLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDisabledLeft = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerCodeRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerToolCodeRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDescriptionRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDiameterRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerPortRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerMaxRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDrillTypeRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerSortCodeRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerDisabledRight = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader headerStateRight = new DevComponents.AdvTree.ColumnHeader();
            //
            // headerCodeLeft
            //
            headerCodeLeft.ColumnName = "Code";
            // Code columns have no Text, so their header shows empty; at 150 they are the widest
            // columns, wide enough for the tree's hierarchy and node labels.
            headerCodeLeft.Name = "sA_header";
            headerCodeLeft.SortingEnabled = false;
            headerCodeLeft.Width.Absolute = 150;
            //
            // headerToolCodeLeft
            //
            headerToolCodeLeft.ColumnName = "Code";
            headerToolCodeLeft.Name = "sL_header";
            headerToolCodeLeft.SortingEnabled = false;
            headerToolCodeLeft.Text = "Code";
            headerToolCodeLeft.Width.Absolute = 60;
            //
            // headerDescriptionLeft
            //
            headerDescriptionLeft.ColumnName = "Description";
            headerDescriptionLeft.Name = "sC_header";
            headerDescriptionLeft.SortingEnabled = false;
            headerDescriptionLeft.Text = "Description";
            headerDescriptionLeft.Width.Absolute = 60;
            //
            // headerDiameterLeft
            //
            headerDiameterLeft.ColumnName = "Diameter";
            headerDiameterLeft.Name = "sW_header";
            headerDiameterLeft.SortingEnabled = false;
            headerDiameterLeft.Text = "Diamètre";
            headerDiameterLeft.Width.Absolute = 100;
            //
            // headerPortLeft
            //
            headerPortLeft.ColumnName = "Port";
            headerPortLeft.Name = "sC_headerD";
            headerPortLeft.SortingEnabled = false;
            headerPortLeft.Text = "Port";
            headerPortLeft.Width.Absolute = 100;
            //
            // headerMaxLeft
            //
            headerMaxLeft.ColumnName = "Max";
            headerMaxLeft.Name = "sF_header";
            headerMaxLeft.SortingEnabled = false;
            headerMaxLeft.Text = "Max";
            headerMaxLeft.Width.Absolute = 100;
            //
            // headerDrillTypeLeft
            //
            headerDrillTypeLeft.ColumnName = "DrillType";
            // Only the drill type, sort code and disabled columns allow sorting on each side;
            // every other column has SortingEnabled set to false.
            headerDrillTypeLeft.Name = "_headerCodeS";
            headerDrillTypeLeft.SortingEnabled = true;
            headerDrillTypeLeft.Text = "Type";
            headerDrillTypeLeft.Width.Absolute = 60;
            //
            // headerSortCodeLeft
            //
            headerSortCodeLeft.ColumnName = "Code";
            headerSortCodeLeft.Name = "sU_header";
            headerSortCodeLeft.SortingEnabled = true;
            headerSortCodeLeft.Text = "Code";
            headerSortCodeLeft.Width.Absolute = 60;
            //
            // headerDisabledLeft
            //
            headerDisabledLeft.ColumnName = "Disabled";
            headerDisabledLeft.Name = "sT_header";
            headerDisabledLeft.SortingEnabled = true;
            headerDisabledLeft.Text = "Disabled";
            headerDisabledLeft.Width.Absolute = 60;
            //
            // headerCodeRight
            //
            headerCodeRight.ColumnName = "Code";
            headerCodeRight.Name = "sB_header";
            headerCodeRight.SortingEnabled = false;
            headerCodeRight.Width.Absolute = 150;
            //
            // headerToolCodeRight
            //
            headerToolCodeRight.ColumnName = "Code";
            headerToolCodeRight.Name = "sC_header2";
            headerToolCodeRight.SortingEnabled = false;
            headerToolCodeRight.Text = "Code";
            headerToolCodeRight.Width.Absolute = 60;
            //
            // headerDescriptionRight
            //
            headerDescriptionRight.ColumnName = "Description";
            headerDescriptionRight.Name = "sH_header2";
            headerDescriptionRight.SortingEnabled = false;
            headerDescriptionRight.Text = "Description";
            headerDescriptionRight.Width.Absolute = 60;
            //
            // headerDiameterRight
            //
            headerDiameterRight.ColumnName = "Diameter";
            headerDiameterRight.Name = "sX_header";
            headerDiameterRight.SortingEnabled = false;
            headerDiameterRight.Text = "Diamètre";
            headerDiameterRight.Width.Absolute = 100;
            //
            // headerPortRight
            //
            headerPortRight.ColumnName = "Port";
            headerPortRight.Name = "sS_header";
            headerPortRight.SortingEnabled = false;
            headerPortRight.Text = "Port";
            headerPortRight.Width.Absolute = 100;
            //
            // headerMaxRight
            //
            headerMaxRight.ColumnName = "Max";
            headerMaxRight.Name = "sF_header";
            headerMaxRight.SortingEnabled = false;
            headerMaxRight.Text = "Max";
            headerMaxRight.Width.Absolute = 100;
            //
            // headerDrillTypeRight
            //
            headerDrillTypeRight.ColumnName = "DrillType";
            headerDrillTypeRight.Name = "sX_header5";
            headerDrillTypeRight.SortingEnabled = true;
            headerDrillTypeRight.Text = "Type";
            headerDrillTypeRight.Width.Absolute = 60;
            //
            // headerSortCodeRight
            //
            headerSortCodeRight.ColumnName = "Code";
            headerSortCodeRight.Name = "sW_header3";
            headerSortCodeRight.SortingEnabled = true;
            headerSortCodeRight.Text = "Code";
            headerSortCodeRight.Width.Absolute = 60;
            //
            // headerDisabledRight
            //
            headerDisabledRight.ColumnName = "Disabled";
            headerDisabledRight.Name = "sV_header";
            headerDisabledRight.SortingEnabled = true;
            headerDisabledRight.Text = "Disabled";
            headerDisabledRight.Width.Absolute = 60;
            //
            // headerStateRight
            //
            headerStateRight.Name = "sO_header";
            headerStateRight.SortingEnabled = false;
            headerStateRight.Width.Absolute = 25;
            //
            // Columns left
            //
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerCodeLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerDescriptionLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerToolCodeLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerDiameterLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerPortLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerMaxLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerDrillTypeLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerSortCodeLeft);
            base.Form.compareControl1.AdvTreeLeft.Columns.Add(headerDisabledLeft);
            //
            // Columns right
            //
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerCodeRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerDescriptionRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerToolCodeRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerDiameterRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerPortRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerMaxRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerDrillTypeRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerSortCodeRight);
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerDisabledRight);
            // The state column is appended last, and only to the right tree, so it sits after
            // Disabled and has no left-hand counterpart.
            base.Form.compareControl1.AdvTreeRight.Columns.Add(headerStateRight);
        }

        protected override void DoTraitements()
        {
            // The tool list is fetched for the version in the global options and the workstation
            // name of the current row. A null result means nothing is compared and no nodes are
            // added, leaving both trees with columns only.
            var existingPlate = ActcutManager.GetToolList(ValvoNia.Base.Variables.LocalSettings.GlobalOptions.ActcutVersion, workstationViewRow.WS_NAM.ToString());
            if (existingPlate != null)
            {
                #region create the From
                // The local paramset table is converted into the same kind of tool list as the
                // right-hand side, tagged with ToolCompareType.ActCut, so the comparer can match
                // entries from both sources.
                var existingPlateActcut = PlateNestingHelper.CreateFrom(
                    wsHoleParamsetTable,
                    ToolCompareType.ActCut);

                #endregion

                SpDatabase.Add(wsHoleParamsetTable);

                #region create the comparer
                // The comparer receives the local list first and the external list second; the
                // left and right trees follow that order.
                genericToolListComparer = new GenericToolListComparer(
                        existingPlateActcut,
                        existingPlate);
                #endregion

                // Tree work is passed to InvokeMethod instead of running inline, so
                // CompareLastActcutVersion is the only place that touches the tree controls after
                // loading.
                this.InvokeMethod(() =>
                {
                    CompareLastActcutVersion();
                });
            }
        }

        protected override WsHoleParamset_Row NodeToRow(ToolNode rightToolNode)
        {
            // The row is created against the paramset table's schema but is only returned here;
            // the caller decides whether to add it.
            var plateRow = new WsHoleParamset_Row(wsHoleParamsetTable.GetTable());
            // Tool.Type is read with .Value, so the node's tool must have a type; a tool without
            // one would throw here before any field is copied.
            plateRow.WSH_TYP = (int)rightToolNode.Tool.Type.Value;
            plateRow.WSH_OUTIL = rightToolNode.Tool.Code;
            plateRow.WSH_DES = rightToolNode.Tool.Description;
            plateRow.WSH_DIA = rightToolNode.Tool.Diameter;
            // Min and max are both set to the single tool diameter, so a new row covers exactly
            // one size: a tool of diameter 12 gives WSH_MIN 12 and WSH_MAX 12.
            plateRow.WSH_MIN = rightToolNode.Tool.Diameter;
            plateRow.WSH_MAX = rightToolNode.Tool.Diameter;
            plateRow.WSH_COD = rightToolNode.Tool.DrillType;
            plateRow.WSH_DIS = rightToolNode.Tool.Disabled;
            plateRow.WSH_FLG = rightToolNode.Tool.Properties;
            plateRow.WSH_ANG_LIST = rightToolNode.Tool.ListeAngles;
            plateRow.WSH_LEN = rightToolNode.Tool.Height;
            plateRow.WSH_WID = rightToolNode.Tool.Width;

            #region SELECTION OUTILS TARAUDAGE
            // The thread value is copied only for drilling tools whose code formats to BIT_REP_71
            // or BIT_REP_72. Any other tool, including other drilling tools, leaves WSH_DEBH at
            // the row's default.
            if (rightToolNode.Tool.Type == ToolType.Drilling)
            {
                if (
                    rightToolNode.Tool.Code == string.Format("BIT_REP_{0}", 71)
                    ||
                    rightToolNode.Tool.Code == string.Format("BIT_REP_{0}", 72)
                )
                {
                    plateRow.WSH_DEBH = rightToolNode.Tool.ScrewThread;
                }
            }
            #endregion

            return plateRow;
        }

        /// <summary>
        /// Updates an existing local row from the matching right-hand tool without touching its
        /// type, code, diameter or range columns, so local sizing is kept while status, flags and
        /// angles follow the external list.
        /// </summary>
        protected override void UpdateRowValues(ToolNode rightNode, WsHoleParamset_Row wshpRow)
        {
            // The comparison with true also maps a missing value to 0, so only an explicit true
            // disables the row.
            wshpRow.WSH_DIS = rightNode.Tool.Disabled == true ? 1 : 0;

            wshpRow.WSH_FLG = (int)rightNode.Tool.Properties;

            wshpRow.WSH_ANG_LIST = rightNode.Tool.ListeAngles;

            // The description is filled in only when the local row has none (DBNull) and the
            // external tool has a non-empty one; an existing local description is never
            // overwritten.
            if (wshpRow.WSH_DES == DBNull.Value && 
                string.IsNullOrEmpty(rightNode.Tool.Description) == false)
            {
                wshpRow.WSH_DES = rightNode.Tool.Description;
            }

            #region SELECTION OUTILS TARAUDAGE
            // The same tapping rule as in NodeToRow: only drilling tools with code BIT_REP_71 or
            // BIT_REP_72 update WSH_DEBH.
            if (rightNode.Tool.Type == ToolType.Drilling)
            {
                if (
                    rightNode.Tool.Code == string.Format("BIT_REP_{0}", 71)
                    ||
                    rightNode.Tool.Code == string.Format("BIT_REP_{0}", 72)
                )
                {
                    wshpRow.WSH_DEBH = rightNode.Tool.ScrewThread;
                }
            }
            #endregion
        }

        private void CompareLastActcutVersion()
        {
            // BeginUpdate and EndUpdate bracket the whole comparison so the right tree redraws
            // once at the end; the left tree is filled without this bracketing.
            base.Form.compareControl1.AdvTreeRight.BeginUpdate();

            genericToolListComparer.Compare(true);
            // CreateComparaisonNodes fills the inherited wsPlmNode and wsOtherNode from the
            // comparer's result, so it must follow Compare.
            CreateComparaisonNodes();

            // Both roots are required before anything is added, so the left and right trees are
            // either filled together or both left empty.
            if (wsPlmNode != null && wsOtherNode != null)
            {
                base.Form.compareControl1.AdvTreeLeft.Nodes.Add(wsPlmNode);
                base.Form.compareControl1.AdvTreeRight.Nodes.Add(wsOtherNode);
            }

            base.Form.compareControl1.AdvTreeRight.EndUpdate();
        }
        #endregion
    }
}
