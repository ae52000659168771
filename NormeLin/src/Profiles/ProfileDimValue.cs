/*
 * Holds the value of one profile dimension, typed and checked by the dimension's description.
 * BaseProfileDimValue keeps the description, reports its type and starts from its default value.
 * DoubleProfileDimValue overrides the Value setter to refuse negatives unless its description
 * allows them, and adds an Auto flag. ByteArrayProfileDimValue adds nothing beyond fixing the
 * generic types. Instances are what ProfileDescription stores for each assigned dimension.
 */
using System;

namespace NormeLin.Profiles
{
    [Serializable()]
    public class DoubleProfileDimValue : BaseProfileDimValue<double, DoubleProfileDimDescription>
    {
        private bool auto;

        public bool Auto
        {
            get
            {
                return auto;
            }
            set
            {
                auto = value;
            }
        }

        public override double Value
        {
            get
            {
                return base.Value;
            }
            // For example, with AllowNegativValue false, setting -1.5 throws and the old value
            // stays, while 0 is accepted because the test is strictly below zero. NaN also passes,
            // since NaN < 0 is false.
            set
            {
                if (!Description.AllowNegativValue && value < 0)
                    throw new ArgumentOutOfRangeException("value", "Valeur négative non autorisée.");
                else
                    base.Value = value;
            }
        }

        public DoubleProfileDimValue(DoubleProfileDimDescription description) : base(description) {}
    }

    [Serializable()]
    public class ByteArrayProfileDimValue : BaseProfileDimValue<Byte[], ByteArrayProfileDimDescription>
    {
        public ByteArrayProfileDimValue(ByteArrayProfileDimDescription description) : base(description) {}
    }

    /// <summary>
    /// The constraint ties the two type parameters together, so DefaultValue is always a TValue and
    /// can seed the stored value.
    /// </summary>
    [Serializable()]
    public class BaseProfileDimValue<TValue, TDescription> : IProfileDimValue 
        where TDescription : ProfileDimDescription<TValue>
    {
        private TValue val;

        private TDescription description;

        public TDescription Description
        {
            get
            {
                return description;
            }
            private set
            {
                description = value;
            }
        }

        /// <summary>
        /// Read from the description on every call, so it always matches the description given to
        /// the constructor.
        /// </summary>
        public ProfileDimType Type
        {
            get
            {
                return Description.Type;
            }
        }

        public virtual TValue Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        public BaseProfileDimValue(TDescription description)
        {
            this.Description = description;
            // Writes the field directly instead of going through the virtual Value. The default
            // therefore skips any subclass check, such as the negative test for doubles.
            val = description.DefaultValue;
        }
    }
}
