/*
 * Pairs an enum value with a second enum value that acts as a filter key. It exposes the same
 * name, text and integer value as the unfiltered item. HasFilter is always true, so ApplyFilter
 * removes the item unless its FilterInt equals the value of the item chosen as filter. Items can
 * be built empty, with a value only, or with a filter and a value, and only the last constructor
 * sets the filter.
 */
namespace ElnoRa
{
    using ValvoNia.Base;
    using System;

    public abstract class SpComboBoxDataFilteredItem<TEnum, TFilter> : SolveVanComboBoxDataItem, ICloneable where TEnum: struct, IComparable, IFormattable, IConvertible where TFilter: struct, IComparable, IFormattable, IConvertible
    {
        private TEnum enumValue = default(TEnum);
        /// <summary>
        /// Stays at the zero filter member unless the two-argument constructor runs, so a
        /// value-only item passes ApplyFilter only when the chosen item's ValueInt is 0.
        /// </summary>
        private TFilter filterValue = default(TFilter);
        protected bool translates = false;

        public SpComboBoxDataFilteredItem()
        {
        }

        public SpComboBoxDataFilteredItem(TEnum value)
        {
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException("TEnum must be an enumerated type");
            }
            this.enumValue = value;
        }

        /// <summary>
        /// TFilter is checked before TEnum, and nothing is assigned until both checks pass, so a
        /// failed check leaves no half-built item.
        /// </summary>
        public SpComboBoxDataFilteredItem(TFilter filter, TEnum value)
        {
            if (!typeof(TFilter).IsEnum)
            {
                throw new ArgumentException("TFilter must be an enumerated type");
            }
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException("TEnum must be an enumerated type");
            }
            this.filterValue = filter;
            this.enumValue = value;
        }

        public abstract object Clone();

        public string Name
        {
            get
            {
                Type enumType = typeof(TEnum);
                if (!enumType.IsEnum)
                {
                    throw new ArgumentException("TEnum must be an enumerated type");
                }
                return Enum.GetName(enumType, this.enumValue);
            }
        }

        public string Text
        {
            get
            {
                Type enumType = typeof(TEnum);
                if (!enumType.IsEnum)
                {
                    throw new ArgumentException("TEnum must be an enumerated type");
                }
                if (this.Translates)
                {
                    return ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Traduction.GetTradEnumKeyWord(enumType, this.enumValue));
                }
                return this.Name;
            }
        }

        public TEnum Value
        {
            get
            {
                return this.enumValue;
            }
        }

        public int ValueInt
        {
            get
            {
                Type enumType = typeof(TEnum);
                if (!enumType.IsEnum)
                {
                    throw new ArgumentException("TEnum must be an enumerated type");
                }
                return (int)Enum.ToObject(enumType, this.enumValue);
            }
        }

        /// <summary>
        /// Always true, so every item of this type takes part in the filter comparison.
        /// </summary>
        public bool HasFilter
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The typed filter value; FilterInt is its integer form used by ApplyFilter.
        /// </summary>
        public TFilter Filter
        {
            get
            {
                return this.filterValue;
            }
        }

        public int FilterInt
        {
            get
            {
                Type enumType = typeof(TEnum);
                if (!enumType.IsEnum)
                {
                    throw new ArgumentException("TEnum must be an enumerated type");
                }
                // Converts the filter value by its numeric value into a TEnum object, then unboxes
                // that object as int. A filter member numbered 3 yields 3 when TEnum's underlying
                // type is int; with any other underlying type the unbox throws
                // InvalidCastException.
                return (int)Enum.ToObject(enumType, this.filterValue);
            }
        }

        public bool Translates
        {
            get
            {
                return this.translates;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
