/*
 * Holds four authorisation settings for an item: an optional R90 flag, an optional UManagement, an
 * optional NestingType and a force-R90 flag. All four are set only by the constructor and read
 * back through getters. Equals, the IEquatable method and == all compare every one of the four
 * values, while != is the negation of ==.
 */
using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm {
    public class ItemAutorisatioArgs : IEquatable<ItemAutorisatioArgs> {
        #region Field

        private bool _forceR90Enabled;
        private bool? _r90;
        private UManagement? _uManagement;
        /// <summary>
        /// The constructor always assigns this field, so this starting value never survives
        /// construction, not even when null is passed in.
        /// </summary>
        private NestingType? _nestingType = ValvoNia.Base.Enums.NestingType.R90;

        #endregion Field

        #region Constructors

        public ItemAutorisatioArgs(bool? r90, UManagement? uManagement, NestingType? nestingType,
            bool forceR90Enabled) {
            _r90 = r90;
            _uManagement = uManagement;
            _nestingType = nestingType;
            _forceR90Enabled = forceR90Enabled;
        }

        #endregion Constructors

        #region Properties

        public bool? R90 {
            get {
                return _r90;
            }
        }

        public UManagement? UManagement {
            get {
                return _uManagement;
            }
        }

        public NestingType? NestingType {
            get {
                return _nestingType;
            }
        }

        public bool ForceR90Enabled {
            get {
                return _forceR90Enabled;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Any object that is not an ItemAutorisatioArgs, including null, gives false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is ItemAutorisatioArgs item) {
                // Lifted nullable comparison: two nulls count as equal, and null against a value
                // counts as unequal, so (null, ...) and (false, ...) differ.
                return (R90 == item.R90)
                    && (UManagement == item.UManagement)
                    && (NestingType == item.NestingType)
                    && (item.ForceR90Enabled == ForceR90Enabled);
            }
            return false;
        }

        public override int GetHashCode() {
            // Only R90 feeds the hash. Equal objects therefore share a hash, but objects that
            // differ only in the other three fields all collide. A null R90 hashes to 0.
            return R90.GetHashCode();
        }

        #endregion Methods

        #region IEquatable<ItemAutorisatioArgs> Membres

        /// <summary>
        /// Explicit implementation, reached only through an IEquatable reference; it reuses the
        /// object override so both paths give the same result.
        /// </summary>
        bool IEquatable<ItemAutorisatioArgs>.Equals(ItemAutorisatioArgs other) {
            return Equals(other);
        }

        #endregion IEquatable<ItemAutorisatioArgs> Membres

        #region Operator

        public static bool operator ==(ItemAutorisatioArgs obj1, ItemAutorisatioArgs obj2) {
            // The casts to object make these reference null checks, so they do not call this
            // operator again and recurse.
            if ((object)obj1 == null && (object)obj2 == null) {
                return true;
            }
            else if ((object)obj1 == null || (object)obj2 == null) {
                return false;
            }
            else {
                return obj1.Equals(obj2);
            }
        }

        public static bool operator !=(ItemAutorisatioArgs obj1, ItemAutorisatioArgs obj2) {
            // Defined through == so both operators always agree, including on nulls.
            return (obj1 == obj2) == false;
        }

        #endregion Operator
    }
}
