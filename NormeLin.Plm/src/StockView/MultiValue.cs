/*
 * Tracks one field across a set of objects. Inject adds an object and compares its value, read
 * through the getter, with the value seen so far; once two differ, the value becomes the empty
 * value and IsMulti turns true. Assigning Value clears IsMulti and pushes the new value to every
 * injected object through the setter. ObjectValue offers the same value untyped, mapping null to
 * the empty value on write and the multi state to DBNull.Value on read.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.StockView
{
    public class MultiValue<T, U>
    {
        /// <summary>
        /// False until the first Inject, which then takes the object's value without comparing.
        /// </summary>
        private bool hasValue;

        private List<U> objects = new List<U>();

        public bool IsMulti
        {
            get
            {
                return isMulti;
            }
        }

        /// <summary>
        /// A null or DBNull.Value assignment becomes the empty value; anything else is converted
        /// with Convert.ChangeType to T, or to its underlying type when T is Nullable, and throws
        /// when that conversion fails.
        /// </summary>
        public object ObjectValue
        {
            get
            {
                if (isMulti)
                {
                    return DBNull.Value;
                }
                return Value;
            }
            set
            {
                if (value.IsNullOrDbNull())
                {
                    Value = emptyValue;
                }
                else
                {
                    Type type = typeof(T);
                    Type underlyingType = type;
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        underlyingType = Nullable.GetUnderlyingType(type);
                    }
                    Value = (T)Convert.ChangeType(value, underlyingType);
                }
            }
        }

        private T currentValue;

        public T Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                // Setting the value it already holds does nothing while the objects match, so no
                // setter runs and IsMulti does not change.
                if (isMulti || !object.Equals(currentValue, value))
                {
                    // Once the value is multi, any assignment, even of the empty value, is written
                    // to all objects and ends the multi state.
                    currentValue = value;
                    isMulti = false;
                    foreach (U item in objects)
                    {
                        setter(item, currentValue);
                    }
                }
            }
        }

        private bool isMulti;

        private Action<U, T> setter;

        private Func<U, T> getter;

        private T emptyValue;

        /// <summary>
        /// defaultValue becomes the empty value, used both for a null assignment and for a field
        /// whose objects differ.
        /// </summary>
        public MultiValue(Action<U, T> set, Func<U, T> get, T defaultValue = default(T))
        {
            if (set == null)
            {
                throw new ArgumentNullException(lm.iwe(200338));
            }
            if (get == null)
            {
                throw new ArgumentNullException(lm.iwe(201712));
            }
            setter = set;
            getter = get;
            emptyValue = defaultValue;
        }

        /// <summary>
        /// Example with getter values 4, 4, 9: the first call takes 4, the second matches, the
        /// third sets IsMulti and resets the value to the empty value, and after that values are no
        /// longer compared. An object injected twice is listed twice and receives each assignment
        /// twice.
        /// </summary>
        public void Inject(U obj)
        {
            objects.Add(obj);
            T val = getter(obj);
            if (!hasValue)
            {
                currentValue = val;
                hasValue = true;
            }
            else if (!isMulti && !object.Equals(currentValue, val))
            {
                isMulti = true;
                currentValue = emptyValue;
            }
        }
    }
}
