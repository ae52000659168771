/*
 * Builds one MefEntity from PNI nesting data and passes it to a FabjobCreator, which creates the
 * fabrication job. OnRun fills the entity in a fixed order. First it optionally deletes an
 * existing MEF with the same name and copies the header fields. Next it loads part info to remap
 * profile names and turns stock inventory into stock bars. Then it converts each nesting into a
 * stock bar carrying its parts, workstation and plate or linear cutting results. The importer
 * forwards the creator's progress and detail logs, passes cancellation on to it, and owns it until
 * Dispose.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Nesting;
using NormeLin.Base.Profile;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Part;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Pni
{
	/// <summary>
	/// Runs as a cancellable application process; the FabjobCreator is created in the constructor
	/// and released in Dispose.
	/// </summary>
	public class PniNestingsImporter : ApplicationProcess<PniNestingsImporterArgs, PniNestingsImporterResult>, IDisposable
	{
		/// <summary>
		/// Backing field for FabjobCreator; it is null only after Dispose.
		/// </summary>
		private FabjobCreator fabjobCreatorValue;

		/// <summary>
		/// Backing field for MefEntity; a new entity replaces it at the start of every OnRun.
		/// </summary>
		private MefEntity mefEntityValue;

		public override string Name
		{
			get
			{
				return "PniNestingsImporter";
			}
		}

		public override string Text
		{
			get
			{
				return "Pni Nestings Import";
			}
		}

		public FabjobCreator FabjobCreator
		{
			get
			{
				return this.fabjobCreatorValue;
			}
			private set
			{
				this.fabjobCreatorValue = value;
			}
		}

		public MefEntity MefEntity
		{
			get
			{
				return this.mefEntityValue;
			}
			private set
			{
				this.mefEntityValue = value;
			}
		}

		public PniNestingsImporter()
		{
			base.CanCancel = true;
			base.TradStatus = false;
			this.FabjobCreator = new FabjobCreator();
		}

		/// <summary>
		/// Checked between the major stages of OnRun and before each nesting; on cancellation it
		/// logs a warning, raises the cancelled notification and returns false so the caller stops
		/// at once.
		/// </summary>
		private bool GoOn()
		{
			if (!base.Cancel)
			{
				return true;
			}
			base.OnLog(LogEventType.Warning, string.Concat(this.Text, " has been cancelled."), "");
			base.OnCancelled("");
			return false;
		}

		private void Initialize()
		{
			this.NbProcessed = 0;
		}

		/// <summary>
		/// Throws when Args or Args.ProjectEntities is null; any exception raised after that is
		/// logged and reported through OnAborted instead of propagating.
		/// </summary>
		protected override void OnRun(RunParam<PniNestingsImporterArgs, PniNestingsImporterResult> param)
		{
			if (param.Args == null)
			{
				throw new ArgumentNullException("Args");
			}
			if (param.Args.ProjectEntities == null)
			{
				throw new ArgumentNullException("args.ProjectEntities");
			}
			base.OnLog(LogEventType.Information, string.Concat(this.Text, " has started."), "");
			base.OnStarted(Traduction.TradWord("PniNestingsImporter has started."));
			DataTable lProjectPart = null;
			try
			{
				base.OnInitializing(Traduction.TradWord("Preparing PniNestingsImporter"));
				this.Initialize();
				this.MefEntity = new MefEntity();
				this.MefEntity.PrepareSheets = false;
				this.MefEntity.CheckProductionMode = param.Args.CheckProductionMode;
				this.MefEntity.NestingId = param.Args.NestingId;
				this.MefEntity.MefId = param.Args.MefId;
				// The MEF is only named, and an existing one with that name only deleted, when a
				// nestings name is given; errors from the delete are logged as details and do not
				// stop the import.
				if (!string.IsNullOrWhiteSpace(param.Args.Nestings.NestingsName))
				{
					this.MefEntity.Name = param.Args.Nestings.NestingsName;
					if (param.Args.DeleteExistingFabjob)
					{
						DeleteMefProcessResult deleteResult = (new DeleteMefProcess()).Run(new DeleteMefProcessArgs()
						{
							CpyId = CurrentCompany.ID,
							MefName = this.MefEntity.Name
						});
						if (deleteResult.Exceptions != null && deleteResult.Exceptions.Count > 0)
						{
							base.OnLog(LogEventType.Detail, string.Empty, "");
							foreach (Exception exception in deleteResult.Exceptions)
							{
								base.OnLog(LogEventType.Detail, string.Format("##-->{0}", exception.Message), "");
							}
						}
					}
				}
				if (!string.IsNullOrWhiteSpace(param.Args.Nestings.Comment))
				{
					this.MefEntity.Description = param.Args.Nestings.Comment;
				}
				DateTime? productionDate = param.Args.Nestings.ProductionDate;
				if (productionDate.HasValue)
				{
					this.MefEntity.ProductionDate = param.Args.Nestings.ProductionDate;
				}
				// Every project entity is added up front, because the nestings later look up
				// priority, edge gaps and plate status by matching against this list.
				this.MefEntity.Entities.AddRange(param.Args.ProjectEntities);
				if (!this.GoOn())
				{
					return;
				}
				Profile_Table profileTable = Profile_Factory.GetAllIdAndName(null);
				// Groups part names by project name so that part info for every requested part is
				// fetched in a single call; a repeated part under the same project collapses in
				// the HashSet.
				Dictionary<string, HashSet<string>> partsByProject = new Dictionary<string, HashSet<string>>();
				HashSet<string> partNames = null;
				Dictionary<string, string> profileNameMap = new Dictionary<string, string>();
				if (param.Args.ProjectEntities != null && param.Args.ProjectEntities.Count > 0)
				{
					foreach (ProjectEntity projectEntity in param.Args.ProjectEntities)
					{
						if (!partsByProject.ContainsKey(projectEntity.ProjectName))
						{
							partNames = new HashSet<string>();
							partsByProject.Add(projectEntity.ProjectName, partNames);
						}
						partsByProject[projectEntity.ProjectName].Add(projectEntity.PartName);
					}
					lProjectPart = Part_Factory.GetPartInfoForFabtrolImport(partsByProject);
					if (lProjectPart != null)
					{
						foreach (ProjectEntity entity in param.Args.ProjectEntities)
						{
							// Rows.Find takes the key values in order, so this depends on the
							// returned table having a primary key of project name then part name.
							DataRow partRow = lProjectPart.Rows.Find(new object[] { entity.ProjectName, entity.PartName });
							if (partRow != null)
							{
								// Maps the profile name sent with the entity to the profile name
								// stored on the part, so inventory stock can be matched to the
								// profiles the parts really use; a later entity with the same
								// profile name overwrites the mapping.
								profileNameMap[entity.ProfileName] = partRow["PRF_NAM"].ToString().Trim();
							}
						}
					}
				}
				List<InventoryItem> inventoryItems = param.Args.InventoryItems;
				if ((inventoryItems != null ? inventoryItems.Count > 0 : false))
				{
					foreach (InventoryItem inventoryItem in param.Args.InventoryItems)
					{
						// Inventory profiles are renamed through the map before conversion, so the
						// stock bar carries the stored profile name.
						if (profileNameMap.ContainsKey(inventoryItem.Profile))
						{
							inventoryItem.Profile = profileNameMap[inventoryItem.Profile];
						}
						BarEntity barEntity = inventoryItem.ToBarEntity();
						this.MefEntity.StockBars.Add(barEntity);
						if (inventoryItem.DSTVProgarlaVel == DstvProgarlaVel.Pla)
						{
							// A plate without a positive thickness cannot get a thickness-based
							// profile name; this is reported through a progress message with
							// percent -1 and the item is still added as stock.
							if (inventoryItem.Thickness == null || inventoryItem.Thickness.Value == 0)
							{
								base.OnProgressChanged(-1, string.Concat(Traduction.TradWord("Missing plate thickness for stock : "), ((StockBarEntity)barEntity).ProfileName), null);
							}
							else
							{
								// Looks up the default automatic metric plate profile by id and
								// builds a name from it, with "PLATE_" removed and the thickness
								// appended; for example "PLATE_PL" with thickness 12 gives "PL12".
								Profile_Row profileRow = profileTable.Where<Profile_Row>((Profile_Row p) => p.PRF_ID.ToInt32(0) == Param.DefaultPrfAutoPlateMetricId).FirstOrDefault<Profile_Row>();
								if (profileRow != null)
								{
									((StockBarEntity)barEntity).ProfileNames.Add(string.Concat(profileRow.PRF_NAM.ToString().Replace("PLATE_", ""), inventoryItem.Thickness.Value.ToString()));
								}
							}
						}
						// Only items that have contours become laser plate stock with their
						// contour list; all other items stay as converted.
						if (inventoryItem.Contours == null || inventoryItem.Contours.Count <= 0 || barEntity == null)
						{
							continue;
						}
						barEntity.StockType = ValvoNia.Base.Enums.StockType.PlateLaser;
						barEntity.Contours = (inventoryItem.Contours.ToPartContourList() != null ? inventoryItem.Contours.ToPartContourList().ToList<IPlateContour>() : null);
					}
				}
				if (!this.GoOn())
				{
					return;
				}
				if (param.Args.Nestings.NestingsList.Count > 0)
				{
					// Each gap row is converted from its own unit of measure to metric before it
					// is stored on the MEF.
					if (param.Args.Nestings.NestingsGaps.Count > 0)
					{
						foreach (NestingsGap nestingsGap in param.Args.Nestings.NestingsGaps)
						{
							NestingGap nestingGap = new NestingGap()
							{
								CommonCutGap = (new Measurement(nestingsGap.UOM, nestingsGap.CommonCutGap, true)).ToMetric(),
								PartGap = (new Measurement(nestingsGap.UOM, nestingsGap.PartGap, true)).ToMetric(),
								Thickness = (new Measurement(nestingsGap.UOM, nestingsGap.Thickness, true)).ToMetric()
							};
							this.MefEntity.NestingGaps.Add(nestingGap);
						}
					}
					// The workstation/group routing table is loaded lazily the first time a
					// nesting needs it, and then reused for every remaining nesting.
					DataTable wsCutForGrp = null;
					foreach (Jalvavel.Pni.Nesting nest in param.Args.Nestings.NestingsList)
					{
						if (!this.GoOn())
						{
							return;
						}
						// Nestings with no nested parts are skipped, and produce no stock bar.
						if (nest.NestedParts.Count <= 0)
						{
							continue;
						}
						BarEntity stockBar = null;
						if (nest.InventoryUsed != null)
						{
							// A reference inventory is replaced by the full item with the same Id
							// from Args.InventoryItems, but it keeps the quantity the nesting
							// asked for; if no item matches, the nesting is logged as an error and
							// skipped.
							if (nest.InventoryUsed.IsReference())
							{
								int quantity = nest.InventoryUsed.Quantity;
								InventoryItem referencedItem = param.Args.InventoryItems.Find((InventoryItem match) => match.Id == nest.InventoryUsed.Id);
								if (referencedItem == null)
								{
									base.OnLog(LogEventType.Error, string.Concat("Inventory not found for : ", nest.InventoryUsed.Id), "");
									continue;
								}
								nest.InventoryUsed = referencedItem;
								nest.InventoryUsed.Quantity = quantity;
							}
							// Laser plate stock that has contours but no name gets a new GUID as
							// its name, so the converted stock bar has a non-empty, unique name.
							if (nest.InventoryUsed.StockType.GetValueOrDefault() == Jalvavel.Pni.StockType.PlateLaser && string.IsNullOrEmpty(nest.InventoryUsed.Name) && nest.InventoryUsed.Contours != null && nest.InventoryUsed.Contours.Count > 0)
							{
								nest.InventoryUsed.Name = Guid.NewGuid().ToString();
							}
							stockBar = nest.InventoryUsed.ToBarEntity();
							// A nesting whose stock cannot be converted, or whose stock quantity
							// is zero or less, is logged and produces no bar.
							if (stockBar == null)
							{
								base.OnLog(LogEventType.Error, string.Concat("Inventory not found for : ", nest.InventoryUsed.Profile), "");
							}
							else if (((StockBarEntity)stockBar).Quantity <= 0)
							{
								base.OnLog(new Exception(string.Format("{0} : {1} - {2}", Traduction.TradWord("Invalid"), stockBar.BarNumber.ToString(), Traduction.TradWord("Quantity"))), "");
							}
							else
							{
								stockBar.Workstation = nest.CuttingWorkstation;
								((StockBarEntity)stockBar).CutToLength = nest.CutToLength;
								int? cuttingSheet = nest.CuttingSheet;
								// A positive cutting sheet becomes the bar's nesting number. In
								// both branches a positive NestingID replaces the bar number, so
								// the bar can later be sorted by sheet and then by bar number.
								if ((cuttingSheet.HasValue ? cuttingSheet.GetValueOrDefault() > 0 : false))
								{
									cuttingSheet = nest.CuttingSheet;
									((StockBarEntity)stockBar).NestingNumber = cuttingSheet.Value;
									if (nest.NestingID > 0)
									{
										stockBar.BarNumber = nest.NestingID;
									}
								}
								else if (nest.NestingID > 0)
								{
									stockBar.BarNumber = nest.NestingID;
								}
								// Created inventories become scraps on the bar only for plate
								// nestings; items that do not convert to a scrap are skipped.
								if (nest.InventoriesCreated != null && nest.InventoriesCreated.Count > 0 && nest.IsPlate())
								{
									foreach (InventoryItem createdItem in nest.InventoriesCreated)
									{
										BarScrap barScrap = createdItem.ToBarScrap();
										if (barScrap == null)
										{
											continue;
										}
										stockBar.BarsScap.Add(barScrap);
									}
								}
								if (nest.BundleInfo != null)
								{
									// Bundle dimensions are converted to metric, and they are
									// copied only when the nesting says a bundle exists.
									if (nest.BundleInfo.HasBundle)
									{
										stockBar.BarBundle.Height = nest.BundleInfo.Height.ToMetric();
										stockBar.BarBundle.Treatment = nest.BundleInfo.Treatment;
										stockBar.BarBundle.Width = nest.BundleInfo.Width.ToMetric();
										stockBar.BarBundle.QtyHeight = nest.BundleInfo.QtyHeight;
										stockBar.BarBundle.Painting = nest.BundleInfo.Painting;
										stockBar.BarBundle.QtyWidth = nest.BundleInfo.QtyWidth;
									}
								}
								List<NestedPart> nestedParts = new List<NestedPart>();
								// The first nested part decides whether the nesting is treated as
								// a plate, based on the matching project entity and not on the
								// nesting itself.
								ProjectEntity firstEntity = this.MefEntity.Entities.Find((ProjectEntity match) => match.IsSameProjectEntity(nest.NestedParts[0].ToProjectEntity()));
								if (firstEntity != null && firstEntity.IsPlate())
								{
									// Saved copies of the identifying fields, which are cleared
									// and then restored around each comparison.
									NestedPart current = null;
									string phaseName = null;
									string jobName = null;
									string rotation = null;
									Flange flange = Flange.None;
									NestedPart other = null;
									string otherPhaseName = null;
									string otherJobName = null;
									string otherRotation = null;
									Flange otherFlange = Flange.None;
									// Merges plate parts that are identical apart from phase, job,
									// rotation and flange. Those four fields are cleared on both
									// parts before IsStrictlyEquals and restored afterwards. A
									// merged part's quantity is added to the first match and then
									// negated, which marks it as consumed. For example, with A(2)
									// and B(3) equal, A becomes 5 and B becomes -3, so B is
									// skipped later and only A goes into nestedParts.
									for (int i = 0; i < nest.NestedParts.Count; i++)
									{
										current = nest.NestedParts[i];
										if (current.Quantity > 0)
										{
											phaseName = current.PhaseName;
											jobName = current.JobName;
											rotation = current.Rotation;
											flange = current.Flange;
											current.PhaseName = null;
											current.JobName = null;
											current.Rotation = null;
											current.Flange = Flange.None;
											for (int j = 0; j < nest.NestedParts.Count; j++)
											{
												other = nest.NestedParts[j];
												if (j != i && other.Quantity > 0)
												{
													otherPhaseName = other.PhaseName;
													otherJobName = other.JobName;
													otherRotation = other.Rotation;
													otherFlange = other.Flange;
													other.PhaseName = null;
													other.JobName = null;
													other.Rotation = null;
													other.Flange = Flange.None;
													if (current.IsStrictlyEquals(other))
													{
														current.Quantity = current.Quantity + other.Quantity;
														other.Quantity = other.Quantity * -1;
													}
													other.PhaseName = otherPhaseName;
													other.JobName = otherJobName;
													other.Rotation = otherRotation;
													other.Flange = otherFlange;
												}
											}
											current.PhaseName = phaseName;
											current.JobName = jobName;
											current.Rotation = rotation;
											current.Flange = flange;
											nestedParts.Add(current);
										}
									}
									// Turns every quantity of zero or less back to positive, so
									// the merged parts keep their original quantities in
									// nest.NestedParts; the plate result below still iterates over
									// all of them.
									foreach (NestedPart negativePart in nest.NestedParts
										.Where<NestedPart>((NestedPart part) => {
										if (part.Quantity <= 0)
										{
											return true;
										}
										return false;
									}))
									{
										negativePart.Quantity = negativePart.Quantity * -1;
									}
								}
								else
								{
									foreach (NestedPart part in nest.NestedParts)
									{
										nestedParts.Add(part);
									}
								}
								List<ProjectEntity> projectEntities = new List<ProjectEntity>();
								foreach (NestedPart nestedPartItem in nestedParts)
								{
									ProjectEntity partEntity = nestedPartItem.ToProjectEntity();
									if (partEntity == null)
									{
										continue;
									}
									projectEntities.Add(partEntity);
									// The total quantity is the quantity per bar times the number
									// of bars used; for example 3 per bar on 4 bars gives 12,
									// while NestedQuantity keeps the 3.
									partEntity.Quantity = nestedPartItem.Quantity * nest.InventoryUsed.Quantity;
									partEntity.NestedQuantity = nestedPartItem.Quantity;
									if (!nest.IsPlate())
									{
										// Rotation is only set on the entity for linear nestings;
										// plate rotations are carried per item in the plate result
										// instead.
										partEntity.Rotation = nestedPartItem.Rotation.ToPartRetState();
									}
									// Priority and edge gaps come from the matching source project
									// entity; the edge gaps are copied into a new EdgeGaps object
									// instead of being shared.
									ProjectEntity sourceEntity = this.MefEntity.Entities.Find((ProjectEntity match) => match.IsSameProjectEntity(partEntity));
									if (sourceEntity != null)
									{
										partEntity.Priority = sourceEntity.Priority;
										if (!sourceEntity.EdgeGaps.IsEmpty())
										{
											partEntity.EdgeGaps = new Jalvavel.Processes.Base.Nesting.EdgeGaps(sourceEntity.EdgeGaps);
										}
									}
									stockBar.Entities.Add(partEntity);
								}
								// A workstation is derived only when the nesting gave none and the
								// bar has parts.
								if (string.IsNullOrWhiteSpace(stockBar.WorkstationId) && string.IsNullOrWhiteSpace(stockBar.Workstation) && projectEntities.Count > 0)
								{
									List<int> workstationIds = new List<int>();
									List<int> groupIds = new List<int>();
									if (wsCutForGrp == null)
									{
										wsCutForGrp = Grp_Ws_Way_Factory.GetWsCutForGrp(CurrentCompany.ID, NestingType.None);
									}
									bool firstGroup = true;
									try
									{
										foreach (ProjectEntity groupedEntity in projectEntities)
										{
											object grpId = null;
											string profileName = string.Empty;
											if (lProjectPart != null)
											{
												// Single quotes are doubled so that names can be
												// embedded in a DataTable.Select filter; for example
												// O'Neil becomes O''Neil.
												DataRow[] rows = lProjectPart.Select(string.Concat(new string[] { "PCE_NAM='", groupedEntity.ProjectName.Replace("'", "''"), "' AND ITM_NAM='", groupedEntity.PartName.Replace("'", "''"), "'" }));
												if (rows.Length != 0)
												{
													grpId = rows[0]["GRP_ID"];
													profileName = rows[0]["PRF_NAM"].ToString();
												}
											}
											else
											{
												// Without the preloaded part table, each part is
												// looked up individually by project and part name.
												Part_Row partRowByName = Part_Factory.GetByPceNamAndComId(groupedEntity.ProjectName, groupedEntity.PartName, null).FirstOrDefault<Part_Row>();
												if (partRowByName != null)
												{
													grpId = ((Part_Base_Row)partRowByName).GRP_ID;
													profileName = partRowByName.PRF_NAM.ToString();
												}
											}
											// If any part has no group, the workstation list is
											// emptied and the search ends, so the bar gets no
											// derived workstation.
											if (grpId == null || grpId == DBNull.Value)
											{
												workstationIds.Clear();
												break;
											}
											else
											{
												// Each distinct group is processed once. Its profile
												// name is added to the bar's profile names when it
												// differs from the bar's own profile name, ignoring
												// case, or when the bar has none.
												if (groupIds.IndexOf(grpId.ToInt32(0)) < 0)
												{
													groupIds.Add(grpId.ToInt32(0));
													if (string.IsNullOrWhiteSpace(((StockBarEntity)stockBar).ProfileName) || string.Compare(((StockBarEntity)stockBar).ProfileName, profileName, true) != 0)
													{
														((StockBarEntity)stockBar).ProfileNames.Add(profileName.ToString());
													}
													string groupFilter = string.Concat("GRP_ID=", grpId.ToString());
													// The first group supplies the candidate
													// workstations in GRP_WAY order, and the loop then
													// moves to the next part. Each later group removes
													// candidates that it has no row for. For example, a
													// first group with [5, 7, 9] and a second group with
													// 7 and 9 leaves [7, 9].
													if (firstGroup)
													{
														foreach (DataRow dataRow in 
															from r in wsCutForGrp.Select(groupFilter)
															orderby r["GRP_WAY"].ToInt32(0)
															select r)
														{
															workstationIds.Add(dataRow["WS_ID"].ToInt32(0));
														}
														firstGroup = false;
														if (!firstGroup)
														{
															continue;
														}
													}
													// Iterates backwards so that RemoveAt does not shift
													// the indices that are still to be checked.
													for (int k = workstationIds.Count - 1; k >= 0; k--)
													{
														if (wsCutForGrp.Select(string.Concat(groupFilter, string.Concat(" AND WS_ID=", workstationIds[k].ToString()))).Length == 0)
														{
															workstationIds.RemoveAt(k);
														}
													}
												}
											}
										}
										// The first remaining candidate, in the first group's
										// route order, becomes the workstation id. Any exception
										// during the derivation leaves the bar without one and
										// does not stop the import.
										if (workstationIds.Count > 0)
										{
											stockBar.WorkstationId = workstationIds[0].ToString();
										}
									}
									catch
									{
									}
								}
								if (nest.IsPlate())
								{
									// partOrder counts every nested part. noPositionOrder only
									// advances when the part name changes between consecutive
									// parts that have no positions. itemIndex numbers every plate
									// item, flame copies included.
									int partOrder = 0;
									int itemIndex = 0;
									int noPositionOrder = 0;
									string lastPart = string.Empty;
									PlateResult plateResult = new PlateResult()
									{
										RightToLeft = nest.RightToLeft,
										BarFrontRemnantPercent = nest.BarFrontRemnantPercent.GetValueOrDefault(),
										BarTotalRemnantPercent = nest.BarTotalRemnantPercent.GetValueOrDefault()
									};
									foreach (NestedPart plateNestedPart in nest.NestedParts)
									{
										partOrder++;
										// A part without positions still gets one item at the
										// origin, so it appears in the result.
										if (plateNestedPart.Positions.Count == 0)
										{
											if (lastPart != ((ProjectPart)plateNestedPart).Part)
											{
												noPositionOrder++;
												lastPart = ((ProjectPart)plateNestedPart).Part;
											}
											PartPlateItem partPlateItem = new PartPlateItem()
											{
												Order = noPositionOrder,
												Index = itemIndex++,
												Rotation = plateNestedPart.Rotation.ToPartRetState(),
												Position = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0, 0)
											};
											plateResult.Items.Add(partPlateItem);
										}
										else
										{
											foreach (NestedPosition position in plateNestedPart.Positions)
											{
												PartPlateItem positionItem = new PartPlateItem()
												{
													Index = itemIndex++,
													Rotation = position.Rotation.ToPartRetState(),
													Position = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(position.PosX, position.PosY),
													Angle = position.Angle,
													Order = partOrder
												};
												plateResult.Items.Add(positionItem);
												if (position.FlameCount <= 1)
												{
													continue;
												}
												// A position with a FlameCount above one gets
												// FlameCount minus one copies. Each copy is shifted
												// in Y by FlameGap times its step and points back to
												// the original through ParentIndex. For example, Y
												// 100 with gap 10 and FlameCount 3 gives copies at
												// 110 and 120.
												for (int flameIndex = 0; flameIndex < position.FlameCount - 1; flameIndex++)
												{
													PartPlateItem flameItem = (PartPlateItem)positionItem.Clone();
													flameItem.ParentIndex = positionItem.Index;
													flameItem.Index = itemIndex++;
													flameItem.Position.Y += position.FlameGap * (flameIndex + 1);
													flameItem.Order = positionItem.Order;
													plateResult.Items.Add(flameItem);
												}
											}
										}
									}
									plateResult.CutLines = nest.NestingCutLines.ToCutLines();
									if (nest.InventoryUsed.Contours != null && nest.InventoryUsed.Contours.Count > 0)
									{
										plateResult.Contours = nest.InventoryUsed.Contours.ToPartContourList();
									}
									// Zones are built against the stock width in metric, or
									// against 0 when the stock has no width.
									List<Zone> zones = nest.Zones;
									Measurement width = nest.InventoryUsed.Width;
									double defaultWidth = 0;
									double? widthMetric = (width == null ? null : new double?(width.ToMetric()));
									plateResult.Zones = zones.ToZones((widthMetric.HasValue ? widthMetric.GetValueOrDefault() : defaultWidth));
									stockBar.Result = plateResult;
								}
								else
								{
									stockBar.Remnant = nest.Remnant;
									stockBar.FirstCut = nest.FirstCut;
									stockBar.SawThickness = nest.SawThickness;
									stockBar.NotParallelGap = nest.NotParallelGap;
									RemnantPosition? remnantPosition = nest.RemnantPosition;
									stockBar.RemnantPosition = (!remnantPosition.HasValue ? null : new LinearNestingTec?((LinearNestingTec)remnantPosition.GetValueOrDefault()));
									stockBar.EndScrap = nest.EndScrap;
									stockBar.OptimizeFlangeCut = nest.OptimizeFlangeCut;
									stockBar.AddSawThickness = nest.AddSawThickness;
									double? sawThickness = stockBar.SawThickness;
									// Forced parameters are switched on as soon as any one of saw
									// thickness, end scrap, first cut, not-parallel gap or
									// add-saw-thickness is set.
									if ((sawThickness.HasValue ? true : stockBar.EndScrap.HasValue) || stockBar.FirstCut.HasValue || stockBar.NotParallelGap.HasValue || stockBar.AddSawThickness.HasValue)
									{
										stockBar.ForcedParameters = ForcedParam.Yes;
									}
								}
								// The nesting comment is used as the remark when it is present;
								// otherwise the nesting name is used.
								if (!string.IsNullOrEmpty(nest.NestingComment))
								{
									stockBar.Remark = nest.NestingComment;
								}
								else
								{
									stockBar.Remark = nest.NestingName;
								}
								this.MefEntity.Bars.Add(stockBar);
							}
						}
					}
				}
				List<BarEntity> bars = this.MefEntity.Bars;
				// Bars are reordered by nesting number and then bar number only when there is more
				// than one bar and at least one of them has a cutting sheet; otherwise they keep
				// the input order.
				if ((bars == null ? false : bars.Count > 1) && this.MefEntity.Bars.Any<BarEntity>((BarEntity barEnt) => barEnt.IsCuttingSheetProvided()))
				{
					this.MefEntity.Bars = (
						from barEnt in this.MefEntity.Bars
						orderby ((StockBarEntity)barEnt).NestingNumber, barEnt.BarNumber
						select barEnt).ToList<BarEntity>();
				}
				// The single MefEntity is passed with bar and entity creation enabled. Plate and
				// section nesting are allowed only when their modules are present.
				FabjobCreatorArgs fabjobCreatorArgs = new FabjobCreatorArgs()
				{
					AutoSetNestingNumber = true,
					CreateBars = true,
					CreateMefEntities = true,
					CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
					CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
					MefList = new List<MefEntity>()
					{
						this.MefEntity
					},
					UserId = param.Args.UserId,
					ResolveBarProfile = true,
					IncreaseProjectQty = param.Args.IncreaseProjectQty,
					OptimizeShape = param.Args.OptimizeShape,
					IsPniDDXImport = param.Args.IsDDXImport
				};
				// Importing into an existing MEF happens only when the existing fabjob was not
				// deleted and the entity carries a NestingId above zero.
				if (!param.Args.DeleteExistingFabjob && fabjobCreatorArgs.MefList != null && fabjobCreatorArgs.MefList.Count > 0)
				{
					if (fabjobCreatorArgs.MefList.Find((MefEntity o) => o.NestingId > 0) != null)
					{
						fabjobCreatorArgs.ImportInExistingMef = true;
					}
					else
					{
						fabjobCreatorArgs.ImportInExistingMef = false;
					}
				}
				else
				{
					fabjobCreatorArgs.ImportInExistingMef = false;
				}
				// Handlers are attached before Run so that the creator's progress, cancellation
				// and detail logs reach this process.
				this.FabjobCreator.ProgressChanged += new ProgressChangedEventHandler(this.Fabjob_ProgressChanged);
				this.FabjobCreator.Log += new LogEventHandler(this.Fabjob_Log);
				// With NoRun the MEF is prepared but not created, and param.Result is not set.
				if (!param.Args.NoRun)
				{
					FabjobCreatorResult fabjobCreatorResult = this.FabjobCreator.Run(fabjobCreatorArgs);
					// The result takes its exceptions and import infos from the creator; each
					// exception message is also logged as a detail.
					param.Result = new PniNestingsImporterResult(fabjobCreatorResult.Exceptions, fabjobCreatorResult.ImportInfos);
					if (fabjobCreatorResult.Exceptions != null && fabjobCreatorResult.Exceptions.Count > 0)
					{
						base.OnLog(LogEventType.Detail, string.Empty, "");
						foreach (Exception fabjobException in fabjobCreatorResult.Exceptions)
						{
							base.OnLog(LogEventType.Detail, string.Format("##-->{0}", fabjobException.Message), "");
						}
					}
				}
				base.OnLog(LogEventType.Information, string.Concat(this.Text, " has ended."), "");
				base.OnCompleted(Traduction.TradWord("Completed"));
			}
			catch (Exception exception)
			{
				base.OnLog(exception, string.Concat("Fail... -> ", this.Text, " has failed."));
				base.OnAborted(exception);
			}
		}

		/// <summary>
		/// Disposes the owned creator and clears the reference before disposing the base process.
		/// </summary>
		public override void Dispose()
		{
			if (this.FabjobCreator != null)
			{
				this.FabjobCreator.Dispose();
				this.FabjobCreator = null;
			}
			base.Dispose();
		}

		private void Fabjob_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			base.OnProgressChanged(e.Percent, e.StatusText, null);
			// Cancellation of this process is passed on to the running creator at each progress
			// report.
			if (base.Cancel)
			{
				this.FabjobCreator.CancelProcess();
			}
			base.OnLog(LogEventType.Detail, string.Format("-Progress changed: {0}", e.StatusText), "");
		}

		private void Fabjob_Log(object sender, LogEventArgs e)
		{
			// Only detail-level messages from the creator are forwarded; log entries of any other
			// type are dropped.
			if (((MessageEventArgs)e).Type == LogEventType.Detail)
			{
				base.OnLog(LogEventType.Detail, ((MessageEventArgs)e).Message, "");
			}
		}
	}
}
