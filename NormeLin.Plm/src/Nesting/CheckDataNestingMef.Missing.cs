// A piece of the root class CheckDataNestingMef (src/CheckDataNestingMef*.cs); it stands here so that it stays out of the build with its class.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm
{
	// State and steps that Process (piece 2, another version) uses and that no piece holds; the fields keep their
	// defaults (nothing sets them) and the steps throw.
	public partial class CheckDataNestingMef
	{
		// The callers (ProcessProductionData, 082's UpdateMef) create the check for one order with its auto-mark manager;
		// the constructor did not come with the commit and these are the two fields its arguments fill (optionEnabled keeps false).
		public CheckDataNestingMef(int mefId, NormeLin.Plm.OptimizeCuttingView.IHanchAutoMarkManager hanchAutoMarkManager)
		{
			this.mefId = mefId;
			this.hanchAutoMarkManager = hanchAutoMarkManager;
		}

		private int selectedNstId;
		private bool onlyCheck;
		private bool isManageMobilite;
		private DbCommand nestItemAccpOrder;
		private DataTable producedBarTable;

		private void ProcessInsertedFabdetRow(DataRow row) => throw new NotSupportedException("CheckDataNestingMef.ProcessInsertedFabdetRow: its body did not come with the commit");
		private IEnumerable<int> GetLinkedFabdetIds(int lmfId) => throw new NotSupportedException("CheckDataNestingMef.GetLinkedFabdetIds: its body did not come with the commit");
		private DataTable LoadProducedBarTable() => throw new NotSupportedException("CheckDataNestingMef.LoadProducedBarTable: its body did not come with the commit");
		private DataTable GetWorkstationTable() => throw new NotSupportedException("CheckDataNestingMef.GetWorkstationTable: its body did not come with the commit");
		// The part-process table (PART_PROCESSES) of the order's pieces; the loader did not come with the commit.
		private NormeLin.Plm.PartProcesses.PartProcesses_Table GetPartProcessTable() => throw new NotSupportedException("CheckDataNestingMef.GetPartProcessTable: its body did not come with the commit");
		private DataTable GetProfileVariantTable() => throw new NotSupportedException("CheckDataNestingMef.GetProfileVariantTable: its body did not come with the commit");
		private bool CheckPainting(int barId, int paintId, ref List<int> barIds) => throw new NotSupportedException("CheckDataNestingMef.CheckPainting: its body did not come with the commit");
		private bool CheckTreatment(int barId, int treatmentId, ref List<int> barIds) => throw new NotSupportedException("CheckDataNestingMef.CheckTreatment: its body did not come with the commit");
	}
}
