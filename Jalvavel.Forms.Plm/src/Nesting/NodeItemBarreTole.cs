/*
 * A tree node for one item placed on a nested bar or plate. It keeps the given values in read-only
 * properties, apart from the writable NedId, and shows them as cells. The project becomes the node
 * text. Cells follow in the order part, drawing, assembly, optional phase and job, customer,
 * length, width and quantity.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using DevComponents.AdvTree;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NodeItemBarreTole : Node
    {
        private Unite _unite;
        private int _nedId = -1;
        private string _project;
        private string _part;
        private string _drawing;
        private string _assembly;
        private string _customer;
        private double _length = 0.0;
        private double _width = 0.0;
        private string _phase;
        private string _job;

        public NodeItemBarreTole(string project, string part, string drawing, string assembly, string customer, string qty, double length, double width, Unite unit, string phase, string job, int nedId)
        {
            UnitConverter uc = default;
            string tmpl, tmpw;

            _nedId = nedId;

            _project = project;
            _part = part;
            _drawing = drawing;
            _assembly = assembly;
            _customer = customer;
            _length = length;
            _width = width;
            _unite = unit;
            _phase = phase;
            _job = job;

            // Length and width are formatted in the item's own unit; the converter is only used
            // inside the constructor.
            uc = new UnitConverter();
            uc.SP_Unite = unit;
            uc.SP_Type = MeasurementType.Length;

            this.Text = project;

            this.Cells.Add(new Cell(part));
            this.Cells.Add(new Cell(drawing));
            this.Cells.Add(new Cell(assembly));

            // Phase and job cells exist only when this parameter is on; otherwise customer and the
            // cells after it sit two positions earlier.
            if (Param.bPhase) {
                this.Cells.Add(new Cell(phase));
                this.Cells.Add(new Cell(job));
            }

            this.Cells.Add(new Cell(customer));

            // A length or width of zero or less shows a blank cell, while the Length and Width
            // properties keep the raw value.
            if (length > 0)
                tmpl = uc.SetVal(length);
			else
				tmpl = string.Empty;
			
			this.Cells.Add(new Cell(tmpl));

            if (width > 0)
                tmpw = uc.SetVal(width);
			else
				tmpw = string.Empty;
			
			this.Cells.Add(new Cell(tmpw));

			this.Cells.Add(new Cell(qty));
        }

        /// <summary>
        /// This is the only writable property, so the id can be replaced after the node is built.
        /// </summary>
        public int NedId
        {
            get { return _nedId; }
            set { _nedId = value; }
        }

        public string Project
        {
            get { return _project; }
        }

        public string Part
        {
            get { return _part; }
        }

        public string Drawing
        {
            get { return _drawing; }
        }

        public string Assembly
        {
            get { return _assembly; }
        }

        public string Customer
        {
            get { return _customer; }
        }

        public double Length
        {
            get { return _length; }
        }

        public double Width
        {
            get { return _width; }
        }

        public Unite Unit
        {
            get { return _unite; }
        }

        public string Phase
        {
            get { return _phase; }
        }

        public string Job
        {
            get { return _job; }
        }
    }
}
