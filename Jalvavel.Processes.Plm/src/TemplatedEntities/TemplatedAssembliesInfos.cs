/*
 * Collects, from an assembly table, the rows that match a given source assembly and turns them
 * into project entities. The constructor stores the table and an optional set of renamed
 * templates. GetEntities then takes the source assembly's name, or the renamed name when a renamed
 * entry has the same AssemblyId, and keeps each row that passes the ASS_SRC comparison. Each
 * entity it keeps is also recorded in AssemblyEntities, which lives across calls.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using Jalvavel.Processes.Base.Nesting;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedAssembliesInfos : TemplatedEntitiesInfos
    {
        /// <summary>
        /// Stays null until the first GetEntities call. After that it only grows, and each selected
        /// entity is added with the value false.
        /// </summary>
        private Dictionary<ProjectEntity, bool> assemblyEntities;
        private HashSet<ProjectEntity> templateAssembliesRenamed;
        private ProjectEntity[] templateAssemblyEntities;
        private Assembly_Table assemblyTable;

        public ProjectEntity[] TemplateAssemblyEntities
        {
            get { return templateAssemblyEntities; }
            private set { templateAssemblyEntities = value; }
        }
        public Assembly_Table AssemblyTable
        {
            get { return assemblyTable; }
            private set { assemblyTable = value; }
        }
        public Dictionary<ProjectEntity, bool> AssemblyEntities => assemblyEntities;

        public TemplatedAssembliesInfos(ProjectEntity[] templateAssemblyEntities, Assembly_Table assemblyTable, HashSet<ProjectEntity> templateAssembliesRenamed)
        {
            TemplateAssemblyEntities = templateAssemblyEntities;
            AssemblyTable = assemblyTable;
            this.templateAssembliesRenamed = templateAssembliesRenamed;
        }

        public override List<ProjectEntity> GetEntities(ProjectEntity assSrc)
        {
            var projectEntities = new List<ProjectEntity>();
            if (assemblyEntities == null)
                assemblyEntities = new Dictionary<ProjectEntity, bool>();
            // A null table makes this expression null, so the test is false and an empty list is
            // returned. An empty table also gives an empty list.
            if (AssemblyTable?.Count > 0)
            {
                foreach (Assembly_Row ass_Row in AssemblyTable)
                {
                    string asmName = assSrc.AssemblyName;
                    if (templateAssembliesRenamed != null && templateAssembliesRenamed.Count > 0)
                    {
                        // If several renamed entries share this AssemblyId, which one is taken
                        // depends on HashSet enumeration order.
                        var renamedAssembly = templateAssembliesRenamed.FirstOrDefault(i => i.AssemblyId == assSrc.AssemblyId);
                        if (renamedAssembly != null)
                            asmName = renamedAssembly.AssemblyName;
                    }
                    if (asmName.ToStringValue(ass_Row.ASS_SRC.ToString()) == ass_Row.ASS_SRC.ToString())
                    {
                        var projectEntity = ass_Row.ToProjectEntity();
                        // Lock is true only when the row has a LOC property and that value
                        // converts to true. A row without LOC gives false.
                        projectEntity.Lock = ass_Row.ContainProperty(@"LOC") && ass_Row[@"LOC"].ToBoolean();
                        assemblyEntities.Add(projectEntity, false);
                        projectEntities.Add(projectEntity);
                    }
                }
            }

            return projectEntities;
        }
    }
}
