/*
 * Selects, for one source part, the part-table rows that name it as their source and turns each
 * into a ProjectEntity. The source name is the part's previous standard product name, else its
 * part name, unless the renamed set holds an entry with the same PartId, whose name wins. Each
 * entity returned is also recorded in PartEntities with the value false.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Nesting;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedPartsInfos : TemplatedEntitiesInfos
    {
        /// <summary>
        /// Created on the first GetEntities call and never cleared, so it gathers entities over all
        /// calls; until then it and PartEntities are null.
        /// </summary>
        private Dictionary<ProjectEntity, bool> _partEntities;
        private HashSet<ProjectEntity> _templatePartsRenamed;
        private ProjectEntity[] _templatePartEntities;
        private Part_Table _templatedPartsTable;

        public ProjectEntity[] TemplatePartEntities
        {
            get { return _templatePartEntities; }
            private set { _templatePartEntities = value; }
        }
        public Part_Table TemplatedPartsTable
        {
            get { return _templatedPartsTable; }
            private set { _templatedPartsTable = value; }
        }
        public Dictionary<ProjectEntity, bool> PartEntities { get { return _partEntities; } }

        public TemplatedPartsInfos(ProjectEntity[] templatePartEntities, Part_Table templatedPartsTable, HashSet<ProjectEntity> templatePartsRenamed)
        {
            TemplatePartEntities = templatePartEntities;
            TemplatedPartsTable = templatedPartsTable;
            _templatePartsRenamed = templatePartsRenamed;
        }

        public override List<ProjectEntity> GetEntities(ProjectEntity pceSrc)
        {
            var entities = new List<ProjectEntity>();
            if (_partEntities == null) _partEntities = new Dictionary<ProjectEntity, bool>();

            if (TemplatedPartsTable != null && TemplatedPartsTable.Count > 0)
            {
                foreach (Part_Row row in TemplatedPartsTable)
                {
                    // A part with previous standard name A and part name B is matched as A;
                    // PartName counts only when the previous name is null.
                    var pceNameSrc = (pceSrc.PreviousStandardProductName ?? pceSrc.PartName);
                    // A renamed entry with the same PartId overrides both names above; a null or
                    // empty set leaves them untouched.
                    if (_templatePartsRenamed != null && _templatePartsRenamed.Count > 0)
                    {
                        // Change the PCE Source name to the current name for bindings/productions/... lists
                        var renamedPart = _templatePartsRenamed.FirstOrDefault(i => i.PartId == pceSrc.PartId);
                        if (renamedPart != null) pceNameSrc = renamedPart.PartName;
                    }

                    if (pceNameSrc.ToStringValue(row.PCE_SRC.ToString()) == row.PCE_SRC.ToString())
                    {
                        var pe = row.ToProjectEntity();
                        // The entity stays unlocked when the row lacks a Lock property, not only
                        // when Lock is false.
                        pe.Lock = row.ContainProperty("Lock") && row["Lock"].ToBoolean();

                        // Dictionary.Add throws ArgumentException if an equal key was already
                        // recorded, for instance by an earlier call.
                        _partEntities.Add(pe, false);
                        entities.Add(pe);
                    }
                }
            }
            return entities;
        }
    }

}
