/*
 * Stages assembly weld data from every project held by importFillingManager into four bulk tables,
 * filled and saved one after another: weld tooling per assembly, assembly block tooling, welds
 * with part placement matrices, and weld GUID links. All four tables are reset to empty at the
 * start, so each run saves only the rows built in it. Each step resets counter1, opens with
 * BeginStep, raises IgnoreData_Import_ValidRowEvent per source item, saves its table in one
 * SaveBulk call and then raises Import_FillingEvent. Every row is tagged with noImport as
 * BRIDADOR_ID and BOO_ADD = 1.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.AssemblyBlockTooling;
using NormeLin.Plm.Import.Bridador_AssemblyTool;
using NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling;
using NormeLin.Plm.Import.Bridador_Assembly_Weld;
using NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
	{
		#region Bulk
		private void ImportAssemblyToolings()
		{
			bridadorAssToolTable = Bridador_AssemblyTool_Factory.GetTblEmpty();
			bridadorAssBlockToolingTable = Bridador_Assembly_Block_Tooling_Factory.GetTblEmpty();
			bridadorAssWeldTable = Bridador_Assembly_Weld_Factory.GetTblEmpty();
			bridadorAssWeldGuidTable = Bridador_Assembly_Weld_Guid_Factory.GetTblEmpty();
			counter1 = 0;
			BeginStep("Import assembly tooling");
			foreach (var project in importFillingManager.BradavanProject)
			{
				foreach (var assembly in project.BradavanAssembly)
				{
					// The lookup depends only on the current company and the welding operation, so
					// every assembly gets the same result; a value of 0 or less means no welding
					// tooling is set up and no row is written.
					int toolingId = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.Soudure);

					// A row is built only when welds are enabled, a tooling exists and the
					// assembly has at least one weld, yet the valid-row event below still fires
					// for every assembly.
					if (Param.Welds && toolingId > 0 && assembly.WeldNumber > 0)
					{
						var row = new Bridador_AssemblyTool_Row(bridadorAssToolTable.GetTable());
						row.BRIDADOR_ID = noImport;
						row.COM_NAM = project.COM_NAM;
						row.ASS_NAM = assembly.ASS_NAM;
						// The company ID is resolved from its name first. An assembly that is not
						// found (ID 0 or less) is stored as DBNull, so the column stays null
						// rather than holding 0.
						var assemblyId = RecupAssemblyId(RecupComID(project.COM_NAM), assembly.ASS_NAM);
						if (assemblyId > 0)
							row.ASS_ID = assemblyId;
						else
							row.ASS_ID = DBNull.Value;
						row.TOL_ID = toolingId;
						row.ATO_QTY = 1;
						row.ATO_QT1 = assembly.WeldLength;
						row.ATO_QT2 = assembly.WeldNumber;
						row.BOO_ADD = 1;
						bridadorAssToolTable.NewRow(row);
						counter1++;
					}
					IgnoreData_Import_ValidRowEvent("Assembly weld");
				}
			}
			ConnexionManager.PlmMain.SaveBulk(bridadorAssToolTable, bridadorAssToolTable.TableName, false);
			Import_FillingEvent();
			//All assembly block
			counter1 = 0;
			BeginStep("Import assembly block tooling");
			foreach (var project in importFillingManager.BradavanProject)
			{
				foreach (var blockTooling in project.BradavanAssBlockTooling)
				{
					var row = new Bridador_Assembly_Block_Tooling_Row(bridadorAssBlockToolingTable.GetTable());
					// This step uses project.COM_ID directly, and when the assembly is not found
					// ASS_ID is simply left unset.
					var assemblyId = RecupAssemblyId(project.COM_ID, blockTooling.ASS_NAM);
					if (assemblyId > 0)
						row.ASS_ID = assemblyId;
					row.BRIDADOR_ID = noImport;
					row.ABT_ORD = blockTooling.ABT_ORD;
					row.ABT_ORI = blockTooling.ABT_ORI;
					row.ASS_NAM = blockTooling.ASS_NAM;
					row.ABT_TYPE = blockTooling.ABT_TYPE;
					row.COM_NAM = blockTooling.COM_NAM;
					row.BOO_ADD = 1;
					bridadorAssBlockToolingTable.NewRow(row);
					counter1++;
					IgnoreData_Import_ValidRowEvent("Assembly weld");
				}
			}
			ConnexionManager.PlmMain.SaveBulk(bridadorAssBlockToolingTable, bridadorAssBlockToolingTable.TableName, false);
			Import_FillingEvent();
			counter1 = 0;
			BeginStep("Import weld welding");
			foreach (var project in importFillingManager.BradavanProject)
			{
				foreach (var weld in project.BradavanAssWeld)
				{
					var row = new Bridador_Assembly_Weld_Row(bridadorAssWeldTable.GetTable());
					// Searches the project's key items for the placement matrix of the main part
					// (weld.PceGuid) and of the secondary part (weld.SecondaryPartGuid). A key
					// item matches through either its PCE_GUID list or its PceTeklaID list. The
					// null checks keep the first match, and the loop stops once both matrices are
					// found.
					foreach (var keyItem in project.BradavanKeyAssItem)
					{
						if (row.KEYRI_MAT1.IsNullOrDbNull()
							&& ((keyItem.PCE_GUID != null && keyItem.PCE_GUID.Count > 0 && keyItem.PCE_GUID.Contains(weld.PceGuid))
								|| (keyItem.PceTeklaID != null && keyItem.PceTeklaID.Count > 0 && keyItem.PceTeklaID.Contains(weld.PceGuid))))
							row.KEYRI_MAT1 = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(keyItem.MAT)));
						if (row.KEYRI_MAT2.IsNullOrDbNull()
							&& ((keyItem.PCE_GUID != null && keyItem.PCE_GUID.Count > 0 && keyItem.PCE_GUID.Contains(weld.SecondaryPartGuid))
								|| (keyItem.PceTeklaID != null && keyItem.PceTeklaID.Count > 0 && keyItem.PceTeklaID.Contains(weld.SecondaryPartGuid))))
							row.KEYRI_MAT2 = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(keyItem.MAT)));
						if (!row.KEYRI_MAT1.IsNullOrDbNull() && !row.KEYRI_MAT2.IsNullOrDbNull())
							break;
					}
					// Parts with no matching key item fall back to a 4x4 identity matrix, so both
					// matrix columns are always filled.
					if (row.KEYRI_MAT1.IsNullOrDbNull())
						row.KEYRI_MAT1 = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(Matrix.Identity(4))));
					if (row.KEYRI_MAT2.IsNullOrDbNull())
						row.KEYRI_MAT2 = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(Matrix.Identity(4))));
					row.BRIDADOR_ID = noImport;
					row.COM_NAM = weld.ComNam;
					row.ASS_NAM = weld.AssNam;
					// Part names are cut to 31 characters; a 40-character name keeps only its
					// first 31.
					row.PCE_NAM1 = weld.PceNam.Left(31);
					row.PCE_NAM2 = weld.SecondaryPart.Left(31);
					row.BOO_ADD = 1;
					weld.SetInRow(row);
					bridadorAssWeldTable.NewRow(row);
					counter1++;
					IgnoreData_Import_ValidRowEvent("Assembly weld");
				}
			}
			ConnexionManager.PlmMain.SaveBulk(bridadorAssWeldTable, bridadorAssWeldTable.TableName, false);
			Import_FillingEvent();
			counter1 = 0;
			BeginStep("Import weld welding");
			foreach (var project in importFillingManager.BradavanProject)
			{
				foreach (var weldGuid in project.BradavanAssWeldGuid)
				{
					var row = new Bridador_Assembly_Weld_Guid_Row(bridadorAssWeldGuidTable.GetTable());
					row.BRIDADOR_ID = noImport;
					row.COM_NAM = weldGuid.ComNam;
					row.ASS_NAM = weldGuid.AssNam;
					row.PCE_NAM1 = weldGuid.PceNam.Left(31);
					row.KEYRG_GUID_EXT1 = weldGuid.PceGuid;
					// The length check gives the same result as calling Left(31) alone: names of
					// 31 characters or fewer are kept whole.
					if (weldGuid.SecondaryPart.Length > 31)
						row.PCE_NAM2 = weldGuid.SecondaryPart.Left(31);
					else
						row.PCE_NAM2 = weldGuid.SecondaryPart;
					row.KEYRG_GUID_EXT2 = weldGuid.SecondaryPartGuid;
					row.ABT_ORD = weldGuid.AbtOrd;
					row.KEYDI_GUID_EXT = weldGuid.AssGuid;
					row.BOO_ADD = 1;
					weldGuid.SetInRow(row);
					bridadorAssWeldGuidTable.NewRow(row);
					counter1++;
					IgnoreData_Import_ValidRowEvent("Assembly weld guid");
				}
			}
			// Unlike the other three steps, this one raises its per-row event with the label
			// "Assembly weld guid".
			ConnexionManager.PlmMain.SaveBulk(bridadorAssWeldGuidTable, bridadorAssWeldGuidTable.TableName, false);
			Import_FillingEvent();
		}
		#endregion
	}
}
