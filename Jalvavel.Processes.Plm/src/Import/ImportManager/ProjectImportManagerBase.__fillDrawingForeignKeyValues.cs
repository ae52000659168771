/*
 * Fills the foreign-key columns of an imported drawing row by turning its treatment, material,
 * painting and category codes into IDs through RecupID and the cached key collections. It maps the
 * execution class and the preparation degree through lookup tables that are only used when their
 * parameter flags are on. The partial class also holds the default import hooks: each strict hook
 * registers unknown entries and then validates, and the comparison hooks return null, false or
 * true. Static helpers copy the key rows for one key and user into an extended copy of the table.
 * Small handlers forward log and progress events and keep a count for each message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.EnumTable;
using NormeLin.Base.ExecutionClass;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Item;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	public partial class ProjectImportManagerBase
	{
		/// <summary>
		/// Each target column is written only when its source value is non-blank. A blank source
		/// leaves whatever the drawing row already holds in that column.
		/// </summary>
		private void __fillDrawingForeignKeyValues(Drawing_Import importDrawing, Drawing_Row drawing)
		{
			if (!string.IsNullOrWhiteSpace(importDrawing.DWG_TRT.ToString()))
			{
				drawing.TRT_ID = RecupID(importDrawing.DWG_TRT, treatmentKeys);
			}
			if (!string.IsNullOrWhiteSpace(importDrawing.DWG_MAT.ToString()))
			{
				drawing.MAT_ID = RecupID(importDrawing.DWG_MAT, materialKeys);
			}
			if (!string.IsNullOrWhiteSpace(importDrawing.DWG_PNT.ToString()))
			{
				drawing.PNT_ID = RecupID(importDrawing.DWG_PNT, paintingKeys);
			}
			if (!string.IsNullOrWhiteSpace(importDrawing.DWG_CAT.ToString()))
			{
				drawing.COM_CAT_ID = RecupID(importDrawing.DWG_CAT, projectCategoryKeys);
			}
			if (!string.IsNullOrWhiteSpace(importDrawing.EXC_CLS_ID.ToString()))
			{
				// The raw execution class value is converted to an int and mapped to the CODE of
				// the matching row, not stored as the ID.
				drawing.EXC_CLS_ID = __setExecutionClassForeignKeyValue(importDrawing.EXC_CLS_ID.ToInt32());
			}
			if (!string.IsNullOrWhiteSpace(importDrawing.DWG_DEG.ToTrim()))
			{
				drawing.DWG_DEG_PREP = __setPreparationDegreeNumber(importDrawing.DWG_DEG.ToTrim());
			}
		}

		/// <summary>
		/// Returns the CODE of the first row whose ID matches, or DBNull.Value in two cases: when
		/// EN1090 management is off, or when no row matches. In either case the column is written
		/// as a database null.
		/// </summary>
		private object __setExecutionClassForeignKeyValue(int id)
		{
			object result = DBNull.Value;
			if (Param.GestionNormeEN1090)
			{
				// The int is concatenated straight into the row filter, so an id of 5 gives the
				// filter "ID=5".
				DataRow[] array = executionClassTable.SelectDataRows("ID=" + id);
				if (array.Length != 0)
				{
					result = array[0]["CODE"];
				}
			}
			return result;
		}

		/// <summary>
		/// Loads the enum table lazily on the first call that finds PreparationDegreeManagement on
		/// and caches it in enumTable. While the flag is off it returns null and loads nothing. A
		/// later call with the flag on still loads the table.
		/// </summary>
		private Enum_Table __getPrepDegreeEnumTable()
		{
			if (enumTable == null && Param.PreparationDegreeManagement)
			{
				enumTable = Enum_Factory.GetPrepDegreeEnum();
			}
			return enumTable;
		}

		/// <summary>
		/// Returns null in three cases: the input is blank, the enum table is unavailable (the
		/// null-conditional short-circuits), or no label matches. Otherwise it returns the matching
		/// row's ENUM_VAL as an int.
		/// </summary>
		private int? __setPreparationDegreeNumber(string prepDegreeString)
		{
			int? result = null;
			string _prepDegreeString_ = prepDegreeString;
			if (!string.IsNullOrWhiteSpace(_prepDegreeString_))
			{
				// The input is compared as given while the labels are trimmed and uppercased, so a
				// lower-case input never matches. Either Text or Trad may match, and the
				// first match wins.
				Enum_Row enum_Row = __getPrepDegreeEnumTable()?.FirstOrDefault((Enum_Row t) => t.Text.Trim().ToUpper() == _prepDegreeString_ || t.Trad.Trim().ToUpper() == _prepDegreeString_);
				if (enum_Row != null)
				{
					result = enum_Row.ENUM_VAL.ToInt32();
				}
			}
			return result;
		}

		protected virtual List<string> OnProfileComparison(Dictionary<string, ProfileComparison> profileComparisonDic)
		{
			return null;
		}

		protected virtual void OnInitCompare()
		{
		}

		protected virtual void OnSelectRevision()
		{
		}

		/// <summary>
		/// Default strict step: unknown entries are registered first so that Validate sees them.
		/// Overrides can insert their own handling between these two calls. The profile, material,
		/// product, treatment and tooling hooks below follow the same pattern.
		/// </summary>
		protected virtual bool OnPaintingStrict(PaintingStrictManager paintingStrictManager)
		{
			paintingStrictManager.AddUnknown();
			return paintingStrictManager.Validate();
		}

		protected virtual bool OnProfileStrict(ProfileStrictManager profileStrictManager)
		{
			profileStrictManager.AddUnknown();
			return profileStrictManager.Validate();
		}

		/// <summary>
		/// Sets every item to the state of the global unit setting and then reports success. An
		/// empty list returns true without reading Param.Unite. Any unit other than Metric or
		/// Imperial throws on the first item.
		/// </summary>
		protected virtual bool OnProfileAutoUnit(SelectProfileUnitList profileStrictManager)
		{
			foreach (SelectProfileUnit item in profileStrictManager)
			{
				switch (Param.Unite)
				{
				case Unite.Metric:
					item.State = SelectProfileUnitState.Metric;
					break;
				case Unite.Imperial:
					item.State = SelectProfileUnitState.Imperial;
					break;
				default:
					throw new InvalidOperationException();
				}
			}
			return true;
		}

		protected virtual bool OnMaterialStrict(MaterialStrictManager materialStrictManager)
		{
			materialStrictManager.AddUnknown();
			return materialStrictManager.Validate();
		}

		protected virtual bool OnProductStrict(ProductStrictManager productStrictManager)
		{
			productStrictManager.AddUnknown();
			return productStrictManager.Validate();
		}

		protected virtual bool OnTreatmentStrict(TreatmentStrictManager treatmentStrictManager)
		{
			treatmentStrictManager.AddUnknown();
			return treatmentStrictManager.Validate();
		}

		/// <summary>
		/// The base class accepts child part updates without checking the nodes.
		/// </summary>
		protected virtual bool OnChildPartUpdate(Node[] nodes)
		{
			return true;
		}

		protected virtual bool OnToolingStrict(ToolingStrictManager toolingStrictManager)
		{
			toolingStrictManager.AddUnknown();
			return toolingStrictManager.Validate();
		}

		protected virtual void OnBuildCompareTree()
		{
		}

		/// <summary>
		/// Both display hooks report success by default, so the base class never blocks on a
		/// comparison display.
		/// </summary>
		protected virtual bool CompareDisplay()
		{
			return true;
		}

		protected virtual bool PartCompareDisplay()
		{
			return true;
		}

		/// <summary>
		/// The base returns null in place of an empty list. Overrides supply the real comparison
		/// nodes.
		/// </summary>
		protected virtual List<ICompareNode> GetComparePartNodePLMList(string projectName, string partName, Level level)
		{
			return null;
		}

		protected virtual List<ICompareNode> GetCompareNodePLMList(string projectName, string drawingName, string assemblyName, string partName, Level level, bool drawingNameEmpty, bool assemblyNameEmpty)
		{
			return null;
		}

		/// <summary>
		/// The base reports comparison, and part comparison below, as disabled.
		/// </summary>
		protected virtual bool CompareEnable => false;

		protected virtual bool ComparePartEnable => false;

		protected virtual void AddCompareNode(ICompareNode comparenode)
		{
		}

		protected virtual void AddCompareNodeToNode(ICompareNode parentNode, Level level, ICompareNode elementAttached)
		{
		}

		protected virtual ICompareNode GetCompareNodePLM(string projectName, string drawingName, string assemblyName, string partName, bool bolt)
		{
			return null;
		}

		protected virtual ICompareNode GetComparePartNodePLM(string projectName, string partName)
		{
			return null;
		}

		protected virtual ICompareNode GetNewCompareNode(string text, int id, Level level, bool nameEmpty)
		{
			return null;
		}

		protected virtual ICompareNode GetNewComparePartNode(string text, int id, Level level, bool nameEmpty)
		{
			return null;
		}

		/// <summary>
		/// Rejects a null table and non-positive IDs before any lookup. It then builds a copy of
		/// the table schema with two extra string columns, KEY_TYPE and FilteredData, and fills it
		/// with the rows that match both the key and the user.
		/// </summary>
		private static DataTable __getKeyAss_Item(KeyAss_Item_Table table, int keyID, int keyAssUserID)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			if (keyID <= 0)
			{
				throw new ArgumentOutOfRangeException("keyID");
			}
			if (keyAssUserID <= 0)
			{
				throw new ArgumentOutOfRangeException("keyAssUserID");
			}
			DataTable dataTable = table.GetTable();
			// For keyID 3 and user 7 the filter reads "KEY_ID=3 AND USER_ID=7".
			DataRow[] array = table.SelectDataRows(string.Format("KEY_ID={0} AND USER_ID={1}", keyID, keyAssUserID));
			DataTable dataTable2 = dataTable.Clone();
			dataTable2.Columns.Add(new DataColumn("KEY_TYPE", typeof(string)));
			dataTable2.Columns.Add(new DataColumn("FilteredData", typeof(string)));
			foreach (DataRow dataRow in array)
			{
				DataRow newRow = dataTable2.NewRow();
				// The loop walks the source table's columns, because the two added columns do not
				// exist in the source rows.
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					newRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
				}
				((SP_DataRow)newRow).Row = ((SP_DataRow)dataRow).Row;
				newRow["KEY_TYPE"] = "KEY_ASS_ITEM";
				if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(newRow["DATA_FILTER"]))
				{
					// DATA_FILTER holds compressed bytes. They are unzipped and then turned into a
					// string for display or comparison.
					newRow["FilteredData"] = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])newRow["DATA_FILTER"]));
				}
				else
				{
					// A missing filter becomes an empty string, so FilteredData is never DBNull.
					newRow["FilteredData"] = string.Empty;
				}
				dataTable2.Rows.Add(newRow);
			}
			// AcceptChanges marks the copied rows as Unchanged, so the returned table shows no
			// pending additions.
			dataTable2.AcceptChanges();
			return dataTable2;
		}

		/// <summary>
		/// Same steps as __getKeyAss_Item, but KEY_TYPE is tagged as a drawing item and
		/// UNFILTERED_DATA_COMPRESSED is unzipped into UNFILTERED_DATA.
		/// </summary>
		private static DataTable __getKeyDwg_Item(KeyDwg_Item_Table table, int keyID, int keyDwgUserID)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			if (keyID <= 0)
			{
				throw new ArgumentOutOfRangeException("keyID");
			}
			if (keyDwgUserID <= 0)
			{
				throw new ArgumentOutOfRangeException("keyDwgUserID");
			}
			DataTable dataTable = table.GetTable();
			DataRow[] array = table.SelectDataRows(string.Format("KEY_ID={0} AND USER_ID={1}", keyID, keyDwgUserID));
			DataTable dataTable2 = dataTable.Clone();
			dataTable2.Columns.Add(new DataColumn("KEY_TYPE", typeof(string)));
			dataTable2.Columns.Add(new DataColumn("UNFILTERED_DATA", typeof(string)));
			foreach (DataRow dataRow in array)
			{
				DataRow newRow = dataTable2.NewRow();
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					newRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
				}
				((SP_DataRow)newRow).Row = ((SP_DataRow)dataRow).Row;
				newRow["KEY_TYPE"] = "KEY_DWG_ITEM";
				if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(newRow["UNFILTERED_DATA_COMPRESSED"]))
				{
					newRow["UNFILTERED_DATA"] = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])newRow["UNFILTERED_DATA_COMPRESSED"]));
				}
				else
				{
					newRow["UNFILTERED_DATA"] = string.Empty;
				}
				dataTable2.Rows.Add(newRow);
			}
			dataTable2.AcceptChanges();
			return dataTable2;
		}

		/// <summary>
		/// GUID variant of the same copy step. No decompression is done, and the single extra
		/// column carries a constant type tag.
		/// </summary>
		private static DataTable __getKeyAss_GUID(KeyAss_Guid_Table table, int keyAssGuid, int keyAssGuidUserID)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			if (keyAssGuid <= 0)
			{
				throw new ArgumentOutOfRangeException("keyAssGuid");
			}
			if (keyAssGuidUserID <= 0)
			{
				throw new ArgumentOutOfRangeException("keyAssGuidUserID");
			}
			DataTable dataTable = table.GetTable();
			DataRow[] array = table.SelectDataRows(string.Format("KEY_ID={0} AND USER_ID={1}", keyAssGuid, keyAssGuidUserID));
			DataTable dataTable2 = dataTable.Clone();
			dataTable2.Columns.Add(new DataColumn("FilteredDataString", typeof(string)));
			foreach (DataRow dataRow in array)
			{
				DataRow newRow = dataTable2.NewRow();
				foreach (DataColumn dataColumn in dataTable.Columns)
				{
					newRow[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
				}
				((SP_DataRow)newRow).Row = ((SP_DataRow)dataRow).Row;
				// The column is named FilteredDataString, but here it holds the "KEY_ASS_GUID"
				// tag, in the role KEY_TYPE plays in the other two helpers.
				newRow["FilteredDataString"] = "KEY_ASS_GUID";
				dataTable2.Rows.Add(newRow);
			}
			dataTable2.AcceptChanges();
			return dataTable2;
		}

		/// <summary>
		/// Relays log messages from subordinate components through this manager's own log
		/// notification.
		/// </summary>
		private void __logMessageAdded(object sender, LogEventArgs e)
		{
			OnLogMessageAdded(e.Message);
		}

		/// <summary>
		/// Forwards only the percentage and the status text of the progress event.
		/// </summary>
		private void __progress(object sender, ProgressChangedEventArgs e)
		{
			ImportProgressChanged(e.Percent, e.StatusText);
		}

		/// <summary>
		/// Keeps a running total of isError for each distinct message. Two calls with 1 give 2. A
		/// call with 0 still registers the message with a count of 0.
		/// </summary>
		private void __logMessage(string message, int isError)
		{
			if (keyIndexes.ContainsKey(message))
			{
				keyIndexes[message] += isError;
			}
			else
			{
				keyIndexes.Add(message, isError);
			}
		}
	}
}
