// Another version's constructor of OptimizeCuttingViewTable, declared from its caller (053's nesting stock update); no piece shows its work.
using System;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCuttingViewTable
    {
        /// <summary>
        /// The view built from the bars alone: its caller reads the view's nesting row and stock table, which no argument
        /// gives and no piece shows how this form finds.
        /// </summary>
        public OptimizeCuttingViewTable(WSPARAM_Table wsParamTable,
            Profile_Table profileTable,
            Material_Table materialTable,
            Treatment_Table treatmentTable,
            Ws_Table wsTable,
            WsCutParamset_Table wsCutParamsetTable,
            WsHoleParamset_Table wsHoleParamsetTable,
            bool checkBar,
            NestBar_Pb_Suivi_Table nestBarPbSuiviTable,
            NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable,
            Bundle_Table bundleTable,
            NestBar_Table nestBarTable)
        {
            throw new NotImplementedException("OptimizeCuttingViewTable(bars only): no piece shows where this form takes the nesting row, stock, items and details its caller reads");
        }

        // Routines of another version that 053's plate nesting manager calls on the view: the rows of a status
        // filter that its print sends (which table they are selected from is in no piece), and a material's stock status
        // (2: pieces or offcuts in several iterations, as its caller reads it; how it is computed is in no piece).
        public System.Data.DataRow[] Select(string filterExpression) => throw new NotImplementedException("OptimizeCuttingViewTable.Select: which table the rows are selected from is in no piece");

        public int GetStatus(Jalvavel.Solrozo.Base.Model.MaterialData materialData) => throw new NotImplementedException("OptimizeCuttingViewTable.GetStatus: how the status is computed is in no piece");
    }
}
