/*
 * Adapts a Tekla ProjectInfo to the QuavoRio TProjectInfo base type. The string properties forward
 * to the inner object, giving string.Empty and dropping writes when it is null. The two model
 * sharing paths are not backed by it at all. The user property reads and writes and Modify forward
 * directly and return the API's success flag, without the null check the properties make. Only the
 * object constructor exists, so an instance always wraps whatever object was supplied.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Model;
    using System;
    using System.Collections;
    using System.IO;

    [Serializable]
    public class TProjectInfo : QuavoRio.Api.Model.TProjectInfo
    {
        public override string Address
        {
            get
            {
                // Every string property below follows this pattern: reads and writes go to the
                // ProjectInfo member of the same name, and string.Empty stands in for a missing
                // inner object.
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Address;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Address = value;
                }
            }
        }

        public override string Builder
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Builder;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Builder = value;
                }
            }
        }

        public override string Description
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Description;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Description = value;
                }
            }
        }

        public override string Designer
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Designer;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Designer = value;
                }
            }
        }

        public override string EndDate
        {
            get
            {
                // EndDate and StartDate are passed as strings in both directions. No parsing or
                // format check happens here.
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).EndDate;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).EndDate = value;
                }
            }
        }

        public override string Info1
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Info1;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Info1 = value;
                }
            }
        }

        public override string Info2
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Info2;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Info2 = value;
                }
            }
        }

        public override DirectoryInfo ModelSharingLocalPath
        {
            get
            {
                // Always returns null, whatever was set. The setter discards its value, and the
                // inner ProjectInfo is never consulted.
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
                // Like ModelSharingLocalPath, this always returns null and has a setter that
                // discards its value.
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
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Name;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Name = value;
                }
            }
        }

        public override string Object
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).Object;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).Object = value;
                }
            }
        }

        public override string ProjectNumber
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).ProjectNumber;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).ProjectNumber = value;
                }
            }
        }

        public override string StartDate
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ProjectInfo).StartDate;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ProjectInfo).StartDate = value;
                }
            }
        }

        /// <summary>
        /// If obj is null, the properties fall back to defaults but the methods throw
        /// NullReferenceException. If obj is some other type, the as casts yield null and every
        /// member that touches it throws.
        /// </summary>
        public TProjectInfo(object obj) : base(obj)
        {
        }

        public override bool GetDoubleUserProperties(ref Hashtable Values)
        {
            // The caller's Hashtable is passed by ref straight to the API, so whatever the API
            // stores in it or assigns to it is what the caller sees afterwards. The other two
            // Get...UserProperties methods work the same way.
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetDoubleUserProperties(ref Values);
        }

        public override bool GetIntegerUserProperties(ref Hashtable Values)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetIntegerUserProperties(ref Values);
        }

        public override bool GetStringUserProperties(ref Hashtable Values)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetStringUserProperties(ref Values);
        }

        public override bool GetUserProperty(string Name, ref double Value)
        {
            // The three GetUserProperty overloads differ only in the ref type, which C# requires
            // to match exactly. The type of the caller's variable therefore picks the double, int
            // or string form.
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref int Value)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetUserProperty(Name, ref Value);
        }

        public override bool GetUserProperty(string Name, ref string Value)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).GetUserProperty(Name, ref Value);
        }

        public override bool Modify()
        {
            // Modify is the only model operation this class overrides. It has no Insert, Delete or
            // Select override.
            return (obj as global::Tekla.Structures.Model.ProjectInfo).Modify();
        }

        public override bool SetUserProperty(string Name, double Value)
        {
            // Overload resolution on Value picks the API setter, so an int argument goes to the
            // int form rather than the double one.
            return (obj as global::Tekla.Structures.Model.ProjectInfo).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, int Value)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).SetUserProperty(Name, Value);
        }

        public override bool SetUserProperty(string Name, string Value)
        {
            return (obj as global::Tekla.Structures.Model.ProjectInfo).SetUserProperty(Name, Value);
        }
    }
}
