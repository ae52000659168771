using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Nestdet {
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    // The other-version names the later pieces of this class call its fields by; each forwards to the field of Nestdet_Row.cs it stands for (their order, types and uses match).
    public partial class Nestdet_Row {
        // Columns that piece 2 names through nameof(Nestdet_Row.X); each is the column of its own name.
        internal const string NAM = "NAM";
        internal const string NED_BDN_ID = "NED_BDN_ID";
        internal const string NED_GRP_NAM = "NED_GRP_NAM";
        internal const string NED_MAT_ID = "NED_MAT_ID";
        internal const string NED_PNT_ID = "NED_PNT_ID";
        internal const string NED_QTY_USE = "NED_QTY_USE";
        internal const string NED_TOL_COD_LIST = "NED_TOL_COD_LIST";
        internal const string NED_TRT_ID = "NED_TRT_ID";

        // The anchor the workstation plate gaps are matched on (Nestdet_Row.SetPartEdgeGap).
        public object ANC_ID
        {
            get { return this["ANC_ID"]; }
            set { this["ANC_ID"] = value; }
        }
        // The typed table the later pieces read (this.Table.WsParamTable, NestwsPartTable, ToolmillTable, GetDeltaForMacro).
        public new Nestdet_Table Table { get => base.Table as Nestdet_Table; set => base.Table = value; }
        // Other-version names of the break calculation (CalculateBreak, Nestdet_Row.CalculateBreak) and of the standard edge gap load that the
        // *_VIEW gap properties refresh before they read cachedValue (LoadStandardEdgeGap, Nestdet_Row.SetPartEdgeGap).
        private void RefreshBreak() => CalculateBreak();
        private void _UpdateFlangeVisibility() => LoadStandardEdgeGap();
        // Other-version name of the castellated-beam calculation that sets alveolBeamDefinition and marks stateFlag (ComputeAlveolBeam, Nestdet_Row.CalculateBreak).
        private void CalculateAlveolBeam() => ComputeAlveolBeam();
        // Writes a notch width into the workstation part row of this detail (Nestdet_Row.GetLinearNestingBreakNotch); its body did not come with the commit.
        private void UpdateNestwsPart(ValvoNia.Cad.Cam3D.PartMacroPosition position, double width) => throw new System.NotSupportedException("Nestdet_Row.UpdateNestwsPart: its body did not come with the commit");
        // The row of the target workstation that receives a moved quantity, and the move of one item's quantity onto it
        // (Nestdet_Row.MoveToWorkstation); their bodies did not come with the commit.
        private Nestdet_Row GetRowToInsert(object wsId, int qty) => throw new System.NotSupportedException("Nestdet_Row.GetRowToInsert: its body did not come with the commit");
        private void MoveToWorkstation(NormeLin.Plm.NestItem.NestItem_Row nestItemRow, NormeLin.Plm.NestBar.NestBar_Row nestBarRow, Nestdet_Row target, NormeLin.Plm.NestItem.NestItem_Table nestItemTable, ref int qty) => throw new System.NotSupportedException("Nestdet_Row.MoveToWorkstation: its body did not come with the commit");
        // The detail type column the production pieces test (0 is a part).
        public object NED_TYPD
        {
            get { return this["NED_TYPD"]; }
            set { this["NED_TYPD"] = value; }
        }
        // Another version's nesting mode column and 3D robot workflow column that 053's send-to-production screen reads
        // (chosen: the column of its own name; null where the row has no such column, as PCE_3D_CUT).
        public const string NESTING_MODE = "NESTING_MODE";
        public object PCE_3D_ROBOT
        {
            get { return ContainProperty("PCE_3D_ROBOT") ? this["PCE_3D_ROBOT"] : null; }
        }
    }
}
