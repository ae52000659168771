/*
 * Presents a project information record of the Tekla.Structures.Model library through the API's
 * TProjectInfo base type. The text fields forward straight to the library object, reading as
 * String.Empty and ignoring writes while none is wrapped. The user property methods and Modify
 * also cast obj and forward, but without that check, so they need a wrapped object. With no
 * parameterless constructor, each instance is built around an object handed in.
 */
using global::System;
using global::System.Collections;
using global::System.IO;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TProjectInfo : Api.Model.TProjectInfo
    {
        /// <summary>
        /// Whatever is passed becomes obj; if it is non-null but not a library ProjectInfo, the
        /// casts in the members below throw InvalidCastException.
        /// </summary>
        public TProjectInfo(object obj) : base(obj) { }

        public override String Address
        {
            get
            {
                // String.Empty here only signals that nothing is wrapped; a wrapped record with an
                // empty address reads the same.
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Address;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Address = value;
            }
        }

        public override String Builder
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder = value;
            }
        }

        public override String Description
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Description;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Description = value;
            }
        }

        public override String Designer
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer = value;
            }
        }

        /// <summary>
        /// The date travels as a plain string in both directions; this code neither parses nor
        /// checks its format.
        /// </summary>
        public override String EndDate
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate = value;
            }
        }

        public override String Info1
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1 = value;
            }
        }

        public override String Info2
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2 = value;
            }
        }

        public override DirectoryInfo ModelSharingLocalPath {
            get { return null; }
            set { }
        }

        public override Uri ModelSharingServerPath {
            get { return null; }
            set { }
        }

        public override String Name
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Name;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Name = value;
            }
        }

        public override String Object
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).Object;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).Object = value;
            }
        }
     
        public override String ProjectNumber
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber = value;
            }
        }

        public override String StartDate
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate = value;
            }
        }

        /// <summary>
        /// The Hashtable goes to the library by reference, so whatever the library stores in it or
        /// assigns to Values reaches the caller directly, and the boolean comes back as the library
        /// gives it. With obj null the call throws NullReferenceException.
        /// </summary>
        public override Boolean GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetDoubleUserProperties(ref Values);
        }

        public override Boolean GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetIntegerUserProperties(ref Values);
        }

        public override Boolean GetStringUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetStringUserProperties(ref Values);
        }

        /// <summary>
        /// The overload is picked at compile time by the type of the variable passed: a Double
        /// variable selects this one, an Int32 variable the next and a String variable the last.
        /// Each hands its ref straight through, so the library writes into the caller's own
        /// variable.
        /// </summary>
        public override Boolean GetUserProperty(String Name, ref Double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        public override Boolean GetUserProperty(String Name, ref Int32 Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        public override Boolean GetUserProperty(String Name, ref String Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
        }

        /// <summary>
        /// Like the user property methods, Modify needs a wrapped object and returns the library's
        /// boolean as it stands.
        /// </summary>
        public override Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).Modify();
        }

        /// <summary>
        /// The argument's static type picks the overload: SetUserProperty(name, 5) goes to the
        /// Int32 version and SetUserProperty(name, 5.0) to this Double version, which decides which
        /// library overload receives the value.
        /// </summary>
        public override Boolean SetUserProperty(String Name, Double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }

        public override Boolean SetUserProperty(String Name, Int32 Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }

        public override Boolean SetUserProperty(String Name, String Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
        }
    }
}
