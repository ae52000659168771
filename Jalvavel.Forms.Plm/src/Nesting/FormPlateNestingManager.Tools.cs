/*
 * Collects the tools used by nested plate parts into the part-tool table, lists the current part's
 * tools in a tree, and rebuilds a bar's tool rows from a nesting model's turret tool list.
 * GetPartsTools groups parts by the WS_NAM of their nest detail row, and GetPartTools then handles
 * one group at a time. For each group, tool lists come from drafterPartCreator, and the resource
 * editor fills in any parts that the creator left out. Old tool rows for a part are deleted before
 * new ones are added, so a rerun replaces rather than duplicates. wsHoleParamsetTable.Filter is
 * reassigned here and governs the hole-parameter lookups that follow it.
 */
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Processes.Plm.Met;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
		private void GetPartsTools(Dictionary<string, string> dicPartGuidName)
		{
			Dictionary<string, List<string>> dicPartGuidName2 = null;
			if (dicPartGuidName != null && dicPartGuidName.Count > 0)
			{
				// The flag is true unless the detected version is v1000, so on v1000 the groups
				// hold the dictionary keys instead of the GUID values.
				dicPartGuidName2 = GetDprPartsWithTools(dicPartGuidName, !(ActcutManager.DetectedVersion == ActcutVersion.v1000));
			}
			if (dicPartGuidName2 != null && dicPartGuidName2.Count > 0)
			{
				foreach (KeyValuePair<string, List<string>> item in dicPartGuidName2)
				{
					GetPartTools(item);
				}
			}
		}

		/// <summary>
		/// The key is a WS_NAM used to get an editor instance, and the group is skipped when none
		/// is returned. Any exception is logged at INFO level, and table changes made before it
		/// remain.
		/// </summary>
		private void GetPartTools(KeyValuePair<string, List<string>> dicPartGuidNamePart)
		{
			IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(dicPartGuidNamePart.Key);
			if (rscEditor != null)
			{
				Log.WriteLog(LogEventType.INFO, "Fin de Traitement: " + dicPartGuidNamePart.Key);
				try
				{
					Dictionary<string, List<RemoteTool>> partTools = drafterPartCreator.GetPartTools(dicPartGuidNamePart.Value.ToArray());
					List<string> missingParts;
					if (partTools == null)
					{
						partTools = new Dictionary<string, List<RemoteTool>>();
						// A null result from the creator counts every part in the group as
						// missing.
						missingParts = dicPartGuidNamePart.Value;
					}
					else
					{
						missingParts = new List<string>();
						foreach (string item in dicPartGuidNamePart.Value)
						{
							if (!partTools.ContainsKey(item))
							{
								missingParts.Add(item);
							}
						}
					}
					if (missingParts.Count > 0)
					{
						Dictionary<string, List<RemoteTool>> dprTools = rscEditor.GetDprToolsCount(missingParts.ToArray());
						if (dprTools != null)
						{
							foreach (KeyValuePair<string, List<RemoteTool>> dprTool in dprTools)
							{
								partTools.Add(dprTool.Key, dprTool.Value);
							}
						}
					}
					// With no tools found, the existing rows for these parts are left in place.
					if (partTools.Count <= 0)
					{
						return;
					}
					foreach (string partGuid in partTools.Keys)
					{
						IEnumerable<Nestdet_Ws_Tool_Row> source = nwtTable.Where((Nestdet_Ws_Tool_Row wn) => wn.NED_GUID.ToString() == partGuid);
						// The ids are copied to a list so that the removals run after the query
						// has finished reading the table.
						List<int> list = source.Select((Nestdet_Ws_Tool_Row item) => item.NWT_ID.ToInt32()).ToList();
						foreach (int item2 in list)
						{
							nwtTable.Remove(nwtTable.FindPrimaryKey(item2));
						}
					}
					// num takes the WS_ID of the first part that has a nest detail row, and the
					// filter is set only once. Every tool in the group is therefore matched
					// against that single WS_ID's hole parameters.
					int num = -1;
					foreach (KeyValuePair<string, List<RemoteTool>> partTool in partTools)
					{
						IEnumerable<Nestdet_Row> dprNestdetRows = nestdetTable.Where((Nestdet_Row nested) => nested.NED_GUID.Equals(new Guid(partTool.Key)));
						if (num == -1)
						{
							Nestdet_Row nestdet_Row = dprNestdetRows.FirstOrDefault();
							num = ((nestdet_Row == null) ? (-1) : nestdet_Row.WS_ID.ToInt32());
							if (num != -1)
							{
								wsHoleParamsetTable.Filter = $"WSH_WS={num}";
							}
						}
						// A part with no nest detail row gets no new rows, but its old rows were
						// already deleted above.
						if (dprNestdetRows == null || dprNestdetRows.Count() <= 0)
						{
							continue;
						}
						foreach (Nestdet_Row row in dprNestdetRows)
						{
							foreach (RemoteTool remoteTool in partTool.Value)
							{
								// The type stays 255 when no filtered hole-parameter row has a
								// WSH_DES equal to the tool's Libelle.
								int nWT_TYP = 255;
								WsHoleParamset_Row wsHoleParamset_Row = wsHoleParamsetTable?.FirstOrDefault((WsHoleParamset_Row wsp) => wsp.WSH_DES.ToString() == remoteTool.Libelle);
								if (wsHoleParamset_Row != null)
								{
									nWT_TYP = wsHoleParamset_Row.WSH_TYP.ToInt32();
								}
								// One row is added per nest detail row and tool, so a GUID found
								// on two nest detail rows gets its tools twice.
								Nestdet_Ws_Tool_Row nestdet_Ws_Tool_Row = new Nestdet_Ws_Tool_Row(nwtTable.GetTable())
								{
									NED_ID = row.NED_ID,
									NWT_NAM = remoteTool.Libelle,
									NWT_TYP = nWT_TYP,
									NWT_DES = remoteTool.Code,
									NWT_QTY = remoteTool.Qty,
									NED_GUID = row.NED_GUID
								};
								nwtTable.NewRow(nestdet_Ws_Tool_Row);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(LogEventType.INFO, "Erreur outils: " + dicPartGuidNamePart.Key + " - " + ex.ToString());
				}
			}
		}

		/// <summary>
		/// Parts without a nest detail row are skipped, and null or empty input returns an empty
		/// dictionary. For example, {"A":"g1","B":"g2"}, both on WS_NAM "W1", gives
		/// {"W1":["g1","g2"]} when withType is true, or {"W1":["A","B"]} otherwise.
		/// </summary>
		private Dictionary<string, List<string>> GetDprPartsWithTools(Dictionary<string, string> dicPartGuidName, bool withType)
		{
			Nestdet_Row nestdet_Row = null;
			Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
			if (dicPartGuidName != null && dicPartGuidName.Count > 0)
			{
				foreach (KeyValuePair<string, string> part in dicPartGuidName)
				{
					nestdet_Row = nestdetTable.FirstOrDefault((Nestdet_Row nestdet) => nestdet.NED_GUID.Equals(new Guid(part.Value)));
					if (nestdet_Row != null)
					{
						string key = nestdet_Row.WS_NAM.ToString();
						if (!dictionary.ContainsKey(key))
						{
							dictionary.Add(key, new List<string>());
						}
						if (withType)
						{
							dictionary[key].Add(part.Value);
						}
						else
						{
							dictionary[key].Add(part.Key);
						}
					}
				}
			}
			return dictionary;
		}

		private void LoadTvTools()
		{
			tvTools.Nodes.Clear();
			if (nwtTable != null && nwtTable.Count() > 0)
			{
				// Only rows whose NED_GUID text equals Id are shown.
				foreach (Nestdet_Ws_Tool_Row current in nwtTable.Where((Nestdet_Ws_Tool_Row item) => item.NED_GUID.ToString() == Id))
				{
					string text;
					// The label is the name alone when the quantity is 0 or the version is v1000.
					// Otherwise it is the name, four spaces, and the quantity, e.g. "PUNCH    3 ".
					// On v1000 the quantity goes in its own cell instead.
					if (current.NWT_QTY.ToInt32() == 0)
					{
						text = current.NWT_NAM.ToString();
						if (text == null)
						{
							text = "";
						}
					}
					else if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
					{
						text = current.NWT_NAM.ToString();
						if (text == null)
						{
							text = "";
						}
					}
					else
					{
						text = $"{current.NWT_NAM.ToString()}    {current.NWT_QTY.ToInt32()} ";
					}
					if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
					{
						ManageTool2022(text, current.NWT_QTY.ToInt32());
					}
					else
					{
						ManageTool(text);
					}
				}
			}
		}

		private void ManageTool(string name)
		{
			tvTools.Nodes.Add(new Node(name));
		}

		private void ManageTool2022(string mgName, int visible)
		{
			Node node = new Node(mgName);
			// The second cell is blank for a zero count and shows the count otherwise.
			Cell item = ((visible == 0) ? new Cell() : new Cell(visible.ToString()));
			node.Cells.Add(item);
			tvTools.Nodes.Add(node);
		}

		/// <summary>
		/// All rows for barId are removed first. New rows are added only when the model exists, its
		/// Stage is at least 1, and it has turret tools, so otherwise the bar is left with no tool
		/// rows.
		/// </summary>
		private void GenerateToolRow(int barId, PlateNesting model, int wshTyp)
		{
			string val = default(string);
			ToolType? val2 = default(ToolType?);
			IEnumerable<NestBar_Tool_Row> obj = from item in nestbarToolTable
				where item.BAR_ID.ToInt32() == barId
				select item;
			List<int> list = obj.Select((NestBar_Tool_Row item) => item.BAT_ID.ToInt32()).ToList();
			foreach (int item2 in list)
			{
				nestbarToolTable.Remove(nestbarToolTable.FindPrimaryKey(item2));
			}
			if (model == null || (int)model.Stage < 1 || model.TurretToolList == null || model.TurretToolList.Count <= 0)
			{
				return;
			}
			// The filter limits the lookup inside GetToolCodeSolrozo to this hole type.
			wsHoleParamsetTable.Filter = $"WSH_TYP ={wshTyp}";
			foreach (GenericTool item3 in model.TurretToolList)
			{
				WsHoleParamset_Row toolCodeSolrozo = PlateNestingHelper.GetToolCodeSolrozo(wshTyp, wsHoleParamsetTable, item3, out val);
				// BAT_GEO is 2 for a tool with zero Width and 3 for any other width.
				NestBar_Tool_Row nestBar_Tool_Row = new NestBar_Tool_Row(nestbarToolTable.GetTable())
				{
					BAR_ID = barId,
					BAT_DES = val,
					BAT_NAM = item3.Name.ToUpper(),
					BAT_QTY = item3.Quantity,
					BAT_GEO = ((item3.Width == 0.0) ? 2 : 3)
				};
				val2 = item3.Type;
				// Drilling tools leave BAT_TYP unset, and a null Type is compared as the enum's
				// default value.
				if (val2.GetValueOrDefault() != ToolType.Drilling)
				{
					nestBar_Tool_Row.BAT_TYP = item3.Type;
				}
				// Diameter, length and width are copied only when a matching hole-parameter row
				// was found. BAT_DES is always taken from the out value.
				if (toolCodeSolrozo != null)
				{
					nestBar_Tool_Row.BAT_DIA = toolCodeSolrozo.WSH_DIA;
					nestBar_Tool_Row.BAT_LEN = toolCodeSolrozo.WSH_LEN;
					nestBar_Tool_Row.BAT_WDT = toolCodeSolrozo.WSH_WID;
				}
				nestbarToolTable.NewRow(nestBar_Tool_Row);
			}
		}

		/// <summary>
		/// The handler is detached before disposal, and the field is then nulled, so a second call
		/// does nothing.
		/// </summary>
		protected virtual void DisposeCurrentPartTvTools()
		{
			if (tvTools != null)
			{
				tvTools.VisibleChanged -= Tv_VisibleChanged;
				tvTools.Dispose();
				tvTools = null;
			}
		}

		/// <summary>
		/// Tools are reloaded on every visibility change, whether the tree is shown or hidden.
		/// </summary>
		private void Tv_VisibleChanged(object sender, EventArgs e)
		{
			LoadPartTools();
		}
	}
}
