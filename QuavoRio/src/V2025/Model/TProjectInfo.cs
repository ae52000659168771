/*
 * Exposes a Tekla ProjectInfo through the QuavoRio TProjectInfo API. The string properties copy
 * straight to and from the wrapped object, returning an empty string and ignoring writes when
 * nothing is wrapped. The user-property methods and Modify forward to the same object without that
 * fallback. The only constructor adopts the object the caller supplies, so no Tekla ProjectInfo is
 * created here.
 */
using System.Collections;
using System.IO;
using System;
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TProjectInfo : global::QuavoRio.Api.Model.TProjectInfo
    {

        public override string Address
        {
            // Every string property here follows this pattern: a null check on obj, then a cast to
            // the Tekla ProjectInfo. A wrapped object of another type therefore fails the cast on
            // first access.
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Address : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Address = value;
            }
        }

        public override string Builder
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Builder : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Builder = value;
            }
        }

        public override string Description
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Description : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Description = value;
            }
        }

        public override string Designer
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Designer : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Designer = value;
            }
        }

        public override string EndDate
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).EndDate : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).EndDate = value;
            }
        }

        public override string Info1
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Info1 : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Info1 = value;
            }
        }

        public override string Info2
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Info2 : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Info2 = value;
            }
        }

        public override DirectoryInfo ModelSharingLocalPath
        {
            get { return (DirectoryInfo)null; }
            set {  }
        }

        public override Uri ModelSharingServerPath
        {
            get { return (Uri)null; }
            set {  }
        }

        public override string Name
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Name : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Name = value;
            }
        }

        public override string Object
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Object : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Object = value;
            }
        }

        public override string ProjectNumber
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).ProjectNumber : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).ProjectNumber = value;
            }
        }

        public override string StartDate
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo)this.obj).StartDate : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ProjectInfo)this.obj).StartDate = value;
            }
        }

        /// <summary>
        /// There is no parameterless constructor, so the caller must supply the Tekla ProjectInfo
        /// to wrap.
        /// </summary>
        public TProjectInfo(object obj)
          : base(obj)
        {
        }

        /// <summary>
        /// The Hashtable is passed by ref straight to Tekla, which fills it, and whatever table
        /// Tekla leaves in Values is what the caller sees afterwards. These methods need a wrapped
        /// object and have no empty fallback like the properties.
        /// </summary>
        public override bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetDoubleUserProperties(ref Values);
        }

        public override bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetIntegerUserProperties(ref Values);
        }

        public override bool GetStringUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetStringUserProperties(ref Values);
        }

        /// <summary>
        /// The overload is chosen at compile time from the type of Value. A double variable reads a
        /// numeric property, an int variable an integer one, and a string variable a text one.
        /// </summary>
        public override bool GetUserProperty(string Name, ref double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).GetUserProperty(Name, ref Value);
        }

        /// <summary>
        /// The property setters only change the wrapped object. This forwarded call is the one that
        /// asks Tekla to apply them.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).Modify();
        }

        /// <summary>
        /// Literal arguments pick the overload too. SetUserProperty(name, 5) calls the int version
        /// and SetUserProperty(name, 5.0) the double one, so the literal's type decides which Tekla
        /// overload receives the value.
        /// </summary>
        public override bool SetUserProperty(string Name, double Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, int Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, string Value)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)this.obj).SetUserProperty(Name, Value);
        }
    }
}
