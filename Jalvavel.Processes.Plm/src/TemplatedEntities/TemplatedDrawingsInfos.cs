/*
 * Selects, for one source drawing, the drawing-table rows that name it as their source and turns
 * each into a ProjectEntity. The source name comes from the passed entity, unless the renamed set
 * holds an entry with the same DrawingId, whose name wins. Each entity returned is also recorded
 * in DrawingEntities with the value false.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedDrawingsInfos : TemplatedEntitiesInfos
    {
        /// <summary>
        /// Created on the first GetEntities call and never cleared, so it gathers entities over all
        /// calls; until then it and DrawingEntities are null.
        /// </summary>
        private Dictionary<ProjectEntity, bool> _drawingEntities;
        private HashSet<ProjectEntity> _templateDrawingsRenamed;
        private ProjectEntity[] _templateDrawingEntities;
        private Drawing_Table _drawingTable;

        public ProjectEntity[] TemplateDrawingEntities
        {
            get { return _templateDrawingEntities; }
            private set { _templateDrawingEntities = value; }
        }

        public Drawing_Table DrawingTable
        {
            get { return _drawingTable; }
            private set { _drawingTable = value; }
        }

        public Dictionary<ProjectEntity, bool> DrawingEntities { get { return _drawingEntities; } }

        public TemplatedDrawingsInfos(ProjectEntity[] templateDrawingEntities, Drawing_Table drawingTable, HashSet<ProjectEntity> templateDrawingsRenamed)
        {
            TemplateDrawingEntities = templateDrawingEntities;
            DrawingTable = drawingTable;
            _templateDrawingsRenamed = templateDrawingsRenamed;
        }

        public override List<ProjectEntity> GetEntities(ProjectEntity dwgSrc)
        {
            var entities = new List<ProjectEntity>();
            if (_drawingEntities == null) _drawingEntities = new Dictionary<ProjectEntity, bool>();

            if (DrawingTable != null && DrawingTable.Count > 0)
            {
                foreach (Drawing_Row row in DrawingTable)
                {
                    var dwgNameSrc = dwgSrc.DrawingName;
                    // A null or empty renamed set keeps the source entity's own DrawingName; an
                    // entry with the same DrawingId but a new name replaces it for the comparison
                    // below.
                    if (_templateDrawingsRenamed != null && _templateDrawingsRenamed.Count > 0)
                    {
                        // Change the DWG Source name to the current name for bindings/productions/... lists
                        var renamedDrawing = _templateDrawingsRenamed.FirstOrDefault(i => i.DrawingId == dwgSrc.DrawingId);
                        if (renamedDrawing != null) dwgNameSrc = renamedDrawing.DrawingName;
                    }

                    if (dwgNameSrc.ToStringValue(row.DWG_SRC.ToString()) == row.DWG_SRC.ToString())
                    {
                        var pe = row.ToProjectEntity();

                        // The entity stays unlocked when the row lacks a Lock property, not only
                        // when Lock is false.
                        pe.Lock = row.ContainProperty("Lock") && row["Lock"].ToBoolean();
                        // Dictionary.Add throws ArgumentException if an equal key was already
                        // recorded, for instance by an earlier call.
                        _drawingEntities.Add(pe, false);
                        entities.Add(pe);
                    }
                }
            }
            return entities;
        }
    }
}
