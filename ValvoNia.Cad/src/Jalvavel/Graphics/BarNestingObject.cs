/*
 * Holds a bar nesting layout as a dictionary of integer keys to bar graphics and layers it on the
 * cutting nesting base. A main bar counts only when it is the first entry the dictionary
 * enumerates, and every other entry counts as a subbar. The Entities getter appends all bars to
 * the base entities, and the MainBar, Subbars and key-value accessors all read the same
 * dictionary. Cloning copies each bar through its own Clone, and equality compares parts, cutting
 * items, nesting items, stock and bars key by key.
 */
namespace Jalvavel.Graphics;

using System;

using System.Collections.Generic;

using System.Diagnostics;


[DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
public sealed class BarNestingObject : CuttingNestingObject, ICloneable, IEquatable<BarNestingObject>
{
	#region "Fields"

	/// <summary>
	/// Bars by key; the main-bar constructor stores its bar under key 0. It is null only in a copy
	/// made from an object whose BarNestings was null.
	/// </summary>
	Dictionary<int, BarNestingGraphics> barNestings = default;

	#endregion


	#region "Properties"

	public override List<EntityGraphics> Entities
	{
		get
		{
			// Bars are added after the base entities, so they always come last in the returned
			// list.
			List<EntityGraphics> entities = base.Entities;

			if (barNestings != null)
			{
				foreach (BarNestingGraphics barNesting in barNestings.Values)
				{
					entities.Add(barNesting);
				}
			}

			return entities;
		}
	}

	public Dictionary<int, BarNestingGraphics> BarNestings
	{
		get
		{
			return barNestings;
		}
	}

	public MainBarNestingGraphics MainBar
	{
		get
		{
			if (barNestings != null && barNestings.Count > 0)
			{
				// Only the first enumerated value is checked, so a main bar stored behind a subbar
				// yields null here.
				var enumerator = barNestings.Values.GetEnumerator();

				enumerator.MoveNext();

				if (enumerator.Current is MainBarNestingGraphics)
				{
					return (MainBarNestingGraphics)enumerator.Current;
				}
			}

			return null;
		}
	}

	public Tuple<int, MainBarNestingGraphics> MainBarKeyValue
	{
		get
		{
			if (barNestings != null)
			{
				if (barNestings.Count > 0)
				{
					// The loop returns on its first pass, so only the first key is examined. A
					// subbar there gives that key paired with null, while a null or empty
					// dictionary gives null itself.
					foreach (int key in barNestings.Keys)
					{
						if ((!(barNestings[key] is MainBarNestingGraphics)))
						{
							return new Tuple<int, MainBarNestingGraphics>(key, null);
						}
						else
						{
							return new Tuple<int, MainBarNestingGraphics>(key, (MainBarNestingGraphics)barNestings[key]);
						}
					}
				}
			}

			return null;
		}
	}

	public List<BarNestingGraphics> Subbars
	{
		get
		{
			List<BarNestingGraphics> subbars = new List<BarNestingGraphics>();

			if (barNestings != null && barNestings.Count > 0)
			{
				// Position does not matter here: every value that is not a main bar is a subbar.
				foreach (BarNestingGraphics barNesting in barNestings.Values)
				{
					if ((!(barNesting is MainBarNestingGraphics)))
					{
						subbars.Add(barNesting);
					}
				}
			}

			// An empty result becomes null, so callers get null rather than an empty list;
			// HasSubbars handles that.
			if (subbars != null && subbars.Count > 0) return subbars;

			return null;
		}
	}

	public List<Tuple<int, BarNestingGraphics>> SubbarsKeyValues
	{
		get
		{
			List<Tuple<int, BarNestingGraphics>> keyValues = default;

			if (barNestings != null)
			{
				if (barNestings.Count > 0)
				{
					keyValues = new List<Tuple<int, BarNestingGraphics>>();

					foreach (int key in barNestings.Keys)
					{
						Tuple<int, BarNestingGraphics> keyValue = null;

						if ((!(barNestings[key] is MainBarNestingGraphics)))
						{
							keyValue = new Tuple<int, BarNestingGraphics>(key, barNestings[key]);
						}

						if (keyValue != null)
						{
							keyValues.Add(keyValue);
						}
					}

					// Only reached with a non-empty dictionary. A dictionary holding only the main
					// bar returns an empty list, unlike Subbars, which returns null.
					return keyValues;
				}
			}

			return null;
		}
	}

	public bool HasSubbars
	{
		get
		{
			List<BarNestingGraphics> subbars = this.Subbars;

			return (subbars != null && subbars.Count > 0);
		}
	}

	#endregion


	#region "Constructors"

	public BarNestingObject()
	{
		this.type = ObjectType.BarNesting;

		barNestings = new Dictionary<int, BarNestingGraphics>();
	}

	public BarNestingObject(MainBarNestingGraphics mainBar) : this()
	{
		barNestings.Add(0, mainBar);
	}

	public BarNestingObject(StockProfileItemGraphics stock) : this()
	{
		this.stock = stock;
	}

	/// <summary>
	/// Chains to the base copy rather than this(), so the dictionary is only created when the
	/// source has one.
	/// </summary>
	public BarNestingObject(BarNestingObject clone) : base(clone)
	{
		if (clone.BarNestings != null)
		{
			barNestings = new Dictionary<int, BarNestingGraphics>();

			foreach (int key in clone.BarNestings.Keys)
			{
				// Each bar is cloned, so the copy and the source never share bar instances.
				barNestings.Add(key, (BarNestingGraphics)clone.BarNestings[key].Clone());
			}
		}
	}

	#endregion


	#region "Cloning"

	public override object Clone()
	{
		return new BarNestingObject(this);
	}

	public bool Equals(BarNestingObject other)
	{
		return (this == other);
	}

	public override bool Equals(object other)
	{
		return (other is BarNestingObject) && (this == (BarNestingObject)other);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public static bool operator ==(BarNestingObject left, BarNestingObject right)
	{
		// Casting to object compares references and avoids calling this operator again.
		if ((object)left == null && (object)right == null)
		{
			return true;
		}

		if ((object)left == null) return false;

		if ((object)right == null) return false;

		// Each collection must be null on both sides or on neither, have the same count, and have
		// every left key in the right with an equal value. For example, Parts {1:a, 2:b} against
		// {1:a, 3:b} has equal counts, but key 2 is missing on the right, so the result is false.
		if (((left.Parts != null) == (right.Parts != null)))
		{
			if ((left.Parts != null) && (right.Parts != null))
			{
				if (left.Parts.Count != right.Parts.Count) return false;

				foreach (int key in left.Parts.Keys)
				{
					if (right.Parts.ContainsKey(key))
					{
						// Casting both sides to EntityGraphics makes C# pick that type's !=
						// operator, since operators bind to the static type.
						if ((EntityGraphics)left.Parts[key] != (EntityGraphics)right.Parts[key]) return false;
					}
					else return false;
				}
			}
		}
		else return false;

		if (((left.CuttingItems != null) == (right.CuttingItems != null)))
		{
			if ((left.CuttingItems != null) && (right.CuttingItems != null))
			{
				if (left.CuttingItems.Count != right.CuttingItems.Count) return false;

				foreach (int key in left.CuttingItems.Keys)
				{
					if (right.CuttingItems.ContainsKey(key))
					{
						if (left.CuttingItems[key] != right.CuttingItems[key]) return false;
					}
					else return false;
				}
			}
		}
		else return false;

		if (((left.NestingItems != null) == (right.NestingItems != null)))
		{
			if ((left.NestingItems != null) && (right.NestingItems != null))
			{
				if (left.NestingItems.Count != right.NestingItems.Count) return false;

				foreach (int key in left.NestingItems.Keys)
				{
					if (right.NestingItems.ContainsKey(key))
					{
						if (left.NestingItems[key] != right.NestingItems[key]) return false;
					}
					else return false;
				}
			}
		}
		else return false;

		if ((EntityGraphics)left.Stock != (EntityGraphics)right.Stock)
		{
			return false;
		}

		if (((left.BarNestings != null) == (right.BarNestings != null)))
		{
			if ((left.BarNestings != null) && (right.BarNestings != null))
			{
				if (left.BarNestings.Count != right.BarNestings.Count) return false;

				foreach (int key in left.BarNestings.Keys)
				{
					if (right.BarNestings.ContainsKey(key))
					{
						if ((EntityGraphics)left.BarNestings[key] != (EntityGraphics)right.BarNestings[key]) return false;
					}
					else return false;
				}
			}
		}
		else return false;

		return true;
	}

	public static bool operator !=(BarNestingObject left, BarNestingObject right)
	{
		return !(left == right);
	}

	#endregion

}
