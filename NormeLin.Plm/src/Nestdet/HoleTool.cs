/*
 * Models one hole-making tool as a value keyed by tool type, hole geometry and part plane, plus a
 * diameter and an optional length and width. Equality compares the key triple exactly and the
 * sizes within 0.01 through CompareFunctions. The hash uses only the key triple, so tools that
 * compare equal always hash alike. A set of trusquin values accumulates through AddTrusquin and is
 * carried into copies made by Copy or the copy constructor, which may also move the tool to
 * another plane. Quantity starts at 1 and stays publicly settable.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Tool used for a hole, defined by its type, geometry, plane and dimensions.
    /// </summary>
    public class HoleTool
    {
        /// <summary>
        /// Trusquins of the tool, used for counting purpose.
        /// </summary>
        private HashSet<Trusquin> trusquins = new HashSet<Trusquin>();

        // Tool type, hole geometry and plane of the tool
        private Tuple<ToolType, PartHoleGeometry, PartPlane> config;

        // Critical tool geometry params

        private double _diameter;

        /// <summary>
        /// The three key properties all read the tuple fixed at construction; nothing in this class
        /// reassigns config afterwards.
        /// </summary>
        public ToolType ToolType { get { return config.Item1; } }

        public PartHoleGeometry Geometry { get { return config.Item2; } }

        public PartPlane PartPlane { get { return config.Item3; } }
        
        public double Diameter
        {
            get { return _diameter; }
            private set
            {
                _diameter = value;
            }
        }

        private double? _length;
        // Used with rectangular hole
        private double? _width;

        public double? Length
        {
            get { return _length; }
            private set
            {
                _length = value;
            }
        }

        public double? Width
        {
            get { return _width; }
            private set
            {
                _width = value;
            }
        }

        private int _holeQty;


        public int Quantity
        {
            get { return _holeQty; }
            set
            {
                _holeQty = value;
            }
        }

        private bool _oppositePlane;

        public bool OppositePlane
        {
            get { return _oppositePlane; }
            private set { _oppositePlane = value; }
        }
        
        // METHODS /////////////////////////

        // Constructors
        public HoleTool(ToolType toolType, PartHoleGeometry geometry, PartPlane partPlane, double diameter, double? length = null,
            double? width = null, bool oppositePlane=false)
        {

            // Quantity starts at 1 here, while the copy constructor keeps the source's quantity
            // instead.
            config = new Tuple<ToolType, PartHoleGeometry, PartPlane>(toolType, geometry, partPlane);
            Diameter = diameter;
            
            Length = length;

            Quantity = 1;

            Width = width;

            // Validate inputs
            if (oppositePlane && partPlane != PartPlane.Horizontal && partPlane != PartPlane.Vertical)
            {
                // Only a Horizontal or Vertical plane may carry oppositePlane true; any other
                // plane with it set is rejected here, before OppositePlane is assigned.
                throw new ArgumentNullException("diameter");
            }

            OppositePlane = oppositePlane;
        }

        public HoleTool(HoleTool holeTool, PartPlane? partPlane = null) 
        {
            if (holeTool == null)
                throw new ArgumentNullException("holeTool");

            // The optional plane replaces the source's plane when given; tool type and geometry
            // are always taken from the source.
            config = new Tuple<ToolType, PartHoleGeometry, PartPlane>(holeTool.ToolType, holeTool.Geometry, partPlane != null ? partPlane.Value : holeTool.PartPlane);
            Quantity = holeTool.Quantity;
            Diameter = holeTool.Diameter;
            // Trusquin values are read out and re-added as new Trusquin objects, so this copy owns
            // its own set and later additions on either tool do not reach the other.
            AddTrusquin(holeTool.GetTrusquin());
            Length = holeTool.Length;
            Width = holeTool.Width;
            OppositePlane = holeTool.OppositePlane;
        }

        public double[] GetTrusquin()
        {
            // The order follows HashSet enumeration, which is unspecified, so positions in the
            // array carry no meaning.
            return trusquins.Select(val => val.Value).ToArray();
        }

        public int GetTrusquinCount() {

            return trusquins.Count;
        
        }

        /// <summary>
        /// Trusquins list is for counting purpose, so you can count mortises/cross holes  trusquins.
        /// 
        /// </summary>
        /// <param name="trusquinList"></param>
        /// <returns></returns>
        public bool AddTrusquin(IEnumerable<double> trusquinList)
        {
            // Every value is tried, without stopping at the first success. The result is true if
            // at least one value was added and false for an empty sequence. A null sequence throws
            // at the foreach.
            bool trusquinWasAdded = false;
            foreach (double val in trusquinList)
            {
                if (AddTrusquin(val))
                    trusquinWasAdded = true;
            }
            return trusquinWasAdded;


        }

        public bool AddTrusquin(double trusquin)
        {
            // Passes on HashSet.Add's result: false when an equal Trusquin is already held, as
            // judged by Trusquin's own equality.
            return trusquins.Add(new Trusquin(trusquin));
        }


        public HoleTool Copy(PartPlane? partPlane = null)
        {
            return new HoleTool(this, partPlane);
        }
        
        public override int GetHashCode()
        {
            // Diameter, length and width are compared with a tolerance in Equals, so hashing them
            // could give tolerance-equal tools different hashes. The exact-match triple avoids
            // that.
            return config.GetHashCode();
        }

       
        /// <summary>
        /// Trusquins are not compared.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(System.Object obj)
        {
            HoleTool holeToolQuery = obj as HoleTool;
            if (holeToolQuery == null)
                return false;

            // They must have SAME toolType
            // And same geom
            if (ToolType != holeToolQuery.ToolType || Geometry != holeToolQuery.Geometry)
                return false;

            // Comparison with precision
            // Take into account null values
            if (!CompareFunctions.EqualWithPrecision(Diameter, holeToolQuery.Diameter, 0.01)
                || PartPlane != holeToolQuery.PartPlane
                || !EqualityWithPrecision(Length, holeToolQuery.Length, 0.01)
                || !EqualityWithPrecision(Width, holeToolQuery.Width, 0.01))
                return false;

            // Quantity and OppositePlane play no part, so tools differing only in those compare
            // equal.
            return true;
        }

        private static bool EqualityWithPrecision(double? a, double? b, double precision)
        {
            // Two nulls count as equal and a single null as different. For example, Length null
            // against 20.0 returns false, so a tool without a length never equals one that has it.
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            return CompareFunctions.EqualWithPrecision(a.Value, b.Value, precision);

        }

    }
}
