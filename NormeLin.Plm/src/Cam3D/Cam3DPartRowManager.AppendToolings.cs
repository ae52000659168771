/*
 * Copies the machining data stored for one part from in-memory DataTables into the first part of
 * the loaded Cam3D project structure. A single private method reads each tooling table from the
 * update context and keeps only the rows whose PCE_ID matches the current part row. It converts
 * each row into its Cam3D tooling object and overlays a type and an origin from the
 * PartBlockTooling table when exactly one matching row exists. Hole option rows are attached to
 * holes that were added earlier in the same call. The part's tooling list is sorted once, after
 * every table has been read.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartBlockTooling;
using NormeLin.Plm.PartBreak;
using NormeLin.Plm.PartChamfer;
using NormeLin.Plm.PartContour;
using NormeLin.Plm.PartDraft;
using NormeLin.Plm.PartFold;
using NormeLin.Plm.PartHole;
using NormeLin.Plm.PartHoleOptions;
using NormeLin.Plm.PartLeadcut;
using NormeLin.Plm.PartMacro;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartMilling;
using NormeLin.Plm.PartScribing;
using NormeLin.Plm.PartToolPath;

namespace NormeLin.Plm.Cam3D
{
	using PartContour = ValvoNia.Cad.Cam3D.Toolings.PartContour;
	using PartBreak = ValvoNia.Cad.Cam3D.Toolings.PartBreak;
	using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
	using PartHoleOption = ValvoNia.Cad.Cam3D.Toolings.PartHoleOption;
	using PartHoleOptions = ValvoNia.Cad.Cam3D.Toolings.PartHoleOptions;
	using PartMarking = ValvoNia.Cad.Cam3D.Toolings.PartMarking;
	using PartScribing = ValvoNia.Cad.Cam3D.Toolings.PartScribing;
	using PartFold = ValvoNia.Cad.Cam3D.Toolings.PartFold;
	using PartLeadcut = ValvoNia.Cad.Cam3D.Toolings.PartLeadcut;
	using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
	using PartChamfer = ValvoNia.Cad.Cam3D.Toolings.PartChamfer;
	using PartMilling = ValvoNia.Cad.Cam3D.Toolings.PartMilling;
	using PartToolPath = ValvoNia.Cad.Cam3D.Toolings.PartToolPath;
	using PartDraft = ValvoNia.Cad.Cam3D.Toolings.PartDraft;

	public sealed partial class Cam3DPartRowManager : Cam3DRowManager
	{
		#region Members

		#endregion Members

		#region Methods

		/// <summary>
		/// Returns true when at least one tooling table in the context held rows for this part's
		/// PCE_ID, and false when a guard fails or no table matched. The result reports that
		/// matching rows existed, not that anything was added: hole option rows set it even when
		/// none of them could be attached.
		/// </summary>
		private bool AppendToolings()
		{
			// The project needs at least one part and a current part row; otherwise nothing is
			// read and the method returns false.
			if (cam3D != null && PartBaseRow != null && cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
			{
				// Only the first part of the project receives toolings, so a project holding
				// several parts gets all matching rows on that one part.
				var element = cam3D.ProjectStructure.Parts.GetFirst();
				// PCE_ID must be present and not DBNull, and it must convert to zero or more; a
				// value that converts below zero skips all tables and returns false.
				if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_ID) && PartBaseRow.PCE_ID.ToInt32(0) > -1)
				{

					// Set inside each table block as soon as that table has matching rows, before
					// any row is converted.
					var found = false;

					// Each tooling table is optional in the context. A table that is absent is
					// skipped without changing the result, and the same pattern repeats for every
					// table below.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartContour))
					{
						// The filter is a DataTable.Select expression built by inserting the
						// integer PCE_ID as text, for example "PCE_ID = 42" for part 42.
						var result = Context.GetTable(Cam3DUpdateContextSource.PartContour).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							// This marks success even if the PartBlockTooling lookup finds nothing
							// for these rows.
							found = true;
							foreach(DataRow dataRow in result)
							{
								// The untyped DataRow is wrapped in its typed row so that ToCam3D
								// can build the matching tooling object, which is then cast to the
								// contour type.
								var row = DataRowExtensions.ToSpRow<PartContour_Row>(dataRow);
								var tooling = (PartContour)row.ToCam3D();
								// Type and origin overrides come from PartBlockTooling, matched on
								// the part's PCE_ID and on the tooling's PBT_ORD, for example
								// "PCE_ID = 42 AND PBT_ORD = 3".
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									// The overlay applies only when exactly one row matches. With
									// zero or several matches, the tooling keeps whatever type and
									// origin ToCam3D produced.
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										// PBT_TYPE and PBT_ORI are turned into text and parsed by
										// Enum.Parse. That text can be either an enum member name
										// or its numeric value.
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								// The tooling is added whether or not the overlay was applied.
								element.AddTooling(tooling);
							}
						}
					}

					// Breaks follow the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartBreak))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartBreak).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartBreak_Row>(dataRow);
								var tooling = (PartBreak)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Holes must be added before the hole options block runs, because that block
					// finds each parent hole among the toolings already on the element.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartHole))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartHole).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartHole_Row>(dataRow);
								var tooling = (PartHole)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Option rows are not added as separate toolings and get no PartBlockTooling
					// overlay; each one is nested inside the hole whose id equals its PBT_ORD. If
					// this block moved above the hole block, no parent would be found and every
					// option would be dropped.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartHoleOptions))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartHoleOptions).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartHoleOptions_Row>(dataRow);
								var tooling = (PartHoleOption)row.ToCam3D();
								// When no tooling with that id exists on the element, the option
								// row is skipped without any error.
								var parentItem = (PartHole)element.GetToolings().GetItemById(row.PBT_ORD.ToInt32(0));
								if (parentItem != null)
								{
									// The option list is created only when an option with OPT_ORD
									// 0 arrives, so a hole whose first option row has any other
									// OPT_ORD never gets a list.
									if (row.OPT_ORD.ToInt32(0) == 0)
									{
										if (parentItem.Options == null)
										{
											parentItem.Options = new PartHoleOptions();
										}
									}

									// An option is appended only when its OPT_ORD equals the
									// current count, so options must arrive as 0, 1, 2 and so on.
									// For example, rows in the order 1, 0, 2 go like this: 1 is
									// skipped because the list is null, 0 creates the list and is
									// added, and 2 is skipped because the count is 1. The result
									// is a single option.
									if (parentItem.Options != null && row.OPT_ORD.ToInt32(0) == parentItem.Options.Count)
									{
										parentItem.Options.Add(tooling);
									}
								}
							}
						}
					}

					// Markings use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartMarking))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartMarking).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartMarking_Row>(dataRow);
								var tooling = (PartMarking)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										// The parsed values are first held in locals and then
										// assigned; the effect is the same as the direct
										// assignments in the other blocks.
										var toolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										var toolingOrigin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
										tooling.ToolingType = toolingType;
										tooling.Origin = toolingOrigin;
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Scribings use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartScribing))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartScribing).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartScribing_Row>(dataRow);
								var tooling = (PartScribing)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Folds use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartFold))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartFold).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartFold_Row>(dataRow);
								var tooling = (PartFold)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Leadcuts use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartLeadcut))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartLeadcut).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartLeadcut_Row>(dataRow);
								var tooling = (PartLeadcut)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Macros use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartMacro))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartMacro).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartMacro_Row>(dataRow);
								var tooling = (PartMacro)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Chamfers use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartChamfer))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartChamfer).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartChamfer_Row>(dataRow);
								var tooling = (PartChamfer)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Millings use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartMilling))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartMilling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartMilling_Row>(dataRow);
								var tooling = (PartMilling)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Tool paths use the same read, convert, overlay and add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartToolPath))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartToolPath).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartToolPath_Row>(dataRow);
								var tooling = (PartToolPath)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Drafts are the last table read; they use the same read, convert, overlay and
					// add steps as contours.
					if (Context.ContainTable(Cam3DUpdateContextSource.PartDraft))
					{
						var result = Context.GetTable(Cam3DUpdateContextSource.PartDraft).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0));
						if (result != null && result.Length > 0)
						{
							found = true;
							foreach(DataRow dataRow in result)
							{
								var row = DataRowExtensions.ToSpRow<PartDraft_Row>(dataRow);
								var tooling = (PartDraft)row.ToCam3D();
								if (Context.ContainTable(Cam3DUpdateContextSource.PartBlockTooling))
								{
									var propResult = Context.GetTable(Cam3DUpdateContextSource.PartBlockTooling).Select("PCE_ID = " + PartBaseRow.PCE_ID.ToInt32(0) + " AND PBT_ORD = " + row.PBT_ORD.ToInt32(0));
									if (propResult != null && propResult.Length == 1)
									{
										var propertiesRow = DataRowExtensions.ToSpRow<PartBlockTooling_Row>(propResult[0]);
										tooling.ToolingType = (ToolingType)Enum.Parse(typeof(ToolingType), propertiesRow.PBT_TYPE.ToString());
										tooling.Origin = (ToolingOrigin)Enum.Parse(typeof(ToolingOrigin), propertiesRow.PBT_ORI.ToString());
									}
								}

								element.AddTooling(tooling);
							}
						}
					}

					// Sorting runs once, after every table has been read and every hole option has
					// been attached to its parent. It is skipped when the element has no toolings
					// or the list is null.
					var toolings = element.GetToolings();
					if(toolings != null && toolings.Count > 0) {
						element.SortToolings();
					}


					// This can be true even when the sorted list is empty, for example when only
					// hole option rows matched and none had a parent hole.
					return found;
				}
			}

			// Reached when the project, the part row or the part list is missing or empty, or when
			// PCE_ID is absent or negative.
			return false;
		}

		#endregion Methods
	}
}
