/*
 * Indexes generic per-part payloads by a four-level key of project, drawing, assembly and part
 * name, with each level a nested Dictionary created lazily on insertion. PartItem wraps a payload
 * together with its ProjectItemDescription. Every Add overload funnels into Add(PartItem<T>),
 * which walks or builds the levels and rejects a repeated key. The indexers and Contains walk the
 * same levels and stop at the first missing one. The job name travels inside the description but
 * never takes part in a key, so two items that differ only in job name collide.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Fenlenix.Job
{
    public class PartItem<T>
	{
        #region private data

        /// <summary>
        /// Holds what Copy() returned in the constructor rather than the caller's instance. Having
        /// no setter, it stays the one source of the key names that Add reads.
        /// </summary>
        private ProjectItemDescription projectItemDescription;

        private T data;

        #endregion

        #region public properities

        public ProjectItemDescription ProjectItemDescription
        {
            get { return this.projectItemDescription; }
        }

        public T Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Calling Copy() on a null argument throws NullReferenceException, so a description is
        /// required.
        /// </summary>
        public PartItem(ProjectItemDescription projectItemDescription)
        {
            this.projectItemDescription = projectItemDescription.Copy();
        }

        #endregion
    }

    public class PartItemList<T>
	{
        #region private data

        /// <summary>
        /// Keys run from the outside in: ProjectName, DrawingName, AssemblyName, PartName, and the
        /// innermost dictionary maps a part name to its PartItem. Dictionary rejects null keys, so
        /// a null name in any of these four positions throws ArgumentNullException on lookup or
        /// insertion.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>>> partList = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>>>();

        #endregion

        #region public properties

        /// <summary>
        /// Returns null rather than throwing when any level is missing, so callers must check the
        /// result. For example, a known project with an unknown drawing stops at the second level.
        /// </summary>
        public PartItem<T> this[ProjectItemDescription projectItemDescription]
        {
            get
            {
                Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>> levelDrawing=null;
                if (this.partList.ContainsKey(projectItemDescription.ProjectName))
                {
                    levelDrawing = this.partList[projectItemDescription.ProjectName];
                }
                else
                {
                    return null;
                }

                Dictionary<string, Dictionary<string, PartItem<T>>> levelAssembly = null;
                if (levelDrawing.ContainsKey(projectItemDescription.DrawingName))
                {
                    levelAssembly = levelDrawing[projectItemDescription.DrawingName];
                }
                else
                {
                    return null;
                }

                Dictionary<string, PartItem<T>> levelPart = null;
                if (levelAssembly.ContainsKey(projectItemDescription.AssemblyName))
                {
                    levelPart = levelAssembly[projectItemDescription.AssemblyName];
                }
                else
                {
                    return null;
                }

                if (levelPart.ContainsKey(projectItemDescription.PartName))
                {
                    return levelPart[projectItemDescription.PartName];
                }

                return null;
            }
        }

        /// <summary>
        /// jobName is only packed into the temporary description and the lookup ignores it, so any
        /// job name finds the item stored under the other four names.
        /// </summary>
        public PartItem<T> this[string projectName, string drawingName, string assemblyName, string partName, string jobName]
        {
            get { return this[new ProjectItemDescription(projectName, drawingName, assemblyName, partName, jobName)]; }
        }

        #endregion

        #region constructors

        public PartItemList()
        {
        }

        #endregion

        #region public functions

        /// <summary>
        /// Same walk as the indexer, but it returns false at the first missing level and needs no
        /// job name.
        /// </summary>
        public bool Contains(string projectName, string drawingName, string assemblyName, string partName)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>> levelDrawing = null;
            if (this.partList.ContainsKey(projectName))
            {
                levelDrawing = this.partList[projectName];
            }
            else
            {
                return false;
            }

            Dictionary<string, Dictionary<string, PartItem<T>>> levelAssembly = null;
            if (levelDrawing.ContainsKey(drawingName))
            {
                levelAssembly = levelDrawing[drawingName];
            }
            else
            {
                return false;
            }

            Dictionary<string, PartItem<T>> levelPart = null;
            if (levelAssembly.ContainsKey(assemblyName))
            {
                levelPart = levelAssembly[assemblyName];
            }
            else
            {
                return false;
            }

            return levelPart.ContainsKey(partName);
        }

        public void Add(string projectName, string drawingName, string assemblyName, string partName, string jobName, T data)
        {
            ProjectItemDescription projectItemDescription = new ProjectItemDescription(projectName, drawingName, assemblyName, partName, jobName);
            this.Add(projectItemDescription, data);
        }

        /// <summary>
        /// Wraps data in a new PartItem, whose constructor keeps a copy of the description, then
        /// inserts it through Add(PartItem&lt;T&gt;).
        /// </summary>
        public void Add(ProjectItemDescription projectItemDescription, T data)
        {
            PartItem<T> partItem = new PartItem<T>(projectItemDescription);
            partItem.Data = data;
            this.Add(partItem);
        }

        /// <summary>
        /// Creates any missing project, drawing or assembly level on the way down, then inserts the
        /// item under its part name. If that part name already exists in the same assembly,
        /// InvalidOperationException is thrown and the stored item is left unchanged.
        /// </summary>
        public void Add(PartItem<T> item)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>> levelDrawing = null;
            if (this.partList.ContainsKey(item.ProjectItemDescription.ProjectName))
            {
                levelDrawing = this.partList[item.ProjectItemDescription.ProjectName];
            }
            else
            {
                levelDrawing = new Dictionary<string, Dictionary<string, Dictionary<string, PartItem<T>>>>();
                this.partList.Add(item.ProjectItemDescription.ProjectName, levelDrawing);
            }

            Dictionary<string, Dictionary<string, PartItem<T>>> levelAssembly = null;
            if (levelDrawing.ContainsKey(item.ProjectItemDescription.DrawingName))
            {
                levelAssembly = levelDrawing[item.ProjectItemDescription.DrawingName];
            }
            else
            {
                levelAssembly = new Dictionary<string, Dictionary<string, PartItem<T>>>();
                levelDrawing.Add(item.ProjectItemDescription.DrawingName, levelAssembly);
            }

            Dictionary<string, PartItem<T>> levelPart = null;
            if (levelAssembly.ContainsKey(item.ProjectItemDescription.AssemblyName))
            {
                levelPart = levelAssembly[item.ProjectItemDescription.AssemblyName];
            }
            else
            {
                levelPart = new Dictionary<string, PartItem<T>>();
                levelAssembly.Add(item.ProjectItemDescription.AssemblyName, levelPart);
            }

            // Only the four names form the key. Adding P/D/A/X for job J1 and then P/D/A/X for job
            // J2 therefore throws on the second call.
            if (!levelPart.ContainsKey(item.ProjectItemDescription.PartName))
            {
                levelPart.Add(item.ProjectItemDescription.PartName, item);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Flattens all four levels into a new array with one element per stored part, in
        /// Dictionary enumeration order; an empty list yields an empty array.
        /// </summary>
        public PartItem<T>[] GetArray()
        {
            var result = new List<PartItem<T>>();
            foreach (var levelProject in this.partList)
            {
                foreach (var levelDrawing in levelProject.Value)
                {
                    foreach (var levelAssembly in levelDrawing.Value)
                    {
                        foreach (var levelPart in levelAssembly.Value)
                        {
                            result.Add(levelPart.Value);
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Lists each (project, part name) pair once, no matter how many drawings or assemblies
        /// hold that part name. For example, project P holding part X under D1/A1 and again under
        /// D2/A2 yields the single tuple (P, X), while part X in project Q yields a separate (Q,
        /// X).
        /// </summary>
        public Tuple<string, string>[] GetDistinctParts()
        {
            var partHash = new Dictionary<string, Dictionary<string, Tuple<string,string>>>();
            var result = new List<Tuple<string, string>>();

            foreach(var levelProject in this.partList)
            {
                // Per-project record of part names already emitted, so later occurrences within
                // the same project are skipped below.
                Dictionary<string, Tuple<string,string>> draw = null;

                if (partHash.ContainsKey(levelProject.Key))
                {
                    draw = partHash[levelProject.Key];
                }
                else
                {
                    draw = new Dictionary<string, Tuple<string,string>>();
                    partHash.Add(levelProject.Key, draw);
                }

                foreach (var levelDrawing in levelProject.Value)
                {
                    foreach (var levelAssembly in levelDrawing.Value)
                    {
                        foreach(var levelPart in levelAssembly.Value)
                        {
                            if (!draw.ContainsKey(levelPart.Key))
                            {
                                var newDrawing = new Tuple<string, string>(levelProject.Key, levelPart.Key);
                                draw.Add(levelPart.Key, newDrawing);
                                result.Add(newDrawing);
                            }
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// ToArray returns a snapshot of the top-level keys, so later calls to Add do not change
        /// the returned array.
        /// </summary>
        public string[] GetProjects()
        {
            return this.partList.Keys.ToArray();
        }

        #endregion
    }
}
