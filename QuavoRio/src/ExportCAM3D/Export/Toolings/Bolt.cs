/*
 * Holds one bolt record as plain mutable data, listed in RootObject.Bolts. Each public property
 * reads and writes its own private field with no checks or conversion, so whatever a caller or the
 * JSON reader sets is kept exactly as given. No member computes or relates one value to another.
 */
namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    public class Bolt
    {
        /// <summary>
        /// Numeric fields start at 0 and string fields at null, so a record read from JSON that
        /// lacks a key keeps that default, and the default cannot be told apart from an explicit 0.
        /// </summary>
        private double diameter;

        private string din;

        private double length;

        private string name;

        /// <summary>
        /// P1 to P6 are six separate doubles rather than an array, and nothing here gives them an
        /// order or ties one to another.
        /// </summary>
        private double p1;

        private double p2;

        private double p3;

        private double p4;

        private double p5;

        private double p6;

        /// <summary>
        /// Type is the only integer member; every other number in the class is a double.
        /// </summary>
        private int type;

        private double weight;

        /// <summary>
        /// These properties have no JsonProperty attributes, so Newtonsoft matches JSON keys to the
        /// property names, and renaming a property changes the key it reads and writes.
        /// </summary>
        public double Diameter
        {
            get
            {
                return this.diameter;
            }
            set
            {
                // The setter takes any double, so negative, zero or NaN diameters are stored
                // unchanged.
                this.diameter = value;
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

        public double Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }

        /// <summary>
        /// Name may stay null, and nothing here requires it to be unique among bolts.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public double P1
        {
            get
            {
                return this.p1;
            }
            set
            {
                this.p1 = value;
            }
        }

        public double P2
        {
            get
            {
                return this.p2;
            }
            set
            {
                this.p2 = value;
            }
        }

        public double P3
        {
            get
            {
                return this.p3;
            }
            set
            {
                this.p3 = value;
            }
        }

        public double P4
        {
            get
            {
                return this.p4;
            }
            set
            {
                this.p4 = value;
            }
        }

        public double P5
        {
            get
            {
                return this.p5;
            }
            set
            {
                this.p5 = value;
            }
        }

        public double P6
        {
            get
            {
                return this.p6;
            }
            set
            {
                this.p6 = value;
            }
        }

        public int Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public double Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                this.weight = value;
            }
        }
    }
}
