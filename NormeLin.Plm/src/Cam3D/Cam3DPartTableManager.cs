/*
 * Loads and saves the part rows of a 3D CAM update table. On load, every row's part id goes into
 * one list of single-column "PceId" int records, and loader callbacks for related tables are
 * registered with the shared update context. Each callback captures that same list, and the
 * context's level and tooling source decide which callbacks are registered. Update clears, reloads
 * and refreshes each row, then registers this manager with its table. SaveUpdate has each row fill
 * fresh part tables and bulk-saves the non-empty ones, while SaveDelete runs a bulk delete only in
 * full mode; all three methods do nothing while Context.SuspendUpdating is set.
 */
using NormeLin.Base.Material;
using NormeLin.Base.Material_Typ;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartBreak;
using NormeLin.Plm.PartChamfer;
using NormeLin.Plm.PartContour;
using NormeLin.Plm.PartDeformation;
using NormeLin.Plm.PartDeformationItem;
using NormeLin.Plm.PartDraft;
using NormeLin.Plm.PartFold;
using NormeLin.Plm.PartGraphics;
using NormeLin.Plm.PartHole;
using NormeLin.Plm.PartHoleOptions;
using NormeLin.Plm.PartLeadcut;
using NormeLin.Plm.PartMacro;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartMilling;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartScribing;
using NormeLin.Plm.PartToolPath;
using System;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Microsoft.SqlServer.Server;

namespace NormeLin.Plm.Cam3D {
	/// <summary>
	/// The debugger shows the current row count in place of the type name.
	/// </summary>
	[DebuggerDisplay("NbRows={this.rows.Count}")]
	public sealed class Cam3DPartTableManager : Cam3DTableManager<Cam3DPartRowManager> {
		/// <summary>
		/// The context may be omitted and is passed to the base constructor as null in that case.
		/// </summary>
		public Cam3DPartTableManager(SOLVEVAN_Cam3DTableItem table, Cam3DUpdateContext context = null)
			: base(table, context) { }

		/// <summary>
		/// The base load runs first so that Rows is filled before the part ids are read from it.
		/// </summary>
		protected override void OnLoad() {
			base.OnLoad();
			// With no rows, no loader callbacks are registered at all.
			if (Rows != null && Rows.Count > 0) {
				var partList = new List<SqlDataRecord>();

				// Builds one SqlDataRecord per row, each holding that row's PCE_ID as a SQL int,
				// which is the record shape used for table-valued parameters.
				for (int i = 0; i < Rows.Count; i++) {
					var partRecord = new SqlDataRecord(new SqlMetaData("PceId", SqlDbType.Int));
					partRecord.SetInt32(0, Rows[i].PartBaseRow.PCE_ID.ToInt32());
					partList.Add(partRecord);
				}

				// Profiles are requested whenever the context passes the Geometry minimum-level
				// check.
				if (Context.IsMinimumLevel(Cam3DUpdateLevel.Geometry)) {
					Context.AddLoadingTable(Cam3DUpdateContextSource.Profile, () => Profile_Factory.GetFromParts(partList));
				}
				// FabDimension is excluded by name, so materials, material types, treatments and
				// paintings are skipped at that level even when it passes the Main check.
				if (Context.IsMinimumLevel(Cam3DUpdateLevel.Main) && Context.Level != Cam3DUpdateLevel.FabDimension) {
					Context.AddLoadingTable(Cam3DUpdateContextSource.Material, () => Material_Factory.GetFromParts(partList));
					Context.AddLoadingTable(Cam3DUpdateContextSource.MaterialTyp, () => Material_Typ_Factory.GetFromParts(partList));
					Context.AddLoadingTable(Cam3DUpdateContextSource.Treatment, () => Treatment_Factory.GetFromParts(partList));
					Context.AddLoadingTable(Cam3DUpdateContextSource.Painting, () => Painting_Factory.GetFromParts(partList));
				}
				if (Context.IsMinimumLevel(Cam3DUpdateLevel.Ventilation) && Context.Level != Cam3DUpdateLevel.FabDimension) {
					// Ventilation and VentilationRotation get the plain project table sorted by
					// TableName and PRJ_NUM. Every other qualifying level gets the
					// project-ventilation table instead, and may also get project items.
					if (Context.Level == Cam3DUpdateLevel.Ventilation || Context.Level == Cam3DUpdateLevel.VentilationRotation) {
						Context.AddLoadingDataTable(Cam3DUpdateContextSource.Project, () => {
							var projectPartTable = Part_Factory.GetProjectsFromParts(partList, false);
							projectPartTable.TableName = "Project";
							new DataView(projectPartTable, string.Empty, "TableName, PRJ_NUM", DataViewRowState.CurrentRows);
							return projectPartTable;
						});
					} else {
						Context.AddLoadingDataTable(Cam3DUpdateContextSource.Project, () => {
							var projectPartVenTable = Part_Factory.GetProjectVentilationFromParts(partList);
							projectPartVenTable.TableName = "ProjectPartVentilation";
							new DataView(projectPartVenTable, string.Empty, "TableName, PRJ_NUM, PRP_ITEM", DataViewRowState.CurrentRows);
							new DataView(projectPartVenTable, string.Empty, "TableName, PRJ_NUM, PRP_ITEM, PPO_ITEM", DataViewRowState.CurrentRows);
							return projectPartVenTable;
						});
						// Project items are loaded only from FabDimensionRotationLength upward or
						// at RotationItem, and only inside the non-ventilation branch.
						if (Context.IsMinimumLevel(Cam3DUpdateLevel.FabDimensionRotationLength) || Context.Level == Cam3DUpdateLevel.RotationItem) {
							Context.AddLoadingDataTable(Cam3DUpdateContextSource.ProjectItem, () => {
								var projectItemTable = Part_Factory.GetProjectItemsFromParts(partList);
								projectItemTable.TableName = "ProjectItem";
								new DataView(projectItemTable, string.Empty, "TableName, PRI_ITEM", DataViewRowState.CurrentRows);
								return projectItemTable;
							});
						}
					}
				}
				// The tooling tables below are loaded only when the tooling source is SP_5. Each
				// one is indexed on PCE_ID plus its origin-index column, and the contour,
				// hole-option, leadcut, milling and draft tables also add PMT_ID to the index.
				if (Context.IsMinimumLevel(Cam3DUpdateLevel.Ventilation) && Context.ToolingsSource == Cam3DUpdateToolingsSource.SP_5) {
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartContour, () => {
						var otp_Part_Contour = PartContour_Factory.GetFromParts(partList);
						otp_Part_Contour.AddIndex("PCE_ID, PMT_ID");
						return otp_Part_Contour;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartBreak, () => {
						var otp_Part_Break = PartBreak_Factory.GetFromParts(partList);
						otp_Part_Break.AddIndex("PCE_ID, PBR_ORIGIN_INDEX");
						return otp_Part_Break;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartHole, () => {
						var otp_Part_Hole = PartHole_Factory.GetFromParts(partList);
						otp_Part_Hole.AddIndex("PCE_ID, PTH_ORIGIN_INDEX");
						return otp_Part_Hole;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartHoleOptions, () => {
						var otp_Part_HoleOptions = PartHoleOptions_Factory.GetFromParts(partList);
						otp_Part_HoleOptions.AddIndex("PCE_ID, PHO_ORIGIN_INDEX, PMT_ID");
						return otp_Part_HoleOptions;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartMarking, () => {
						var otp_Part_Marking = PartMarking_Factory.GetFromParts(partList);
						otp_Part_Marking.AddIndex("PCE_ID, PMK_ORIGIN_INDEX");
						return otp_Part_Marking;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartScribing, () => {
						var otp_Part_Scribing = PartScribing_Factory.GetFromParts(partList);
						otp_Part_Scribing.AddIndex("PCE_ID, PSC_ORIGIN_INDEX");
						return otp_Part_Scribing;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartLeadcut, () => {
						var otp_Part_Leadcut = PartLeadcut_Factory.GetFromParts(partList);
						otp_Part_Leadcut.AddIndex("PCE_ID, PLC_ORIGIN_INDEX, PMT_ID");
						return otp_Part_Leadcut;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartMacro, () => {
						var otp_Part_Macro = PartMacro_Factory.GetFromParts(partList);
						otp_Part_Macro.AddIndex("PCE_ID, PMA_ORIGIN_INDEX");
						return otp_Part_Macro;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartChamfer, () => {
						var otp_Part_Chamfer = PartChamfer_Factory.GetFromParts(partList);
						otp_Part_Chamfer.AddIndex("PCE_ID, PCH_ORIGIN_INDEX");
						return otp_Part_Chamfer;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartMilling, () => {
						var otp_Part_Milling = PartMilling_Factory.GetFromParts(partList);
						otp_Part_Milling.AddIndex("PCE_ID, PMI_ORIGIN_INDEX, PMT_ID");
						return otp_Part_Milling;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartFold, () => {
						var otp_Part_Fold = PartFold_Factory.GetFromParts(partList);
						otp_Part_Fold.AddIndex("PCE_ID, PFO_ORIGIN_INDEX");
						return otp_Part_Fold;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartDeformation, () => {
						var otp_Part_Deformation = PartDeformation_Factory.GetFromParts(partList);
						otp_Part_Deformation.AddIndex("PCE_ID, PDE_ORIGIN_INDEX");
						return otp_Part_Deformation;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartDeformationItem, () => {
						var otp_Part_DeformationItem = PartDeformationItem_Factory.GetFromParts(partList);
						otp_Part_DeformationItem.AddIndex("PCE_ID, PDI_ORIGIN_INDEX");
						return otp_Part_DeformationItem;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartToolPath, () => {
						var otp_Part_ToolPath = PartToolPath_Factory.GetFromParts(partList);
						otp_Part_ToolPath.AddIndex("PCE_ID, PTP_ORIGIN_INDEX");
						return otp_Part_ToolPath;
					});
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartDraft, () => {
						var otp_Part_Draft = PartDraft_Factory.GetFromParts(partList);
						otp_Part_Draft.AddIndex("PCE_ID, PDR_ORIGIN_INDEX, PMT_ID");
						return otp_Part_Draft;
					});
				}
				// Press-brake geometry is requested only when the context passes the
				// FabDimensionRotationLength check, independent of the tooling source.
				if (Context.IsMinimumLevel(Cam3DUpdateLevel.FabDimensionRotationLength)) {
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartPbGeometry, () => {
						var otp_Part_Pb_Geometry = PartPbGeometry_Factory.GetFromParts(partList);
						otp_Part_Pb_Geometry.AddIndex("PCE_ID, PPG_ORIGIN_INDEX");
						return otp_Part_Pb_Geometry;
					});
				}
				// Graphics are loaded only at exactly these four levels, not at any level that
				// merely passes a minimum check.
				if (Context.Level == Cam3DUpdateLevel.Operating || Context.Level == Cam3DUpdateLevel.VentilationRotation || Context.Level == Cam3DUpdateLevel.GeometryRotationLength || Context.Level == Cam3DUpdateLevel.FabDimensionRotationLength) {
					Context.AddLoadingTable(Cam3DUpdateContextSource.PartGraphics, () => {
						var otp_Part_Main_Graphics = PartGraphics_Factory.GetFromParts(partList);
						otp_Part_Main_Graphics.AddIndex("PCE_ID, PPH_ITEM");
						return otp_Part_Main_Graphics;
					});
				}
			}
		}

		/// <summary>
		/// Adds nothing to the base clear.
		/// </summary>
		public override void Clear() {
			base.Clear();
		}

		/// <summary>
		/// The method's own arguments are not forwarded. Each row is updated with the fixed values
		/// true, true, false.
		/// </summary>
		public override void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false) {
			if (!Context.SuspendUpdating) {
				// Clearing before loading rebuilds the rows from scratch rather than appending to
				// the previous set.
				Clear();
				Load();
				if (Rows != null && Rows.Count > 0) {
					for (int j = 0; j < Rows.Count; j++) {
						Rows[j].Update(true, true, false);
					}
					// In DeleteOnlyFromTable mode the manager is not registered with its table.
					// The Contains check keeps repeated updates from adding it twice.
					if (Context.Mode != Cam3DUpdateMode.DeleteOnlyFromTable) {
						if (!Table.Managers.Contains(this))
							Table.Managers.Add(this);
					}
				}
			}
		}

		public override void SaveDelete() {
			if (!Context.SuspendUpdating) {
				if (Rows != null) {
					// The bulk delete runs only in Full mode and only when rows exist. A null or
					// empty row list does nothing.
					if (Context.Mode == Cam3DUpdateMode.Full && Rows.Count > 0) {
						DeleteBulkPart();
					}
				}
			}
		}

		public override void SaveUpdate() {
			if (!Context.SuspendUpdating) {
				if (Rows != null && Rows.Count > 0) {
					// A new set of part tables, keyed by name and chosen by tooling source, is
					// created for each save, so rows from earlier saves are never included.
					Dictionary<string, SOLVEVAN_Table> otpParts = Cam3DPartManager.InitializePartTables(Context.ToolingsSource);
					if (Rows != null && Rows.Count > 0) {
						for (int i = 0; i < Rows.Count; i++) {
							Rows[i].UpdatePartTables(otpParts);
						}
					}
					// Tables that no row filled are skipped, so no bulk save is issued for them.
					foreach (SOLVEVAN_Table oTable in otpParts.Values) {
						if (oTable.GetTable().Rows.Count > 0)
							ConnexionManager.PlmMain.SaveBulk(oTable, oTable.TableName, true);
					}
				}
			}
		}

		/// <summary>
		/// Part ids come from the table's item rows rather than from Rows. With no table attached,
		/// nothing is deleted.
		/// </summary>
		private void DeleteBulkPart()
		{
			if(this.Table != null)
			{
				List<SqlDataRecord> partList = new List<SqlDataRecord>();
				// The part rows of the table (none when no data table is attached).
				List<SOLVEVAN_Cam3DRowItem> itemRows = this.Table.GetItemRows() ?? new List<SOLVEVAN_Cam3DRowItem>();
				for(int j = 0; j < itemRows.Count; j++)
				{
					SqlDataRecord partIdsRecord = new SqlDataRecord(new SqlMetaData("PceId", SqlDbType.Int));
					// Each item row is cast to Part_Base_Row, so an item row of any other type
					// throws InvalidCastException before the delete call is made.
					partIdsRecord.SetInt32(0, ((Part_Base_Row)itemRows[j]).PCE_ID.ToInt32());
					partList.Add(partIdsRecord);
				}
			
				// The ids go to the factory together with the tooling source, and an empty list is
				// still passed when the table has no item rows.
				Part_Factory.DeleteRefresh3D(partList, Context.ToolingsSource);
			}
			
		}

		/// <summary>
		/// Refreshing the table context is the same as a full Update; the updateTable flag does not
		/// change what the shown Update does.
		/// </summary>
		public override void UpdateTableContext() {
			Update(updateTable: true);
		}
	}
}
