/*
 * Generic base for a run parameter that keeps a current value next to the default it started with;
 * subclasses supply the text form through GetStringValue, which ToString returns.
 */
using System;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs
{
    abstract class BaseParam<T> : IParam
    {
        private bool _optional;
        private T _value;
        private T _defaultValue;

        public abstract String GetStringValue();
       
        public T Value
        {
            get => _value;
            set
            {
                _value = value;
            }
        }

        public T DefaultValue => _defaultValue;

        public bool Optional => _optional;

        public BaseParam(T defaultValue, bool optional)
        {
            _value = defaultValue;
            _defaultValue = defaultValue;
            _optional = optional;
        }

        /// <summary>
        /// Uses object.Equals, so value types compare by value and a null current value with a null
        /// default counts as equal.
        /// </summary>
        public bool IsDefault()
        {
            if (Equals(_value, _defaultValue))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return GetStringValue();
        }
    }
}
