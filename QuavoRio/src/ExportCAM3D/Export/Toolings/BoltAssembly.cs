/*
 * Holds one bolt assembly record as plain mutable data, listed in RootObject.BoltAssemblies. Each
 * property is a direct getter and setter over its own private field, with no validation and no
 * links between values. Most members are strings: din values for the assembly, the screw, two nuts
 * and three washers, plus grade, material, finish and short name text. Add_dist is the only
 * number.
 */
namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    public class BoltAssembly
    {
        /// <summary>
        /// Add_dist defaults to 0 when never set, which reads the same as an explicit 0.
        /// </summary>
        private double add_dist;

        /// <summary>
        /// Ass_din and Din are separate fields; the code never copies one into the other or
        /// compares them.
        /// </summary>
        private string ass_din;

        private string din;

        private string grade;

        private string material;

        /// <summary>
        /// Nuts and washers sit in numbered fields rather than lists, so an assembly holds exactly
        /// two nut slots and three washer slots, and an unused slot stays null unless set.
        /// </summary>
        private string nut1_din;

        private string nut2_din;

        /// <summary>
        /// Prod_grade and Grade are independent strings with no check that they agree.
        /// </summary>
        private string prod_grade;

        private string screw_din;

        private string short_name;

        private string surf_finish;

        private string washer1_din;

        private string washer2_din;

        private string washer3_din;

        /// <summary>
        /// With no JsonProperty attributes in this class, Newtonsoft matches JSON keys to these
        /// underscore property names, so renaming one changes the key it expects.
        /// </summary>
        public double Add_dist
        {
            get
            {
                return this.add_dist;
            }
            set
            {
                this.add_dist = value;
            }
        }

        public string Ass_din
        {
            get
            {
                return this.ass_din;
            }
            set
            {
                this.ass_din = value;
            }
        }

        public string Din
        {
            get
            {
                return this.din;
            }
            set
            {
                this.din = value;
            }
        }

        public string Grade
        {
            get
            {
                return this.grade;
            }
            set
            {
                this.grade = value;
            }
        }

        public string Material
        {
            get
            {
                return this.material;
            }
            set
            {
                this.material = value;
            }
        }

        public string Nut1_din
        {
            get
            {
                return this.nut1_din;
            }
            set
            {
                this.nut1_din = value;
            }
        }

        public string Nut2_din
        {
            get
            {
                return this.nut2_din;
            }
            set
            {
                this.nut2_din = value;
            }
        }

        public string Prod_grade
        {
            get
            {
                return this.prod_grade;
            }
            set
            {
                this.prod_grade = value;
            }
        }

        public string Screw_din
        {
            get
            {
                return this.screw_din;
            }
            set
            {
                this.screw_din = value;
            }
        }

        public string Short_name
        {
            get
            {
                return this.short_name;
            }
            set
            {
                this.short_name = value;
            }
        }

        public string Surf_finish
        {
            get
            {
                return this.surf_finish;
            }
            set
            {
                this.surf_finish = value;
            }
        }

        /// <summary>
        /// The three washer properties behave the same way, and nothing enforces that a later slot
        /// is used only after an earlier one.
        /// </summary>
        public string Washer1_din
        {
            get
            {
                return this.washer1_din;
            }
            set
            {
                this.washer1_din = value;
            }
        }

        public string Washer2_din
        {
            get
            {
                return this.washer2_din;
            }
            set
            {
                this.washer2_din = value;
            }
        }

        public string Washer3_din
        {
            get
            {
                return this.washer3_din;
            }
            set
            {
                this.washer3_din = value;
            }
        }
    }
}
