/*
 * Builds one AdvTree row per nested part: the project becomes the node text and the other values
 * follow as cells in a fixed order. Length and width are formatted through a UnitConverter set to
 * the given unit. A small event-args type carries a changed object.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
namespace Jalvavel.Forms.Plm.Nesting
{

    internal class NodePart : Node
    {

        /// <summary>
        /// Cells must follow the tree's column order; when Param.bPhase is set, phase and job are
        /// inserted after assembly, shifting every later cell by two.
        /// </summary>
        public NodePart(string project, string part, string drawing, string assembly,
            string customer, string qty, string profile, string material,
            string treatment, double length, double width, Unite unit,
            string phase, string job, string profileOri = null, string materialOri = null)
        {
            string szTray = string.Empty;
            UnitConverter converter = new UnitConverter();
            converter.SP_Unite = unit;
            converter.SP_Type = MeasurementType.Length;

            base.Text = project;
            base.Cells.Add(new Cell(part));
            base.Cells.Add(new Cell(drawing));
            base.Cells.Add(new Cell(assembly));
            if (Param.bPhase)
            {
                base.Cells.Add(new Cell(phase));
                base.Cells.Add(new Cell(job));
            }
            base.Cells.Add(new Cell(customer));
            // A non-empty original value shows the current profile highlighted, followed by the
            // original in parentheses.
            if (!string.IsNullOrEmpty(profileOri))
                base.Cells.Add(new Cell("<font color='#ff0000'>" + profile + "<font color='black'>(" + profileOri + ")</font></font>"));
            else
                base.Cells.Add(new Cell(profile));
            if (!string.IsNullOrEmpty(materialOri))
                base.Cells.Add(new Cell("<font color='#ff0000'>" + material + "<font color='black'>(" + materialOri + ")</font></font>"));
            else
                base.Cells.Add(new Cell(material));
            base.Cells.Add(new Cell(treatment));
            base.Cells.Add(new Cell(qty));
            base.Cells.Add(new Cell(converter.SetVal(length)));
            // A zero or negative width still adds an empty cell, so the row always has the same
            // number of cells.
            if (width > 0d)
                szTray = converter.SetVal(width);
            base.Cells.Add(new Cell(szTray));
        }
    }
    /// <summary>
    /// The entity is set once in the constructor and exposed read-only.
    /// </summary>
    public class EntityChangedEventArgs
    {
        private object entity;
        public object Entity { get { return entity; } }
        public EntityChangedEventArgs(object entity)
        {
            this.entity = entity;
        }
    }
}
