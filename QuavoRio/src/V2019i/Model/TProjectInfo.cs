/*
 * Exposes a Tekla ProjectInfo through the QuavoRio project-info API. The text properties read and
 * write the same-named Tekla properties, returning an empty string and dropping writes when obj is
 * null. The two model-sharing path properties never touch the Tekla object: they always return
 * null and discard assignments. The user-property methods and Modify forward directly to the Tekla
 * object with no null check and hand back its boolean result unchanged.
 */
using System;
using System.Collections;
using System.IO;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TProjectInfo : QuavoRio.Api.Model.TProjectInfo
    {
        /// <summary>
        /// Every string property below follows this pattern: cast obj to a Tekla ProjectInfo when
        /// present, otherwise return string.Empty. As a result, callers cannot tell an unattached
        /// instance from an empty field.
        /// </summary>
        public override string Address
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Address;
                else
                    return string.Empty;
            }
            // Assignments are dropped while obj is null, so a later read still yields an empty
            // string.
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
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder;
                else
                    return string.Empty;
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
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Description;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Description =value;
            }
        }
        public override string Designer
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer = value;
            }
        }
        /// <summary>
        /// EndDate is passed through as the text Tekla holds. No date parsing or validation happens
        /// here.
        /// </summary>
        public override string EndDate
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate;
                else
                    return string.Empty;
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
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1;
                else
                    return string.Empty;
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
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2 = value;
            }
        }
        /// <summary>
        /// Always returns null whatever obj is, and the setter ignores its value, so nothing
        /// assigned here is ever read back.
        /// </summary>
        public override DirectoryInfo ModelSharingLocalPath
        {
            get
            {
                return null;
            }
            set
            {}
        }
        /// <summary>
        /// Like ModelSharingLocalPath, it returns null every time and discards assignments.
        /// </summary>
        public override Uri ModelSharingServerPath
        {
            get
            {
                return null;
            }
            set { }
        }
        public override string Name
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Name;
                else
                    return string.Empty;
            }
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).Name = value;
            }
        }
        public override string Object
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).Object;
                else
                    return string.Empty;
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
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber;
                else
                    return string.Empty;
            }
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber = value;
            }
        }
        /// <summary>
        /// StartDate, like EndDate, stays a plain string with no conversion.
        /// </summary>
        public override string StartDate
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate;
                else
                    return string.Empty;
            }
            set {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate = value;
            }
        }

        /// <summary>
        /// This is the only constructor, and it wraps an existing object passed to the base. Unlike
        /// the position, profile, reference-model and surface-treatment wrappers, it has no
        /// parameterless constructor that creates a fresh Tekla object.
        /// </summary>
        public TProjectInfo(object obj) :base(obj)
        {}

        /// <summary>
        /// Lets Tekla fill the caller's Hashtable through the ref parameter. This requires obj to
        /// be set, because the cast result is dereferenced directly; a null obj raises a
        /// NullReferenceException.
        /// </summary>
        public override bool GetDoubleUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetDoubleUserProperties(ref Values);
        }

        /// <summary>
        /// Integer counterpart of the double variant. The Hashtable is passed by ref, so the Tekla
        /// call may fill or replace the caller's instance.
        /// </summary>
        public override bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetIntegerUserProperties(ref Values);
        }

        public override bool GetStringUserProperties(ref Hashtable Values)
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetStringUserProperties(ref Values);
        }

        /// <summary>
        /// The overload is chosen by the type of the ref argument: a double variable selects this
        /// one, an int variable the next. The result is written back through ref by the Tekla call.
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
        /// Forwards to Tekla's ProjectInfo.Modify and returns its result unchanged. Like the
        /// user-property methods, it requires obj to be set.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ProjectInfo)obj).Modify();
        }

        /// <summary>
        /// SetUserProperty overloads choose the stored type by the static type of Value. For
        /// example, passing 5 calls the int overload while 5.0 calls this double one.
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
