/*
 * Wraps a Tekla Structures ProjectInfo held in the inherited obj field and exposes it through the
 * API TProjectInfo contract. Each string property casts obj to ProjectInfo and reads or writes the
 * library property of the same name. When no object is wrapped, reads fall back to an empty string
 * and writes are ignored. The user-property methods and Modify pass their arguments through
 * unchanged and return the library's bool result. Values set through the properties go onto the
 * wrapped object, and Modify calls that object's own Modify.
 */
using System;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    [System.Serializable]
    public class TProjectInfo : Api.Model.TProjectInfo
    {
        /// <summary>
        /// When obj is null the getter returns string.Empty rather than null, so callers can read
        /// an unwrapped instance without a null check. The setter drops the value in that case
        /// instead of throwing. The other string properties repeat this pattern.
        /// </summary>
        public override string Address
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Address : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Address = value;
            }
        }

        public override string Builder
        {
            get
            {
                return obj != null ?  ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder = value;
            }
        }

        public override string Description
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Description : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Description = value;
            }
        }

        public override string Designer
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer = value;
            }
        }

        /// <summary>
        /// The date comes through as the library's string with no parsing or format check.
        /// StartDate and EndDate therefore carry whatever text the model holds, or an empty string
        /// when nothing is wrapped.
        /// </summary>
        public override string EndDate
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate = value;
            }
        }

        public override string Info1
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1 : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1 = value;
            }
        }

        public override string Info2
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2 : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2 = value;
            }
        }

        public override System.IO.DirectoryInfo ModelSharingLocalPath
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override Uri ModelSharingServerPath
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override string Name
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Name : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Name = value;
            }
        }

        public override string Object
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).Object : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Object = value;
            }
        }

        public override string ProjectNumber
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber = value;
            }
        }

        public override string StartDate
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate = value;
            }
        }

        /// <summary>
        /// The argument goes to the base constructor. Every member here casts the inherited obj to
        /// ProjectInfo, so obj is expected to hold a ProjectInfo or null; any other type fails the
        /// cast with InvalidCastException.
        /// </summary>
        public TProjectInfo(object obj ) : base(obj)
        { }

        /// <summary>
        /// The caller's Hashtable is passed by reference for the wrapped ProjectInfo to fill, and
        /// the library's bool is returned as is. Unlike the properties, these methods have no null
        /// fallback: with obj null the call throws NullReferenceException.
        /// </summary>
        public override bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetDoubleUserProperties(ref Values);
        }

        public override bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetIntegerUserProperties(ref Values);
        }

        public override bool GetStringUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetStringUserProperties(ref Values);
        }

        /// <summary>
        /// Which overload runs depends on the static type of the ref variable. With int n = 0,
        /// GetUserProperty("X", ref n) picks the int form, and with a string variable it picks the
        /// string form. Each one calls the library overload of the same type.
        /// </summary>
        public override bool GetUserProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        /// <summary>
        /// Calls the wrapped object's Modify and returns its bool. Any values set earlier through
        /// this wrapper's setters are already on that object when this runs.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).Modify();
        }

        /// <summary>
        /// The overload follows the argument's static type. SetUserProperty("X", 5) takes the int
        /// form and 5.0 takes the double form, so a whole number written as 5 is stored through the
        /// int overload.
        /// </summary>
        public override bool SetUserProperty(string Name, double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }
    }
}
