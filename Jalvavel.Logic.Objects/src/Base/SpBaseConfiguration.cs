/*
 * Base for configuration classes whose property values come from outside. A property getter calls
 * GetParamValue, which raises ParamValueRequired to get the parameter's metadata and stored value,
 * and then converts that value to the property's type. LoadParameters raises
 * LoadParametersRequired so that a subscriber can load a named set of parameters.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.CodeDom;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Logic.Objects.Base
{
    public abstract class SpBaseConfiguration : SolveVanBaseConfiguration, ILogicObject
    {
        #region Public Events

        /// <summary>
        /// The handler returns a tuple: Item1 carries ParamName and DefaultValue, Item2 carries the
        /// PropertyType, and Item3 carries the stored value.
        /// </summary>
        public event ParamValueRequiredEventHandler ParamValueRequired;

        public event LoadParametersRequiredEventHandler LoadParametersRequired;

        #endregion Public Events

        #region Protected Methods

        /// <summary>
        /// Return param, propertyName must have implement ParamInitializer Attribute
        /// </summary>
        protected T GetParamValue<T>([CallerMemberName] string propertyName = null)
        {
            // A blank name or a missing subscriber leaves default(T) as the result.
            // CallerMemberName fills propertyName when the method is called from a getter.
            T returnValue = default(T);
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                if (ParamValueRequired != null)
                {
                    var paramInfo = ParamValueRequired(this, propertyName);
                    object srcValue = paramInfo.Item3;
                    // A null stored value falls back to the parameter's DefaultValue.
                    if (srcValue == null)
                    {
                        srcValue = paramInfo.Item1.DefaultValue;
                    }
                    // The branch is chosen by the property's declared type, not by T. The enum
                    // branch casts the boxed enum straight to T, so T must be that enum type.
                    if (paramInfo.Item2.PropertyType.IsEnum)
                    {
                        returnValue = (T)Enum.ToObject(paramInfo.Item2.PropertyType, srcValue.ToInt32());
                    }
                    else if (paramInfo.Item2.PropertyType == typeof(bool))
                    {
                        returnValue = (T)Convert.ChangeType(srcValue.ToBoolean(false), typeof(T));
                    }
                    else if (paramInfo.Item2.PropertyType == typeof(int))
                    {
                        returnValue = (T)Convert.ChangeType(srcValue.ToInt32(0), typeof(T));
                    }
                    else if (paramInfo.Item2.PropertyType == typeof(double))
                    {
                        returnValue = (T)Convert.ChangeType(srcValue.ToDouble(), typeof(T));
                    }
                    else if (paramInfo.Item2.PropertyType == typeof(string))
                    {
                        // If the upper-cased ParamName contains the text returned by h.buk(14862),
                        // a non-blank value goes through StringFunctions.AddSlashToDirectory and
                        // is returned at once. Otherwise the value is trimmed like any other
                        // string.
                        if (paramInfo.Item1.ParamName.ToUpper().Contains(h.buk(14862)))
                        {
                            if (srcValue != null)
                            {
                                if (!string.IsNullOrWhiteSpace(srcValue.ToTrim()))
                                {
                                    returnValue = (T)Convert.ChangeType(StringFunctions.AddSlashToDirectory(srcValue.ToString()), typeof(T));
                                    return returnValue;
                                }
                            }
                            returnValue = (T)Convert.ChangeType(srcValue.ToTrim(), typeof(T));
                        }
                        else
                        {
                            returnValue = (T)Convert.ChangeType(srcValue.ToTrim(), typeof(T));
                        }
                    }
                    else throw new ArgumentOutOfRangeException(h.buk(14908));
                }
            }
            return returnValue;
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Raises LoadParametersRequired with the requested property names. If there is no
        /// subscriber, the call does nothing.
        /// </summary>
        public void LoadParameters(params string[] paramPropertyNames)
        {
            if (LoadParametersRequired != null)
            {
                LoadParametersRequired(this, paramPropertyNames);
            }
        }

        #endregion Public Methods
    }
}
