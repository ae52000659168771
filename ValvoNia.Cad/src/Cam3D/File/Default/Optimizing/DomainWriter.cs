/*
 * Copies the optimizing data of a Cam3D model into the matching underscore-prefixed objects of a
 * _Cam3D buffer, with one method each for nestings, stocks, parts, remains and cuttings. Every
 * method first requires buffer.Optimizing to be set and throws ArgumentNullException otherwise. A
 * buffer list is created only when its source list is non-null and has at least one entry, so an
 * empty source leaves that buffer list untouched. Items are copied field by field into new
 * objects, and remains and cuttings pick a bar or plate target type from the runtime type of each
 * source item. The methods share no state and can be called in any order once buffer.Optimizing
 * exists.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing;

using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Geometry.Geometry3D;

/// <summary>
/// Stateless helper: each method reads one collection of cam3D.Optimizing and assigns one list on
/// buffer.Optimizing, replacing any list already there.
/// </summary>
internal static class DomainWriter {

	/// <summary>
	/// Builds a fresh _Nesting for each source nesting, keeping source order.
	/// </summary>
	internal static void WriteNestings(Cam3D cam3D, _Cam3D buffer) {
		if (buffer.Optimizing is null) {
			throw new ArgumentNullException("buffer.Optimizing");
		}
		// A null or zero-count source skips the assignment entirely, so buffer.Optimizing.Nestings
		// keeps whatever value it had, for example null.
		if(cam3D.Optimizing.Nestings is not null && cam3D.Optimizing.Nestings.Count > 0) {
			buffer.Optimizing.Nestings = new List<_Nesting>();
			foreach(Nesting nesting in cam3D.Optimizing.Nestings) {
				var item = new _Nesting();
				item.Id = nesting.Id;
				item.Type = nesting.Type;
				// When Reference is null the target keeps its default; string Clone returns the
				// same immutable instance, so the reference is shared rather than duplicated.
				if(nesting.Reference is not null)
					item.Reference = (string)nesting.Reference.Clone();
				item.Status = nesting.Status;
				item.CuttingSheet = nesting.CuttingSheet;
				item.FabricationJobId = nesting.FabricationJobId;
				buffer.Optimizing.Nestings.Add(item);
			}
		}
	}

	/// <summary>
	/// Same pattern as WriteNestings, copying each stock's ids, quantity, symmetry, comments and
	/// tracking id.
	/// </summary>
	internal static void WriteStocks(Cam3D cam3D, _Cam3D buffer) {
		if (buffer.Optimizing is null) {
			throw new ArgumentNullException("buffer.Optimizing");
		}
		if(cam3D.Optimizing.Stocks is not null && cam3D.Optimizing.Stocks.Count > 0) {
			buffer.Optimizing.Stocks = new List<_NestingStock>();
			foreach(NestingStock nestingStock in cam3D.Optimizing.Stocks) {
				var item = new _NestingStock();
				item.Unit = nestingStock.Unit;
				item.Comment1 = nestingStock.Comment1;
				item.MaterialId = nestingStock.MaterialId;
				item.TreatmentId = nestingStock.TreatmentId;
				item.Quantity = nestingStock.Quantity;
				item.NestingId = nestingStock.NestingId;
				item.Symmetry = nestingStock.Symmetry;
				item.Id = nestingStock.Id;
				item.Comment2 = nestingStock.Comment2;
				item.Guid = nestingStock.Guid;
				item.ProfileItemId = nestingStock.ProfileItemId;
				// Filename is only assigned when present, so a null source filename leaves the
				// target at its default.
				if(nestingStock.Filename is not  null) {
					item.Filename = (string)nestingStock.Filename.Clone();
				}
				item.TrackingID = nestingStock.TrackingID;
				buffer.Optimizing.Stocks.Add(item);
			}
		}
	}

	/// <summary>
	/// Parts carry only ids, guid and quantity, so every field is a direct assignment with no null
	/// checks.
	/// </summary>
	internal static void WriteParts(Cam3D cam3D, _Cam3D buffer) {
		if (buffer.Optimizing is null) {
			throw new ArgumentNullException("buffer.Optimizing");
		}
		if(cam3D.Optimizing.Parts is not null && cam3D.Optimizing.Parts.Count > 0) {
			buffer.Optimizing.Parts = new List<_NestingPart>();
			foreach(NestingPart nestingPart in cam3D.Optimizing.Parts) {
				var item = new _NestingPart();
				item.Guid = nestingPart.Guid;
				item.Quantity = nestingPart.Quantity;
				item.DrawingId = nestingPart.DrawingId;
				item.Id = nestingPart.Id;
				item.AssemblyId = nestingPart.AssemblyId;
				item.NestingId = nestingPart.NestingId;
				item.JobId = nestingPart.JobId;
				item.PhaseId = nestingPart.PhaseId;
				item.ProjectId = nestingPart.ProjectId;
				item.PartId = nestingPart.PartId;
				buffer.Optimizing.Parts.Add(item);
			}
		}
	}

	/// <summary>
	/// Remains are polymorphic: the target subtype mirrors the source subtype so that the
	/// subtype-only fields can be written afterwards.
	/// </summary>
	internal static void WriteRemains(Cam3D cam3D, _Cam3D buffer) {
		if (buffer.Optimizing is null) {
			throw new ArgumentNullException("buffer.Optimizing");
		}
		if(cam3D.Optimizing.NestingRemains is not null && cam3D.Optimizing.NestingRemains.Count > 0) {
			buffer.Optimizing.Remains = new List<_NestingRemain>();
			foreach(NestingRemain item in cam3D.Optimizing.NestingRemains) {
				// Stays null for a remain that is neither a bar nor a plate remain; such items are
				// left out of the buffer list.
				_NestingRemain? nestingRemain = null;
				if(item is BarNestingRemain)
					nestingRemain = new _BarNestingRemain();
				else if(item is PlateNestingRemain)
					nestingRemain = new _PlateNestingRemain();
				if(nestingRemain is not null) {
					nestingRemain.Id = item.Id;
					nestingRemain.Guid = item.Guid;
					nestingRemain.Type = item.Type;
					nestingRemain.IsScrap = item.IsScrap;
					nestingRemain.CuttingNestingId = item.CuttingNestingId;
					if(item.Filename is not  null) {
						nestingRemain.Filename = (string)item.Filename.Clone();
					}
					nestingRemain.ProfileItemId = item.ProfileItemId;
					// Bar remains add only a linear position; plate remains add their face and
					// their length and width.
					if(item is BarNestingRemain barNestingRemain) {
						((_BarNestingRemain)nestingRemain).LinearPosition = barNestingRemain.LinearPosition;
					}
					else if(item is PlateNestingRemain plateNestingRemain) {
						var _plateNestingRemain = ((_PlateNestingRemain)nestingRemain);
						// Clone returns object, so the result is cast back to Face3D before being
						// stored.
						_plateNestingRemain.Face = (Face3D)plateNestingRemain.Face.Clone();
						_plateNestingRemain.Length = plateNestingRemain.Length;
						_plateNestingRemain.Width = plateNestingRemain.Width;
					}
					buffer.Optimizing.Remains.Add(nestingRemain);
				}
			}
		}
	}

	/// <summary>
	/// Cuttings follow the remains pattern with bar and plate subtypes, plus nested break and item
	/// lists for each cutting.
	/// </summary>
	internal static void WriteCuttings(Cam3D cam3D, _Cam3D buffer) {
		if (buffer.Optimizing is null) {
			throw new ArgumentNullException("buffer.Optimizing");
		}
		if(cam3D.Optimizing.Cuttings is not null && cam3D.Optimizing.Cuttings.Count > 0) {
			buffer.Optimizing.Cuttings = new List<_CuttingNesting>();
			foreach(CuttingNesting item in cam3D.Optimizing.Cuttings) {
				_CuttingNesting? cuttingNesting = null;
				if(item is BarNesting)
					cuttingNesting = new _BarNesting();
				else if(item is PlateNesting)
					cuttingNesting = new _PlateNesting();
				// These base CuttingNesting fields are written for both subtypes before the
				// subtype-specific branch.
				cuttingNesting!.Id = item.Id;
				cuttingNesting.Order = item.Order;
				cuttingNesting.NestingId = item.NestingId;
				cuttingNesting.ProfileItemId = item.ProfileItemId;
				cuttingNesting.IsValid = item.IsValid;
				cuttingNesting.Quantity = item.Quantity;
				cuttingNesting.StockId = item.StockId;
				cuttingNesting.IsSubbar = item.IsSubbar;
				if(cuttingNesting is not null) {
					if(item is BarNesting barNesting) {
						var _barNesting = ((_BarNesting)cuttingNesting);
						_barNesting.CheckAngle = barNesting.CheckAngle;
						_barNesting.ScrapOnLeadingEdge = barNesting.ScrapOnLeadingEdge;
						_barNesting.SawInFirstCut = barNesting.SawInFirstCut;
						_barNesting.State = barNesting.State;
						_barNesting.CutsDistance = barNesting.CutsDistance;
						_barNesting.Rotation = barNesting.Rotation;
						_barNesting.EndScrap = barNesting.EndScrap;
						_barNesting.SawThickness = barNesting.SawThickness;
						// Unlike the top-level lists, nested lists are created whenever the source
						// is non-null, so a source with zero breaks yields an empty list rather
						// than none.
						if(barNesting.NestingBreaks is not null) {
							_barNesting.Breaks = new List<_NestingBreak>();
							foreach(var b in barNesting.NestingBreaks) {
								var bb = new _NestingBreak();

								bb.Id = b.Id;
								bb.Type = b.Type;
								bb.Side = b.Side;
								bb.WebAngle = b.WebAngle;
								bb.FlangeAngle = b.FlangeAngle;
								_barNesting.Breaks.Add(bb);
							}
						}
						_barNesting.ScrapLength = barNesting.ScrapLength;
						_barNesting.AngleMin = barNesting.AngleMin;
						_barNesting.AngleMax = barNesting.AngleMax;
						_barNesting.UManagement = barNesting.UManagement;
						_barNesting.LinearPosition = barNesting.LinearPosition;
						_barNesting.FirstCut = barNesting.FirstCut;
						if(barNesting.BarNestingItems is not null) {
							_barNesting.Items = new List<_BarNestingItem>();
							foreach(var i in barNesting.BarNestingItems) {
								var ii = new _BarNestingItem();
								ii.Order = i.Order;
								if(i.LinearPositions is not null) {
									// Positions are doubles, so adding them one by one gives the
									// buffer its own list, independent of the source list.
									ii.LinearPositions = new List<double>();
									foreach(var l in i.LinearPositions) {
										ii.LinearPositions.Add(l);
									}
								}
								ii.Id = i.Id;
								ii.NestMacros = i.NestMacros;
								ii.Quantity = i.Quantity;
								ii.Symmetry = i.Symmetry;
								ii.NestingPartId = i.NestingPartId;
								ii.Flange = i.Flange;
								ii.CuttingSubbarId = i.CuttingSubbarId;
								// Each guid object is reduced to its InternalGuid string; for
								// three source guids the target list holds three strings in the
								// same order.
								if(i.Guids is not null) {
									ii.Guids = new List<string>();
									foreach(var g in i.Guids) {
										ii.Guids.Add(g.InternalGuid);
									}
								}
								_barNesting.Items.Add(ii);
							}
						}
					}
					else if(item is PlateNesting plateNesting) {
						var _plateNesting = ((_PlateNesting)cuttingNesting);
						// The plate guid is a string here, unlike the guid objects of bar items,
						// and stays at its default when null.
						if(plateNesting.Guid is not  null) {
							_plateNesting.Guid = (string)plateNesting.Guid.Clone();
						}
						// Plate items copy only ids, order and quantity, with no positional data.
						if(plateNesting.PlateNestingItems is not null) {
							_plateNesting.Items = new List<_PlateNestingItem>();
							foreach(var i in plateNesting.PlateNestingItems) {
								var ii = new _PlateNestingItem();
								ii.Id = i.Id;
								ii.Order = i.Order;
								ii.NestingPartId = i.NestingPartId;
								ii.CuttingSubbarId = i.CuttingSubbarId;
								ii.Quantity = i.Quantity;
								_plateNesting.Items.Add(ii);
							}
						}
					}
					// Added in source order, so the buffer keeps the cutting order of
					// cam3D.Optimizing.Cuttings.
					buffer.Optimizing.Cuttings.Add(cuttingNesting);
				}
			}
		}
	}

}
