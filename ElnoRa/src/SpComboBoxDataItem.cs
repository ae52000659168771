/*
 * Wraps one enum value as a combo-box item and exposes its member name, its display text and its
 * integer value. Translated text is used only when a derived class sets the protected translates
 * flag. The item never carries a filter, so ApplyFilter always keeps it.
 */
namespace ElnoRa
{
    using ValvoNia.Base;
    using System;

    public abstract class SpComboBoxDataItem<TEnum> : SolveVanComboBoxDataItem, ICloneable where TEnum: struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// The parameterless constructor leaves the zero value here and skips the enum check, which
        /// is why each property repeats that check.
        /// </summary>
        private TEnum enumValue = default(TEnum);
        protected bool translates = false;

        public SpComboBoxDataItem()
        {
        }

        /// <summary>
        /// Generic constraints cannot limit TEnum to enums, so the check happens at run time and
        /// throws ArgumentException for other structs.
        /// </summary>
        public SpComboBoxDataItem(TEnum value)
        {
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException("TEnum must be an enumerated type");
            }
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
                // Enum.GetName returns null for a value that matches no defined member, so Name
                // and ToString can be null and Find will not match such an item.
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
                    // Builds a translation key from the enum type and value, then looks up the
                    // translated word for that key.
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
                // Enum.ToObject returns a boxed enum, and the (int) unbox succeeds only when the
                // underlying type is int. An enum declared as byte throws InvalidCastException
                // here.
                return (int)Enum.ToObject(enumType, this.enumValue);
            }
        }

        /// <summary>
        /// A constant false and a FilterInt of -1 mark the item as unfiltered, so ApplyFilter never
        /// compares its FilterInt.
        /// </summary>
        public bool HasFilter
        {
            get
            {
                return false;
            }
        }

        public int FilterInt
        {
            get
            {
                return -1;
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
