namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Value type for one path element: two coordinates, a third double, start and stop flags and an
  /// integer, all public and mutable. Changing a field changes its hash, so an instance should not
  /// be changed while it is a key in a hashed collection.
  /// </summary>
  public class PathPpc
  {
    public double x;
    public double y;
    public double r;
    public bool stop;
    public bool start;
    public int m;

    /// <summary>
    /// The numeric fields keep their default of zero here.
    /// </summary>
    public PathPpc()
    { stop = start = false; }
    public PathPpc(double _x, double _y)
    {
      x = _x;
      y = _y;
      r = 0;
      stop = start = false;
      m = 0;
    }
    public PathPpc(double _x, double _y, bool _stop, bool _start) 
    {
      x = _x;
      y = _y;
      r = 0;
      stop = _stop;
      start = _start;
      m = 0;
    }
    public PathPpc(double _x, double _y, double _r) 
    {
      x = _x;
      y = _y;
      r = _r;
      stop = start = false;
      m = 0;
    }   
    public PathPpc(double _x, double _y, double _r, bool _stop, bool _start) 
    {
      x = _x;
      y = _y;
      r = _r;
      stop = _stop;
      start = _start;
      m = 0;
    }
    public PathPpc(double _x, double _y, int _m)
    {
      x = _x;
      y = _y;
      r = 0;
      stop = start = false;
      m = _m;
    }
    /// <summary>
    /// Copies every field, so the result is a separate instance that still compares equal to the
    /// original.
    /// </summary>
    public PathPpc(PathPpc elt)
    {
      x = elt.x;
      y = elt.y;
      r = elt.r;
      stop = elt.stop;
      start = elt.start;
      m = elt.m;
    }
    /// <summary>
    /// Equal when both are the same reference, or both are non-null with all six fields matching.
    /// The doubles are compared exactly, so 0.1 + 0.2 and 0.3 count as different.
    /// </summary>
    public static bool operator ==(PathPpc cmp1, PathPpc cmp2)
    {
      if (ReferenceEquals(cmp1, cmp2))
        return true;
      if (ReferenceEquals(cmp1, null) || ReferenceEquals(cmp2, null))
        return false;
      if (cmp1.x != cmp2.x)
        return false;
      if (cmp1.y != cmp2.y)
        return false;
      if (cmp1.r != cmp2.r)
        return false;
      if (cmp1.stop != cmp2.stop)
        return false;
      if (cmp1.start != cmp2.start)
        return false;

      return (cmp1.m == cmp2.m);
    }
    public static bool operator !=(PathPpc cmp1, PathPpc cmp2)
    {
      return !(cmp1 == cmp2);
    }

    public override bool Equals(object O)
    {
      if (O == null)
        return false;
      // An exact type check, so an instance of a derived type never equals a base instance, even
      // with the same fields.
      if (!(O.GetType() == GetType()))
        return false;
      return this == (PathPpc)O;
    }
    public override int  GetHashCode()
    {
        // XOR mixes the field hashes, so swapping x and y, or the start and stop flags, gives the
        // same hash. That is allowed because equal elements still always hash alike.
        return x.GetHashCode() ^ y.GetHashCode() ^
          r.GetHashCode() ^ start.GetHashCode() ^ stop.GetHashCode() ^ m.GetHashCode();
    }
  }

    /// <summary>
    /// Typed list over CollectionBase with value-based equality. Two collections are equal only
    /// when they hold equal elements in the same order.
    /// </summary>
    internal class PathPpcCollection : System.Collections.CollectionBase
    {
        public virtual void Add(PathPpc elt)
        {
            List.Add(elt);
        }
        public virtual PathPpc this[int Index]
        {
            get
            {
                return (PathPpc)this.List[Index];
            }
        }
        public bool Contains(PathPpc item)
        {
            // The underlying list compares items through the overridden Equals, so this finds a
            // value copy and not only the same reference.
            return (List.Contains(item));
        }
        public virtual void Insert(int i, PathPpc elt)
        {
            List.Insert(i, elt);
        }

        public static bool operator ==(PathPpcCollection cmp1, PathPpcCollection cmp2)
        {
            if (ReferenceEquals(cmp1, cmp2))
                return true;
            if (ReferenceEquals(cmp1, null) || ReferenceEquals(cmp2, null))
                return false;
            if (cmp1.Count != cmp2.Count)
                return false;

            for (int i = 0; i < cmp1.Count; i++)
            {
                // Uses the element operator, which also handles null entries at the same position.
                if (cmp1[i] != cmp2[i])
                    return false;
            }
            return true;
        }
        public static bool operator !=(PathPpcCollection cmp1, PathPpcCollection cmp2)
        {
            return !(cmp1 == cmp2);
        }
        public override bool Equals(object O)
        {
            if (O == null)
                return false;
            if (!(O.GetType() == GetType()))
                return false;
            return this == (PathPpcCollection)O;
        }
        public override int GetHashCode()
        {
          unchecked
          {
            // Starts from Count and folds in each element as hash * 31 + element hash, wrapping on
            // overflow. For two elements with hashes a and b this gives (2 * 31 + a) * 31 + b, and
            // a null element adds 0.
            int hash = Count;
            foreach (PathPpc elt in List)
              hash = hash * 31 + (ReferenceEquals(elt, null) ? 0 : elt.GetHashCode());
            return hash;
          }
        }
    }
}
