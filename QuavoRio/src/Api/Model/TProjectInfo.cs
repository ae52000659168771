/*
 * Holds descriptive project data, including names, people, numbers, free-text info and dates,
 * together with a local directory, a server URI and a wrapped object read through Obj. Every
 * setter stores its value unchanged, so unassigned members read null. The only constructor takes
 * the wrapped object, so an instance cannot be created without passing one, though null is
 * accepted.
 */
using QuavoRio.Api.Model;
using System;
using System.IO;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TProjectInfo : IProjectInfo, ITekla
    {
        /// <summary>
        /// Set by the constructor. Obj has no setter, so the wrapped object stays fixed unless
        /// other code in this class or a subclass assigns it.
        /// </summary>
        protected object obj;
        private string address;
        private string builder;
        private string description;
        private string designer;
        /// <summary>
        /// The dates are plain strings, and nothing parses them or compares StartDate with EndDate.
        /// Any text is kept, including an end date that falls before the start date.
        /// </summary>
        private string endDate;
        private string info1;
        private string info2;
        /// <summary>
        /// Assigning a DirectoryInfo here does not touch the file system, so the directory need not
        /// exist.
        /// </summary>
        private DirectoryInfo modelSharingLocalPath;
        /// <summary>
        /// Stored as given; nothing checks that the URI is absolute or reachable.
        /// </summary>
        private Uri modelSharingServerPath;
        private string name;
        /// <summary>
        /// Backs the Object property.
        /// </summary>
        private string projectObject;
        private string projectNumber;
        private string startDate;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public virtual string Address
        {
            get
            {
                return address;
            }
            set
            {
                 address = value;
            }
        }
        public virtual string Builder
        {
            get
            {
                return builder;
            }
            set
            {
                 builder = value;
            }
        }
        public virtual string Description
        {
            get
            {
                return description;
            }
            set
            {
                 description = value;
            }
        }
        public virtual string Designer
        {
            get
            {
                return designer;
            }
            set
            {
                 designer = value;
            }
        }
        public virtual string EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                 endDate = value;
            }
        }
        public virtual string Info1
        {
            get
            {
                return info1;
            }
            set
            {
                 info1 = value;
            }
        }
        public virtual string Info2
        {
            get
            {
                return info2;
            }
            set
            {
                 info2 = value;
            }
        }
        public virtual DirectoryInfo ModelSharingLocalPath
        {
            get
            {
                return modelSharingLocalPath;
            }
            set
            {
                 modelSharingLocalPath = value;
            }
        }
        public virtual Uri ModelSharingServerPath
        {
            get
            {
                return modelSharingServerPath;
            }
            set
            {
                 modelSharingServerPath = value;
            }
        }
        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                 name = value;
            }
        }
        /// <summary>
        /// Returns the projectObject string, not the wrapped object; the wrapped object is read
        /// through Obj.
        /// </summary>
        public virtual string Object
        {
            get
            {
                return projectObject;
            }
            set
            {
                 projectObject = value;
            }
        }
        public virtual string ProjectNumber
        {
            get
            {
                return projectNumber;
            }
            set
            {
                 projectNumber = value;
            }
        }
        public virtual string StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                 startDate = value;
            }
        }
        public TProjectInfo(object obj)
        {
            this.obj = obj;
        }
    }
}
