using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.Graphics;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Optimizing;

/// <summary>
/// Plate nesting class
/// </summary>
[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, NestingId={this.nestingId}, StockId={this.stockId}, Order={this.order}, Quantity={this.quantity}]")]
public sealed class PlateNesting : CuttingNesting, ICloneable , IEquatable<PlateNesting>
{
	/// <summary>
	/// The field starts empty rather than null, and a copy keeps that empty value when the source
	/// Guid is null or empty.
	/// </summary>
	private string? guid;
	public string? Guid { get => guid!; set => guid = value; }
	/// <summary>
	/// Builds a new filtered list on each call, so adding to it does not change NestingItems;
	/// returns null when NestingItems is null.
	/// </summary>
	public List<PlateNestingItem> PlateNestingItems => NestingItems is null ? null! :
	   new List<PlateNestingItem>(from NestingItem item in NestingItems where item is PlateNestingItem select (PlateNestingItem) item);
	/// <summary>
	/// Create a new instance of PlateNesting
	/// </summary>
	public PlateNesting()
    {
		guid = string.Empty;
	}
	/// <summary>
	/// Create a new instance of PlateNesting
	/// </summary>
	/// <param name="clone">will be cloned</param>
	public PlateNesting(PlateNesting clone) : base(clone)
    {
		// The base constructor has already copied the shared nesting data; only the Guid is
		// handled here.
		guid = string.Empty;
		if (string.IsNullOrEmpty(clone.Guid))
		   return;
		guid = (string)clone.Guid.Clone();
    }
	/// <summary>
	/// Clone
	/// </summary>
	/// <returns>will be cloned</returns>
	public override object Clone() => new PlateNesting(this);
	/// <summary>
	/// Equal operator
	/// </summary>
	/// <param name="left">left nesting</param>
	/// <param name="right">right nesting</param>
	/// <returns>if not equal</returns>
	public static bool operator ==(PlateNesting left, PlateNesting right)
	{
		// Null checks come first so that the comparisons below never dereference a null operand.
		if (left is null && right is null)
			return true;
		if (left is null)
			return false;
		if (right is null)
			return false;
		// Both the base nesting data and the Guid must match for two plate nestings to be equal.
		return left as CuttingNesting == right as CuttingNesting && left.Guid == right.Guid;
	}
	/// <summary>
	/// Not equal
	/// </summary>
	/// <param name="left">Left nesting</param>
	/// <param name="right">Right nesting</param>
	/// <returns>Result of comparison</returns>
	public static bool operator !=(PlateNesting left, PlateNesting right) => !(left == right);
	/// <summary>
	/// Equals
	/// </summary>
	/// <param name="other">will be compared with anothe other</param>
	/// <returns>Result of comparison</returns>
	public bool Equals(PlateNesting? other) => this == other;
	/// <summary>
	/// Any object that is not a PlateNesting, including null, is never equal.
	/// </summary>
	public override bool Equals(object? other) => other is PlateNesting && this == (PlateNesting)other;
	/// <summary>
	/// Hash code
	/// </summary>
	/// <returns>Base class's value</returns>
	public override int GetHashCode() => base.GetHashCode();

	/// <summary>
	/// UI 에 표시하기 위한 그래픽 객체를 생성한다.
	/// </summary>
	public override void UpdateGraphics()
   {
		try
		{
			// Cleared first so a failed or empty build leaves no stale display object.
			graphics = null;
			GraphicsObject? graph = new PlateNestingGraphicsManager(this).GetGraphicsObject();
			if (graph is not null)
				graphics = (PlateNestingObject)graph;
		}
		catch { }
    }
}
