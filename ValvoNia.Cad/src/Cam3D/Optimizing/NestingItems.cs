/*
 * Defines nesting items for bars and plates, the instance records that point back to a nesting
 * item, and a searchable list of nesting parts. Each NestingItemGuid belongs to a parent nesting
 * item, and its Id selects one entry in a bar item's LinearPositions. From that entry it combines
 * the flange, symmetry, part profile and stock profile into a local placement matrix. Its global
 * position comes from walking up the chain of parent bars and adding their offsets, and the global
 * matrix shifts the local one along X by that amount. Copy constructors clone element by element,
 * so copies own their lists.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
namespace ValvoNia.Cad.Cam3D.Optimizing
{
	/// <summary>
	/// A bar item carries a flange position, a symmetry type, a nest-macros flag and a list of
	/// linear positions; the Id of each instance record indexes into that list.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Order={this.order}, NestingPartId={this.nestingPartId}]")]
	public sealed class BarNestingItem : NestingItem
	{
		#region Flange
		private NestingItemFlangePosition flange;
		public NestingItemFlangePosition Flange
		{
			get { return flange; }
			set { flange = value; }
		}
		#endregion Flange

		#region Symmetry
		private SymmetryType symmetry;
		public SymmetryType Symmetry
		{
			get { return symmetry; }
			set { symmetry = value; }
		}
		#endregion Symmetry

		#region LinearPositions
		/// <summary>
		/// Holds one offset per placed instance, indexed by NestingItemGuid.Id. The default
		/// constructor starts it empty, but the setter accepts null, which the matrix and position
		/// methods treat as no placement.
		/// </summary>
		private List<double> linearPositions;
		public List<double> LinearPositions
		{
			get { return linearPositions; }
			set { linearPositions = value; }
		}
		#endregion LinearPositions

		#region NestMacros
		private bool nestMacros;
		public bool NestMacros
		{
			get { return nestMacros; }
			set { nestMacros = value; }
		}
		#endregion NestMacros

		#region Constructors

		public BarNestingItem()
			: base()
		{
			flange = NestingItemFlangePosition.Top;
			symmetry = SymmetryType.None;
			linearPositions = new List<double>();
			nestMacros = false;
		}

		/// <summary>
		/// Copies the position list element by element, so changing the copy's list leaves the
		/// source untouched. When the source list is null, the copy's list stays null too.
		/// </summary>
		public BarNestingItem(BarNestingItem clone)
			: base(clone)
		{
			flange = clone.Flange;
			if (clone.LinearPositions != null)
			{
				linearPositions = new List<double>();
				foreach (var ln in clone.LinearPositions)
				{
					linearPositions.Add(ln);
				}
			}
			nestMacros = clone.NestMacros;
			symmetry = clone.Symmetry;
		}

		public override object Clone()
		{
			return new BarNestingItem(this);
		}

		#endregion Constructors

		#region METADATA

		/// <summary>
		/// The nesting and nesting part lookups use ?., so a missing nesting or nesting part is
		/// recorded as a null value rather than stopping the update.
		/// </summary>
		public override void UpdateMetadata()
		{
			cam3DMetadata.Add("#NESTING ITEM TYPE", ItemType);
			cam3DMetadata.Add("TitemID", id);
			cam3DMetadata.Add("NestingID", GetNesting()?.Id);
			cam3DMetadata.Add("NestingCuttingSheetNo", GetNesting()?.CuttingSheet);
			cam3DMetadata.Add("NestingPartID", nestingPartId);
			cam3DMetadata.Add("NestingPartNo.", GetNestingPart()?.PartId);
			cam3DMetadata.Add("LinearPositions", linearPositions);
			cam3DMetadata.Add("OrderID", order);
		}
		#endregion METADATA
	}

	/// <summary>
	/// A plate item adds no state of its own; its copy constructor and Clone only pass through to
	/// the base.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Order={this.order}, NestingPartId={this.nestingPartId}]")]
	public sealed class PlateNestingItem : NestingItem
	{
		#region Constructors

		public PlateNestingItem()
			: base()
		{
		}

		public PlateNestingItem(PlateNestingItem clone)
			: base(clone)
		{
		}

		public override object Clone()
		{
			return new PlateNestingItem(this);
		}

		#endregion Constructors
	}


	/// <summary>
	/// Items returns a fresh list of the current elements on each call, so editing that list does
	/// not change the collection.
	/// </summary>
	public class NestingItemGuids : Cam3DList<NestingItemGuid>
	{
		public override List<NestingItemGuid> Items => new List<NestingItemGuid>(this);
		#region Constructors
		public NestingItemGuids()
			: base(ItemType.NestingItemGuid)
		{
		}

		/// <summary>
		/// After the base copy, each element is cloned and added, so the copy holds its own
		/// NestingItemGuid objects.
		/// </summary>
		public NestingItemGuids(NestingItemGuids clone)
			: base(clone)
		{
			for (int i = 0; i < clone.Count; i++)
			{
				Add((NestingItemGuid)clone[i].Clone());
			}
		}

		public override object Clone()
		{
			return new NestingItemGuids(this);
		}

		#endregion Constructors
	}

	/// <summary>
	/// An instance record of a nesting item: its Id picks the LinearPositions entry of the parent
	/// bar item, and InternalGuid alone decides equality.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, InternalGuid={this.internalGuid}]")]
	public sealed class NestingItemGuid : Cam3DList<ICam3DItem>, IEquatable<NestingItemGuid>
	{
		#region InternalGuid

		private string internalGuid;

		public string InternalGuid
		{
			get { return internalGuid; }
			set { internalGuid = value; }
		}

		#endregion InternalGuid

		#region Constructors
		public NestingItemGuid()
			: base(ItemType.NestingItemGuid)
		{
			internalGuid = string.Empty;
		}

		public NestingItemGuid(NestingItemGuid clone)
			: base(clone)
		{
			// A null InternalGuid is left null in the copy; otherwise the string value is carried
			// over.
			if (clone.InternalGuid != null)
				internalGuid = (string)clone.InternalGuid.Clone();
		}

		public override object Clone()
		{
			return new NestingItemGuid(this);
		}

		/// <summary>
		/// Two nulls are equal and a single null is unequal; otherwise only the InternalGuid
		/// strings are compared, so records with different Ids but the same InternalGuid are equal.
		/// </summary>
		public static bool operator ==(NestingItemGuid left, NestingItemGuid right)
		{
			if (left is null)
			{
				if (right is null)
				{
					return true;
				}
			}

			if (left is null)
				return false;
			if (right is null)
				return false;

			return left.InternalGuid == right.InternalGuid;
		}

		public static bool operator !=(NestingItemGuid left, NestingItemGuid right)
		{
			return !(left == right);
		}

		public bool Equals(NestingItemGuid other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			// Any object that is not a NestingItemGuid, including null, is unequal.
			return other is NestingItemGuid && this == (NestingItemGuid)other;
		}
		public override int GetHashCode()
		{
			// The hash comes from InternalGuid, matching equality.
			return internalGuid?.GetHashCode() ?? 0;
		}

		#endregion Constructors

		#region nestingItemGuid

		/// <summary>
		/// Returns the parent cast to NestingItem, or null when there is no parent. A parent of
		/// another type makes the cast throw InvalidCastException.
		/// </summary>
		public NestingItem GetNestingItem()
		{
			if (ItemObjectParent != null)
				return (NestingItem)ItemObjectParent;
			return null;
		}

		#endregion nestingItemGuid

		#region nestingItemLocalMatrix

		/// <summary>
		/// Builds the placement only when the parent is a bar item and Id is a valid index into its
		/// LinearPositions. The part profile and its length come from the nesting part's part. The
		/// stock profile comes from the cutting nesting's stock and may stay null. Without a part
		/// profile, or when any check fails, the 4x4 identity matrix is returned.
		/// </summary>
		public Matrix GetItemLocalMatrix()
		{
			var item = GetNestingItem();
			if (item != null)
			{
				if (item is BarNestingItem barNestingItem)
				{
					if (Id > -1)
					{
						if (barNestingItem.LinearPositions != null)
						{
							if (barNestingItem.LinearPositions.Count > 0
								&& barNestingItem.LinearPositions.Count > Id)
							{
								double position = barNestingItem.LinearPositions[Id];
								NestingItemFlangePosition flangePosition = barNestingItem.Flange;
								SymmetryType symmetryType = barNestingItem.Symmetry;
								double profileItemLength = 0;

								Profile? profileItem = null;
								NestingPart? nestingPart = item.GetNestingPart();
								if (nestingPart != null)
								{
									PartProfileItem? partProfileItem = nestingPart.GetPart()?.GetPartProfileItem();
									if (partProfileItem is not null)
									{
										profileItemLength = partProfileItem.Length;
										profileItem = partProfileItem.GetProfile();
									}
								}

								Profile? stockProfileItem = null;
								CuttingNesting? parentCutting = item.GetCuttingNesting();
								if (parentCutting != null)
								{
									NestingStock? stock = parentCutting.GetStock();
									if (stock != null)
									{
										stockProfileItem = stock.GetProfile();
									}
								}

								if (profileItem != null)
								{
									return Cam3DHelper.GetBarNestingItemLocalMatrix(position, flangePosition,
										symmetryType, profileItem,
										profileItemLength, stockProfileItem);
								}

							}
						}
					}
				}
			}
			return Matrix.Identity(4);
		}

		#endregion nestingItemLocalMatrix

		#region nestingItemGlobalMatrix

		/// <summary>
		/// Repeats the checks of the local matrix, then pre-multiplies the local matrix by a
		/// translation along X only, so the local transform is applied first and the shift second.
		/// </summary>
		public Matrix GetItemGlobalMatrix()
		{
			var item = GetNestingItem();
			if (item != null)
			{
				if (item is BarNestingItem barNestingItem)
				{
					if (Id > -1)
					{
						if (barNestingItem.LinearPositions != null)
						{
							if (barNestingItem.LinearPositions.Count > 0
								&& barNestingItem.LinearPositions.Count > Id)
							{
								var localMatrix = GetItemLocalMatrix();

								Matrix globalTranslateMatrix = Matrix.Identity(4);
								Point3D globalItemPosition = GetItemGlobalPosition();

								// Only a positive X moves the item; an X of 0 leaves the
								// translation as identity. For X equal to 1500, the matrix gets
								// 1500 at row 0, column 3.
								if (globalItemPosition.X > 0)
								{
									globalTranslateMatrix[0, 3] = globalItemPosition.X;
									globalTranslateMatrix[1, 3] = 0;
									globalTranslateMatrix[2, 3] = 0;
								}

								return globalTranslateMatrix.Multiply(localMatrix);
							}
						}
					}
				}
			}
			return Matrix.Identity(4);
		}

		#endregion nestingItemGlobalMatrix

		#region nestingItemGlobalPosition

		/// <summary>
		/// Sums offsets from the item's cutting nesting up through each parent bar. The instance's
		/// own LinearPositions entry is not added here, because the local matrix already receives
		/// it.
		/// </summary>
		public Point3D GetItemGlobalPosition()
		{
			var item = GetNestingItem();
			if (item != null)
			{
				if (item is BarNestingItem barNestingItem)
				{
					if (Id > -1)
					{
						if (barNestingItem.LinearPositions != null)
						{
							if (barNestingItem.LinearPositions.Count > 0
								&& barNestingItem.LinearPositions.Count > Id)
							{
								double position = 0;

								CuttingNesting? cuttingNesting = item.GetCuttingNesting();
								// An item with no cutting nesting reports the origin.
								if (cuttingNesting == null)
									return Point3D.Origin;
								int currentID = cuttingNesting.Id;
								// Subbar status is read from the starting nesting only. It decides
								// whether ancestors also contribute the offset of the item that
								// holds the sub bar.
								bool isSubbar = cuttingNesting.IsSubbar;

								// WHILE
								for (; cuttingNesting != null; cuttingNesting = cuttingNesting.GetParentBar())
								{
									if (cuttingNesting is BarNesting barNesting)
									{
										// A bar with a negative LinearPosition adds nothing at its
										// level, not even the holder item's offset.
										if (barNesting.LinearPosition >= 0)
										{
											position += barNesting.LinearPosition;

											// At each ancestor, the first item whose
											// CuttingSubbarId equals the id of the level just left
											// adds its first linear position. For example, subbar
											// 7 at 100 inside bar 3 at 50, with a holder item at
											// 200, gives X = 100 + 50 + 200 = 350.
											if (isSubbar && cuttingNesting.Id != currentID)
											{
												if (barNesting.NestingItems != null)
												{
													foreach (var barItem in barNesting.NestingItems)
													{
														if (barItem.CuttingSubbarId == currentID)
														{
															BarNestingItem bItem = (BarNestingItem)barItem;
															if (bItem.LinearPositions != null)
															{
																if (bItem.LinearPositions.Count > 0)
																{
																	position += bItem.LinearPositions[0];
																	break;
																}
															}
														}
													}
												}
											}
										}
									}
									// Remembers this level's id so the next parent can find the
									// item that holds it.
									currentID = cuttingNesting.Id;
								}

								return new Point3D(position, 0, 0);
							}
						}
					}
				}
			}
			return Point3D.Origin;
		}

		#endregion nestingItemGlobalPosition
	}

	public class NestingParts : Cam3DList<NestingPart>
	{
		/// <summary>
		/// Returns a new list copy of the current parts on each call.
		/// </summary>
		public override List<NestingPart> Items => new List<NestingPart>(this);
		#region Constructors

		public NestingParts()
			: base(ItemType.NestingPart)
		{
		}

		public NestingParts(NestingParts clone)
			: base(clone)
		{
			for (int i = 0; i < clone.Count; i++)
			{
				Add((NestingPart)clone[i].Clone());
			}
		}

		public override object Clone()
		{
			return new NestingParts(this);
		}

		#endregion Constructors

		#region Find

		/// <summary>
		/// Returns the first element for which == with part holds, or null when none does.
		/// </summary>
		public NestingPart? FindItem(NestingPart part)
		{
			foreach (var item in this)
			{
				if (item == part)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Each level name is read only when its id is above -1 and is the empty string otherwise,
		/// so callers pass empty strings for unset levels. All six names must match exactly. The
		/// first matching part is returned, or null when none matches.
		/// </summary>
		public NestingPart? FindByBame(
			string projectName, string drawingName, string assemblyName, string partName,
			string phaseName, string jobName)
		{
			foreach (var item in this)
			{
				string project = item.ProjectId > -1 ? item.GetProject().Name : string.Empty;
				string drawing = item.DrawingId > -1 ? item.GetDrawing().Name : string.Empty;
				string assembly = item.AssemblyId > -1 ? item.GetAssembly().Name : string.Empty;
				string part = item.PartId > -1 ? item.GetPart().Name : string.Empty;
				string phase = item.PhaseId > -1 ? item.GetPhase().Name : string.Empty;
				string job = item.JobId > -1 ? item.GetJob().Name : string.Empty;

				if (project == projectName)
				{
					if (drawing == drawingName)
					{
						if (assembly == assemblyName)
						{
							if (part == partName)
							{
								if (phase == phaseName)
								{
									if (job == jobName)
									{
										return item;
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

		#endregion Find
	}
}
