using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
	{
		/// <summary>
		/// Fill all fields of the specified stock plate and its offcuts
		/// </summary>
		/// <param name="stockPlateEntity">The specified stock plate</param>
		/// <param name="pnMaterial">Material data</param>
		/// <param name="stockPlate">Stockplate</param>
		/// <param name="materialCode">Material code type</param>
		/// <param name="profileCategory">Profile category</param>
		/// <param name="multiplicity">Stockplate multiplicity</param>
		/// <param name="encoder">Encoding of the string</param>
		private static void FillStockPlateValues(IEntity stockPlateEntity, StockPlate pnMaterial, int stockPlate, MaterialCodeType materialCode,
			Profile_Category profileCategory, int multiplicity, Encoder encoder)
		{
			string offcutFileName = string.Empty;
			try
			{
				// Every string written is first passed through ToASCII with the given encoder.
				stockPlateEntity.SetFieldValue(SolrozoCamStockManager.ALMACAM_STOCKPLATE_INDEX_CODE, stockPlate.ToString().ToASCII(encoder));
				stockPlateEntity.SetFieldValue(SolrozoCamStockManager.ALMACAM_STOCKPLATE_PROFILE_CATEGORY_CODE, ((char)profileCategory).ToString().ToASCII(encoder));
				stockPlateEntity.SetFieldValue(SolrozoCamStockManager.ALMACAM_STOCKPLATE_MATERIAL_CODE, ((int)materialCode).ToString().ToASCII(encoder));

				// A multiplicity of zero leaves the field at its existing value.
				if (multiplicity != 0)
				{
					stockPlateEntity.SetFieldValue(SolrozoCamStockManager.ALMACAM_STOCKPLATE_MULTIPLICITY_CODE, multiplicity.ToString().ToASCII(encoder));
				}

				// The stock plate values are filled before the offcut file reference, and the file
				// reference is written last.
				SetStockPlateFields(stockPlateEntity, pnMaterial, encoder);

				//it is an offcut
				if (pnMaterial != null &&
					!string.IsNullOrEmpty(pnMaterial.FileName))
				{
					// A null pnMaterial or empty file name leaves the reference empty, which marks
					// a plain stock plate rather than an offcut.
					offcutFileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(pnMaterial.FileName);
				}

				// The reference is always written, so a previous offcut reference is overwritten
				// with an empty one.
				stockPlateEntity.SetFieldValue(SolrozoCamStockManager.ALMACAM_STOCKPLATE_FILE_REF_CODE, offcutFileName.ToASCII(encoder));
			}
			catch (Exception) {
				//fail silently 
			}
		}

		/// <summary>
		/// Create and fill all related part entities with values of the given nesting data
		/// </summary>
		/// <param name="nestingEngine">Nesting engine used to create the format, the nesting and its parts</param>
		/// <param name="materialData">Material meta data object</param>
		/// <param name="plateNesting">Data object which holds the nesting result data of a specified stock-plate</param>
		/// <param name="referencedEntities">Selected workpieces from pnProdata (as entities)</param>
		/// <param name="color">Color to use when adding the DXF elements to the drawing</param>
		/// <returns>Newly created Nesting</returns>
		private INesting CreatePlateNesting(INestingEngine nestingEngine, MaterialData materialData, PlateNesting plateNesting,
			IEnumerable<IEntity> referencedEntities, System.Drawing.Color color)
		{
			SolrozoCamStockManager stockManager = new SolrozoCamStockManager(solrozoCamContext);
			IEnumerable<long> stockPlateIdList = stockManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
			using (IEnumerator<IEntity> enumerator = stockManager.GetEntityListFromGuid(stockPlateIdList.ToList()).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IEntity entity = enumerator.Current;
					if (entity.GetFieldValueAsString(SolrozoCamStockManager.ALMACAM_STOCKPLATE_FORMATID_CODE).Equals(plateNesting.FormatIdentifier))
					{
						IFormat format = nestingEngine.AddFormat(entity);
						if (format != null)
						{
							INesting nesting = nestingEngine.CreateNesting(format);
							if (nesting != null)
							{
								//fill in frontwaste
								nesting.FrontWaste = plateNesting.FrontWaste;

								//fill in length, width
								nesting.Length = plateNesting.LengthUsed;
								nesting.Width = plateNesting.WidthUsed;
								nesting.UtilLength = plateNesting.UtilLength;
								nesting.UtilWidth = plateNesting.UtilWidth;


								//multiplicity = 1
								nesting.Multiplicity = 1;

								//fill in nesting name
								nesting.Name = plateNesting.Name;

								//leftsidefrontline
								nesting.LeftSideFrontLine = plateNesting.LeftSideFrontLine;

								//totalWaste
								nesting.TotalWaste = plateNesting.TotalWaste;

								//Activate cutting with kerfs
								nesting.NestingType = NestingCreationType.WithKerfs;

								//add nesting item(s)
								if (plateNesting.Positions != null &&
									plateNesting.Positions.Count > 0)
								{
									IPart partTemp = null;
									string assosId = "";
									// Positions are sorted by part-set key, or part key when there
									// is none, so all positions of one part come together and each
									// part is added to the engine only once.
									foreach (PnPosition position in plateNesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
									{
										//creation of IPartSet
										if (assosId != (position.PartSetKey ?? position.PartKey))
										{
											partTemp = null;
											assosId = position.PartSetKey ?? position.PartKey;
											//create part object
											string partGuid = materialData.NestParts.FirstOrDefault(nestPart => nestPart.PartKey == (position.PartSetKey ?? position.PartKey))?.Guid;
											if (!string.IsNullOrEmpty(partGuid))
											{
												// The guid string is parsed as a long, so a
												// non-numeric value throws here and is
												// not caught in this method.
												IEntity partEntity = referencedEntities.FirstOrDefault(e => (long)e.Id == long.Parse(partGuid));
												if (partEntity != null)
												{
													partTemp = nestingEngine.AddPart(partEntity, false);
												}
												else
												{
													ValvoNia.Base.Log.WriteLog(LogEventType.Exception, "Unable to find nest-part with id " + position.PartKey);
												}
											}
										}

										if (partTemp != null)
										{
											double addAngle = 0;
											bool mirrorX = false;

											// Both flags together give 180 degrees with no mirror;
											// SymX alone mirrors only; SymY alone gives 180
											// degrees plus a mirror. For example, Angle 90 with
											// SymY is placed at 270 and mirrored.
											if (position.SymX && position.SymY)
											{
												addAngle = 180d;
											}
											else if (position.SymX)
											{
												mirrorX = true;
											}
											else if (position.SymY)
											{
												addAngle = 180d;
												mirrorX = true;
											}

											partTemp.PartSet.Color = color;

											// The final angle is not normalised, so Angle 270 with
											// an added 180 is passed as 450.
											nesting.AddNestingItemPosition(partTemp.PartSet, position.PosX, position.PosY, position.Angle + addAngle, mirrorX
											, position.FlamesNb, position.FlamesGap);
										}
									}
								}


								//all advanced front lines/points
								if (plateNesting.AdvFrontLines?.Count > 0)
								{
									// Front offcuts are kept only when at least one advanced front
									// line exists.
									nesting.KeepFrontOffcut = true;

									IFrontLine frontLine = null;
									ICompleteFrontLine completeFrontLine = null;
									foreach (AdvFrontLine line in plateNesting.AdvFrontLines)
									{
										//create current line
										completeFrontLine = nesting.CreateCompleteFrontLine(true);
										// A front line and a complete front line are created for
										// every line. Points go to both only when the complete
										// line exists, and frontLine is not null-checked.
										frontLine = nesting.CreateFrontLine(true);

										if (completeFrontLine != null)
										{
											foreach (AdvFrontLinePoint point in line.Points)
											{
												frontLine.AddPoint(point.X, point.Y, false);
												completeFrontLine.AddPoint(point.X, point.Y);
											}
										}
									}
								}

								if (plateNesting.Zones?.Count > 0)
								{
									foreach (PnZone zone in plateNesting.Zones)
									{
										// Each zone spans the full stock plate width, and its
										// length is passed twice, in the same way as the width.
										IZone iZone = nesting.AddZone(false, zone.Position, zone.Length, plateNesting.StockPlate.Width, zone.Length, plateNesting.StockPlate.Width);
										if (zone.Clamps != null)
										{
											// Clamps are added only when both the clamp list and
											// the created zone exist; a zone with no clamps is
											// still added.
											if (iZone != null)
											{
												foreach (PnClamp clamp in zone.Clamps)
												{
													iZone.AddClamp(clamp.Position, clamp.IsActive);
												}
											}
										}
									}
								}

								// Only the first stock plate whose format id matches produces a
								// nesting; a failed format or nesting creation for it moves on to
								// the next match.
								return nesting;
							}
						}
					}
				}
			}

			// Null is returned when no stock plate matches the format identifier or creation fails
			// for every match.
			return null;
		}

		/// <summary>
		/// Get custom fields of each custom field base. Then assigns values from first given ref. object to second given ref. object.
		/// </summary>
		/// <param name="objEntity">Entity the support attribute values</param>
		/// <param name="alavmdEntity">Entity the get attribute values</param>
		private static void AssingCustomFieldValues(IEntity objEntity, IEntity alavmdEntity)
		{
			foreach (var field in SolrozoCamStockManager.GetCustomFields())
			{
				// Each custom field value is copied from objEntity to alavmdEntity under the same
				// key.
				alavmdEntity.SetFieldValue(field.CustomFieldKey, objEntity.GetFieldValue(field.CustomFieldKey));
			}
		}
	}
}
