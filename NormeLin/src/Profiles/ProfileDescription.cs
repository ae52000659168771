/*
 * Describes which dimensions a profile category allows, and stores one value per dimension.
 * ProfileDescription checks each assignment against a ProfileDimDescriptionList, a keyed
 * collection whose key is the dimension itself, and puts accepted values in a dictionary.
 * ProfileDimDescription<T> gives a dimension its data type, editability and default value; the
 * double and byte-array subclasses fix the type and default. Descriptions compare equal by
 * dimension alone, so a list can hold at most one description per dimension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using NormeLin.Lib;
using NormeLin.Lib.Enums;
using System.Collections.ObjectModel;

namespace NormeLin.Profiles
{
    [Serializable()]
    public partial class ProfileDescription
    {
        /// <summary>
        /// Lists the allowed dimensions; the indexer and Contains consult it, while valueDic holds
        /// only dimensions that have been assigned.
        /// </summary>
        private ProfileDimDescriptionList dimDescriptionList;

        private Dictionary<ProfileDim, IProfileDimValue> valueDic;

        /// <summary>
        /// Returns a new array of the dimensions that currently have a value, not of every allowed
        /// dimension. An allowed dimension that was never assigned is missing here but still passes
        /// Contains. Order follows dictionary enumeration.
        /// </summary>
        public ProfileDim[] Dims
        {
            get
            {
                return valueDic.Keys.ToArray();
            }
        }

        /// <summary>
        /// Write-only. Assigning to an allowed dimension adds it, or replaces its earlier value.
        /// Assigning to a dimension the category doesn't list throws ArgumentOutOfRangeException
        /// naming the dimension and category, and valueDic is left unchanged.
        /// </summary>
        public IProfileDimValue this[ProfileDim dim]
        {
            set
            {
                if (dimDescriptionList.Contains(dim))
                {
                    if (valueDic.ContainsKey(dim))
                        valueDic[dim] = value;
                    else
                        valueDic.Add(dim, value);
                }
                else
                    throw new ArgumentOutOfRangeException("dim", String.Format("{0} is not available for the type of profile {1}", dim, Category));
            }
        }

        private ProfileCategory category;
        private UnitSystem unit;


        public ProfileCategory Category
        {
            get
            {
                return category;
            }
            private set
            {
                category = value;
            }
        }

        public UnitSystem Unit
        {
            get
            {
                return unit;
            }
            private set
            {
                unit = value;
            }
        }

        /// <summary>
        /// Tells whether the category allows the dimension, whether or not a value has been
        /// assigned to it yet.
        /// </summary>
        public bool Contains(ProfileDim dim)
        {
            return dimDescriptionList.Contains(dim);
        }

        public bool IsValid(out List<Tuple<ProfileDim, string>> validErrorList)
        {
            validErrorList = new List<Tuple<ProfileDim, string>>();

            return true;
        }
    }

    [Serializable()]
    public partial class ProfileDimDescription<T> : IProfileDimDescription
    {
        private ProfileDim dim;
        private bool editable;
        private ProfileDimType type;
        private T defaultValue;

        public ProfileDim Dim
        {
            get
            {
                return dim;
            }
            private set
            {
                dim = value;
            }
        }

        public bool Editable
        {
            get
            {
                return editable;
            }
            private set
            {
                editable = value;
            }
        }

        public ProfileDimType Type
        {
            get
            {
                return type;
            }
            private set
            {
                type = value;
            }
        }

        public T DefaultValue
        {
            get
            {
                return defaultValue;
            }
            private set
            {
                defaultValue = value;
            }
        }

        /// <summary>
        /// The hash comes from Dim only, matching Equals, so descriptions of the same dimension
        /// hash alike even when T differs.
        /// </summary>
        public override int GetHashCode()
        {
            return Dim.GetHashCode();
        }

        /// <summary>
        /// Any IProfileDimDescription with the same Dim counts as equal, whatever its type, default
        /// or editability.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is IProfileDimDescription && ((IProfileDimDescription)obj).Dim == Dim;
        }
    }

    [Serializable()]
    public class DoubleProfileDimDescription : ProfileDimDescription<double>
    {
        private bool allowNegativValue;

        public bool AllowNegativValue
        {
            get
            {
                return allowNegativValue;
            }
            private set
            {
                allowNegativValue = value;
            }
        }

        /// <summary>
        /// Fixes the type to Double and the default to 0. Negatives are refused unless
        /// allowNegativValue is true, and dimensions are editable unless told otherwise.
        /// </summary>
        public DoubleProfileDimDescription(ProfileDim dim, bool allowNegativValue = false, bool editable = true) : base(dim,  ProfileDimType.Double, 0, editable) 
        {
            // DoubleProfileDimValue reads this flag whenever its Value is set.
            AllowNegativValue = allowNegativValue;
        }
    }

    [Serializable()]
    public class ByteArrayProfileDimDescription : ProfileDimDescription<Byte[]>
    {
        /// <summary>
        /// The default is an empty array rather than null.
        /// </summary>
        public ByteArrayProfileDimDescription(ProfileDim dim, bool editable = true) : base(dim, ProfileDimType.ByteArray, new byte[0], editable)
        {
        }
    }

    [Serializable()]
    public class ProfileDimDescriptionList : KeyedCollection<ProfileDim, IProfileDimDescription>
    {
        public ProfileDimDescriptionList()
        { }

        /// <summary>
        /// Keys each description by its Dim. Contains(dim) and lookups therefore work by dimension,
        /// and KeyedCollection rejects a second description for the same dimension with
        /// ArgumentException.
        /// </summary>
        protected override ProfileDim GetKeyForItem(IProfileDimDescription item)
        {
            return item.Dim;
        }
    }
}
