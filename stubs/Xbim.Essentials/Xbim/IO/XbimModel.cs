// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Xbim.Ifc2x3.ActorResource;
    using Xbim.Ifc2x3.Kernel;
    using Xbim.Ifc2x3.UtilityResource;
    using Xbim.XbimExtensions;

    /// <summary>
    /// An IFC model held in memory: the entities read from an IFC (STEP) file, queried by type.
    /// </summary>
    public class XbimModel : IDisposable
    {
        private readonly List<PersistIfcEntity> instances = new List<PersistIfcEntity>();
        private readonly Dictionary<Type, object> byType = new Dictionary<Type, object>();

        public IfcFileHeader Header { get; private set; } = new IfcFileHeader();

        /// <summary>The file the model was loaded under (the .xbim name given to CreateFrom).</summary>
        public string DatabaseName { get; private set; }

        public IfcProject IfcProject => this.OfType<IfcProject>().FirstOrDefault();

        public IfcPersonAndOrganization DefaultOwningUser { get; set; }

        public IfcApplication DefaultOwningApplication { get; set; }

        /// <summary>
        /// Reads the IFC file importFrom into the model, which takes xbimDbName as its database name. Returns false if
        /// the file cannot be read.
        /// </summary>
        public bool CreateFrom(string importFrom, string xbimDbName, ReportProgressDelegate progDelegate, bool keepOpen, bool cacheEntities)
        {
            this.Close();
            this.DatabaseName = xbimDbName;
            if (string.IsNullOrEmpty(importFrom) || !File.Exists(importFrom))
            {
                return false;
            }

            this.Header = IfcStepReader.Read(File.ReadAllText(importFrom), this, progDelegate);
            return true;
        }

        /// <summary>Opens the model again from its file (an IFC STEP file).</summary>
        public void Open(string fileName, XbimDBAccess accessMode, ReportProgressDelegate progDelegate)
        {
            this.Close();
            this.DatabaseName = fileName;
            this.Header = IfcStepReader.Read(File.ReadAllText(fileName), this, progDelegate);
        }

        public void Close()
        {
            this.instances.Clear();
            this.byType.Clear();
        }

        /// <summary>Opens a transaction; the model is held in memory, so changes stand as they are made.</summary>
        public XbimReadWriteTransaction BeginTransaction()
        {
            return new XbimReadWriteTransaction();
        }

        internal void Add(PersistIfcEntity entity, int label)
        {
            entity.EntityLabel = label;
            entity.ModelOf = this;
            this.instances.Add(entity);
            this.byType.Clear();
        }

        /// <summary>The instances of type T, kept per type until the model changes.</summary>
        internal List<T> OfType<T>()
        {
            object list;
            if (!this.byType.TryGetValue(typeof(T), out list))
            {
                list = this.instances.OfType<T>().ToList();
                this.byType[typeof(T)] = list;
            }

            return (List<T>)list;
        }

        /// <summary>
        /// Checks the entities of the model: every rooted entity has a GlobalId, and no two share one. Writes one line
        /// per fault to tw and returns the number of faults.
        /// </summary>
        public int Validate(TextWriter tw, ValidationFlags validateFlags)
        {
            int faults = 0;
            HashSet<string> ids = new HashSet<string>();
            foreach (IfcRoot root in this.instances.OfType<IfcRoot>())
            {
                string id = root.GlobalId.ToString();
                if (string.IsNullOrEmpty(id))
                {
                    tw.WriteLine("#" + root.EntityLabel + " " + root.GetType().Name + ": GlobalId is missing");
                    faults++;
                }
                else if (!ids.Add(id))
                {
                    tw.WriteLine("#" + root.EntityLabel + " " + root.GetType().Name + ": GlobalId " + id + " is not unique");
                    faults++;
                }
            }

            return faults;
        }

        public void Dispose()
        {
            this.Close();
        }
    }
}
