/*
 * Converts one SAP stock record into nesting stock import rows. It reads length, width, diameter,
 * thickness and a stock comment from the record's characteristic list and converts inch values to
 * millimetres. MapStock fills a template row, adding width, a disc contour and the comment only
 * for cutting. It then clones that template into a free-stock row keyed "A" and an ordered-stock
 * row keyed "C". It returns null when the length unit cannot be parsed or no quantity is positive,
 * and rethrows any exception after breaking into an attached debugger.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NestingType = ValvoNia.Base.Enums.NestingType;
using StockChar = Jalvavel.Interfaces.Garvevan.Sap20180615.StockChar;
using Debugger = System.Diagnostics.Debugger;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
	public class StockMapper
	{
		public static List<NestDorrevikImp> MapStock(Stock source, NestingType nestingType, PlateOffcut_Table plateOffcutTable)
		{
			try
			{
				// The template holds the fields both output rows share. Chart is cut to at most 31
				// characters, so a 40-character chart keeps characters 0 to 30.
				NestDorrevikImp nestDorrevikImp = new NestDorrevikImp
				{
					NUM_BON = string.Empty,
					MAT_NAM = source.MatName,
					MAT_ID = source.MatId,
					NST_CMT1 = source.Matnr,
					NST_CMT2 =
						source.Chart.Substring(0, source.Chart.Length > 31 ? 31 : source.Chart.Length),
					PRF_ID = source.PrfId,
					NST_LCK = 0,
					TRT_ID = string.Empty,
					NST_CLEMISE_EN_BARRE = string.Empty,
					NST_STR = source.Werks,
					NST_CLEIMP = source.StockItemCode
				};
				var lengthValue =
					source.StockToStockCharNav.Where(sc => sc.Atnam == SapCommonProfileCharacteristic.MS_LUNGH.ToString())
						.FirstOrDefault();
				SapUnit sapUnit;
				// TryParse fails on a null Dimen, so a missing length characteristic or an
				// unrecognised unit ends the mapping with null. NST_UNI records the source unit,
				// while NST_LEN is stored in millimetres; for example, 10 in becomes 254.
				if (Enum.TryParse((lengthValue != null) ? lengthValue.Dimen : null, out sapUnit))
				{
					switch (sapUnit)
					{
						case SapUnit.Undefined:
						case SapUnit.MM:
							nestDorrevikImp.NST_UNI = Unite.mm;
							nestDorrevikImp.NST_LEN = lengthValue.Atflv;
							break;
						case SapUnit.@in:
						case SapUnit.IN:
							nestDorrevikImp.NST_UNI = Unite.inch;
							nestDorrevikImp.NST_LEN = lengthValue.Atflv * 25.4;
							break;
						// Any other parsed unit falls back to the configured unit and leaves
						// NST_LEN unset.
						default:
							nestDorrevikImp.NST_UNI = Param.Unite;
							break;
					}
				}
				else
				{
					return null;
				}

				var widthValue = source.StockToStockCharNav
					.Where(sc => sc.Atnam == SapMSLAProfileCharacteristic.MS_LARG_LA.ToString()).FirstOrDefault();
				if (nestingType == NestingType.Cutting)
				{
					// For cutting, an unparsable or unhandled width unit leaves NST_WDT unset but
					// does not stop the mapping.
					if (Enum.TryParse(widthValue != null ? widthValue.Dimen : null, out sapUnit))
					{
						switch (sapUnit)
						{
							case SapUnit.Undefined:
							case SapUnit.MM:
								nestDorrevikImp.NST_WDT = widthValue.Atflv;
								break;
							case SapUnit.@in:
							case SapUnit.IN:
								nestDorrevikImp.NST_WDT = widthValue.Atflv * 25.4;
								break;
						}
					}
				}

				var diameterValue =
					source.StockToStockCharNav
						.Where(sc => sc.Atnam == SapMSLAProfileCharacteristic.MS_DIAMEST_LA.ToString()).FirstOrDefault();
				if (nestingType == NestingType.Cutting)
				{
					// A disc is recognised when length and width are not positive but the diameter
					// is. lengthValue is non-null here because a missing length has already
					// returned null.
					if (Enum.TryParse((diameterValue != null) ? diameterValue.Dimen : null, out sapUnit) &&
					    lengthValue.Atflv <= 0.0 && (widthValue == null || widthValue.Atflv <= 0.0) && diameterValue.Atflv > 0.0)
					{
						var suroundingLength = -1.0;
						switch (sapUnit)
						{
							case SapUnit.Undefined:
							case SapUnit.MM:
								nestDorrevikImp.NST_LEN = diameterValue.Atflv;
								nestDorrevikImp.NST_WDT = diameterValue.Atflv;
								suroundingLength = diameterValue.Atflv;
								break;
							case SapUnit.@in:
							case SapUnit.IN:
								nestDorrevikImp.NST_LEN = diameterValue.Atflv * 25.4;
								nestDorrevikImp.NST_WDT = diameterValue.Atflv * 25.4;
								suroundingLength = diameterValue.Atflv * 25.4;
								break;
						}

						var thicknessValue =
							source.StockToStockCharNav
								.Where(sc => sc.Atnam == SapMSLAProfileCharacteristic.MS_SPESS_LA.ToString())
								.FirstOrDefault();
						var thickness = -1.0;
						if (Enum.TryParse((thicknessValue != null) ? thicknessValue.Dimen : null, out sapUnit))
						{
							switch (sapUnit)
							{
								case SapUnit.Undefined:
								case SapUnit.MM:
									thickness = thicknessValue.Atflv;
									break;
								case SapUnit.@in:
								case SapUnit.IN:
									thickness = thicknessValue.Atflv * 25.4;
									break;
							}
						}

						// A circular outline is added only when both diameter and thickness are
						// positive, and NST_WDT then holds the thickness rather than a width. For
						// example, a 200 mm diameter and 5 mm thickness give a circle of radius
						// 100 centred at (100, 100), with NST_LEN 200 and NST_WDT 5.
						if (suroundingLength > 0.0 && thickness > 0.0)
						{
							nestDorrevikImp.Contours = new List<PlateContour>
							{
								new PlateContour
								{
									Type = PartContourType.Outline,
									Path = new Path3D(new Circle3D(
										new Point3D(suroundingLength / 2, suroundingLength / 2),
										suroundingLength / 2), false)
								}
							};
							nestDorrevikImp.NST_LEN = suroundingLength;
							nestDorrevikImp.NST_WDT = thickness;
						}
					}
				}

				if (nestingType == NestingType.Cutting)
				{
					var stockComment =
						source.StockToStockCharNav.Where(sc => sc.Atnam == SapMSLAProfileCharacteristic.MS_STOCK_LA.ToString()).Select(sc => sc.Atwrt).FirstOrDefault();
					if (!string.IsNullOrWhiteSpace(stockComment))
					{
						nestDorrevikImp.NST_CMT3 = stockComment;
					}
				}

				var result = new List<NestDorrevikImp>();
				// Free quantity is base stock minus StockZimp, and any shortfall is subtracted
				// from the ordered quantity. For example, base 3, Zimp 5 and Oda 4 give free -2
				// and ordered 2, so only a "C" row with 2 is produced.
				var nestDorrevikQty = source.StockBase - source.StockZimp;
				var nestDorrevikOdaQty = source.StockOda;
				if (nestDorrevikQty < 0m)
				{
					nestDorrevikOdaQty += nestDorrevikQty;
				}

				if (nestDorrevikQty > 0m)
				{
					var n3 = (NestDorrevikImp)nestDorrevikImp.Clone();
					int typ;
					// Rows that carry a disc contour get type 3, and plain rows get type 2.
					if (nestDorrevikImp.Contours == null)
					{
						typ = 2;
					}
					else
					{
						typ = 3;
					}
					n3.NST_TYP = typ;
					n3.NST_QTY = nestDorrevikQty;
					n3.NST_CLEIMP = "A" + n3.NST_CLEIMP.ToString().Trim();
					// Contours is taken from the template, so both rows refer to the same list.
					n3.Contours = nestDorrevikImp.Contours;
					result.Add(n3);
				}

				// The ordered quantity becomes a type 1 row with a "C" key prefix.
				if (nestDorrevikOdaQty > 0m)
				{
					var n4 = (NestDorrevikImp)nestDorrevikImp.Clone();
					n4.Contours = nestDorrevikImp.Contours;
					n4.NST_CLEIMP = "C" + n4.NST_CLEIMP.ToString().Trim();
					n4.NST_QTY = nestDorrevikOdaQty;
					n4.NST_TYP = 1;
					result.Add(n4);
				}

				// Null, rather than an empty list, tells the caller that no row has a positive
				// quantity.
				return (result.Count > 0) ? result : null;
			}
			catch
			{
				// Any exception pauses an attached debugger and is then passed on to the caller.
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				throw;
			}
		}
	}

	/// <summary>
	/// Serializable list of stock characteristics with no members of its own.
	/// </summary>
	[Serializable]
	public class StockToStockCharNav : List<StockChar>
	{
	}
}
