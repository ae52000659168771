/*
 * Wraps the library ProjectInfo for the API TProjectInfo base. Text fields forward to the library
 * object; they read as an empty string and ignore writes when none is held. The two model-sharing
 * paths are not forwarded at all. User-property methods and Modify cast Obj directly, so they need
 * a held ProjectInfo, and the library's boolean result is passed back unchanged.
 */
using System;
using System.Collections;
using System.IO;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TProjectInfo : Api.Model.TProjectInfo
    {
        public override string Address
        {
            get
            {
                // Each text property follows this pattern: it reads through the cast library
                // object, gives string.Empty without one, and drops a set without one.
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Address;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Address = value;
            }
        }

        public override string Builder
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Builder;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Builder = value;
            }
        }

        public override string Description
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Description;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Description = value;
            }
        }

        public override string Designer
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Designer;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Designer = value;
            }
        }

        public override string EndDate
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).EndDate;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).EndDate = value;
            }
        }

        public override string Info1
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Info1;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Info1 = value;
            }
        }

        public override string Info2
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Info2;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Info2 = value;
            }
        }

        public override System.IO.DirectoryInfo ModelSharingLocalPath
        {
            get
            {
                // This is always null, whether or not a library object is held.
                return null;
            }
            // Writes are discarded, so a value set here is never read back.
            set
            {
            }
        }

        public override Uri ModelSharingServerPath
        {
            get
            {
                // Reads always give null and writes are discarded, as with the local path.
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
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Name;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Name = value;
            }
        }

        public override string Object
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).Object;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).Object = value;
            }
        }

        public override string ProjectNumber
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).ProjectNumber;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).ProjectNumber = value;
            }
        }

        public override string StartDate
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ProjectInfo)Obj).StartDate;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)Obj).StartDate = value;
            }
        }

        /// <summary>
        /// This is the only constructor and it takes an existing object, so every instance is built
        /// around an object supplied by the caller.
        /// </summary>
        public TProjectInfo(object obj) : base(obj) { }

        /// <summary>
        /// The caller's Hashtable is passed by ref straight to the library call, which can
        /// therefore replace the reference. No key or value is wrapped or converted on the way
        /// back.
        /// </summary>
        public override bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetDoubleUserProperties(ref Values);
        }

        /// <summary>
        /// This forwards by ref the same way as the double variant, for integer properties.
        /// </summary>
        public override bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetIntegerUserProperties(ref Values);
        }

        /// <summary>
        /// String properties use the same by-ref forwarding; what the table holds afterwards is
        /// decided by the library.
        /// </summary>
        public override bool GetStringUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetStringUserProperties(ref Values);
        }

        /// <summary>
        /// The compiler picks the overload from the type of Value, so the library is asked for the
        /// double, int or string form of Name that matches the caller's variable.
        /// </summary>
        public override bool GetUserProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).GetUserProperty(Name, ref Value);
        }

        /// <summary>
        /// Forwards to the library Modify and returns its result; unlike the property setters, it
        /// needs a held object.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).Modify();
        }

        /// <summary>
        /// Name and Value go to the library unchanged, and the returned flag is the library's own.
        /// </summary>
        public override bool SetUserProperty(string Name, double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).SetUserProperty(Name, Value);
        }

        /// <summary>
        /// A number passed as text picks this string overload rather than a numeric one.
        /// </summary>
        public override bool SetUserProperty(string Name, string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)Obj).SetUserProperty(Name, Value);
        }
    }
}
