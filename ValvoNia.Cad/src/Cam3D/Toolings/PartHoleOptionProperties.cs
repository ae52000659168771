/*
 * Mutable holder for the settings of one drilling option: type, diameter, depth, side, step and
 * cone depth. An instance can start from defaults, be filled from a PartHoleOption, or be copied
 * from another instance. Clone goes through the copy constructor, so a clone carries the same six
 * values. GetHashCode mixes all six fields, so changing any property changes the hash in most
 * cases.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Classe contenant les informations sur une option de perçage.
    /// </summary>
    public sealed class PartHoleOptionProperties : ICloneable
    {
        private PartHoleOptionType type;
        private double diameter;
        private double depth;
        private double step;
        private PartHoleOptionSide side;
        private double coneDepth;

        #region Accesseurs
        public PartHoleOptionType Type { get => type; set => type = value; }
        public double Diameter { get => diameter; set => diameter = value; }
        public double Depth { get => depth; set => depth = value; }
        public PartHoleOptionSide Side { get => side; set => side = value; }
        /// <summary>
        /// Pas pour l'empilage de perçage avec broc (défonce)
        /// </summary>
        public double Step { get => step; set => step = value; }
        /// <summary>
        /// Profondeur de pénétration du cone du broc par rapport au point 0.0 dans le plan de travail
        /// </summary>
        public double ConeDepth { get => coneDepth; set => coneDepth = value; }
        #endregion
        /// <summary>
        /// Defaults are zero sizes, the Front side and the Unknown type.
        /// </summary>
        public PartHoleOptionProperties()
        {
            diameter = 0.0;
            depth = 0.0;
            side = PartHoleOptionSide.Front;
            type = PartHoleOptionType.Unknown;
            step = 0.0;
            coneDepth = 0.0;
        }
        /// <summary>
        /// Chains to the default constructor first, then overwrites all six fields, so none of the
        /// defaults survive.
        /// </summary>
        public PartHoleOptionProperties(PartHoleOption option) : this()
        {
            diameter = option.Diameter;
            depth = option.Depth;
            side = option.Side;
            type = option.Type;
            step = option.Step;
            coneDepth = option.ConeDepth;
        }
        /// <summary>
        /// Copies the six fields one by one.
        /// </summary>
        public PartHoleOptionProperties(PartHoleOptionProperties clone)
        {
            type = clone.Type;
            diameter = clone.Diameter;
            depth = clone.Depth;
            step = clone.Step;
            side = clone.Side;
            coneDepth = clone.ConeDepth;
        }

        #region Overrides
        public object Clone() { return new PartHoleOptionProperties(this); }
        /// <summary>
        /// Starts from 17 and, for each field in a fixed order, multiplies by 23 and adds that
        /// field's hash. The unchecked block lets overflow wrap instead of throwing. Because of the
        /// fixed order, swapping the diameter and depth values usually yields a different hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;

                hash = hash * 23 + type.GetHashCode();
                hash = hash * 23 + diameter.GetHashCode();
                hash = hash * 23 + depth.GetHashCode();
                hash = hash * 23 + side.GetHashCode();
                hash = hash * 23 + step.GetHashCode();
                hash = hash * 23 + coneDepth.GetHashCode();

                return hash;
            }
        }
        #endregion
    }
}
