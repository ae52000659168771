using System;
using System.Globalization;
using System.IO;

namespace ValvoNia.Cad.Elrarel.Sections
{
    /// <summary>
    /// Holds the HEADER section: the identifying text fields of one part plus its length, and
    /// writes them as "Key = value" lines.
    /// </summary>
    public class ElrarelHeader
    { 
        /// <summary>
        /// The project name.
        /// </summary>
        private string project;

        /// <summary>
        /// The drawing number.
        /// </summary>
        private string drawing;

        /// <summary>
        /// The part name.
        /// </summary>
        private string name;

        /// <summary>
        /// The part profile.
        /// </summary>
        private string profile;

        /// <summary>
        /// The part length.
        /// </summary>
        private double length;

        /// <summary>
        /// The part quantity.
        /// </summary>
        private string toDoQuantity;

        /// <summary>
        /// The previous part quantity.
        /// </summary>
        private string exQuantity;

        /// <summary>
        /// The custom status image name.
        /// </summary>
        private string status;

        /// <summary>
        /// The custom origin image name.
        /// </summary>
        private string origin;

        /// <summary>
        /// Initial empty constructor of the <see cref="ElrarelHeader"/> class.
        /// </summary>
        public ElrarelHeader()
        {profile = null;
            drawing = null;
            name = null;
            profile = null;
            length = 0;
            toDoQuantity = null;
            exQuantity = string.Empty;
            status = string.Empty;
            // Origin is set through its property; it only assigns the field, so the effect is the
            // same. project is not assigned here and stays null.
            Origin = string.Empty;
        }

        /// <summary>
        /// Initial constructor of the <see cref="ElrarelHeader"/> class with parameters.
        /// </summary>
        /// <param name="project">The project name.</param>
        /// <param name="drawing">The drawing number.</param>
        /// <param name="name">The part name.</param>
        /// <param name="profile">The part profile.</param>
        /// <param name="length">The part length.</param>
        /// <param name="toDoQuantity">The part quantity.</param>
        public ElrarelHeader(string project, string drawing, string name, string profile, double length, string toDoQuantity) : this()
        {
            this.project = project;
            this.drawing = drawing;
            this.name = name;
            this.profile = profile;
            this.length = length;
            this.toDoQuantity = toDoQuantity;
        }

        /// <summary>
        /// The project name.
        /// </summary>
        public string Project
        {
            get
            {
                return this.project;
            }
            set
            {
                this.project = value;
            }
        }

        /// <summary>
        /// The drawing number.
        /// </summary>
        public string Drawing
        {
            get
            {
                return this.drawing;
            }
            set
            {
                this.drawing = value;
            }
        }

        /// <summary>
        /// The part name.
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

        /// <summary>
        /// The part profile.
        /// </summary>
        public string Profile
        {
            get
            {
                return this.profile;
            }
            set
            {
                this.profile = value;
            }
        }

        /// <summary>
        /// The part length.
        /// </summary>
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
        /// The part quantity.
        /// </summary>
        public string ToDoQuantity
        {
            get
            {
                return this.toDoQuantity;
            }
            set
            {
                this.toDoQuantity = value;
            }
        }

        /// <summary>
        /// The previous part quantity.
        /// </summary>
        public string ExQuantity
        {
            get
            {
                return this.exQuantity;
            }
            set
            {
                this.exQuantity = value;
            }
        }

        /// <summary>
        /// The custom status image name.
        /// </summary>
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// The custom origin image name.
        /// </summary>
        public string Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                this.origin = value;
            }
        }

        /// <summary>
        /// Writes a section type HEADER parameters to the stream writer.
        /// </summary>
        /// <param name="writer">The stream writer.</param>
        public void WriteTo(StreamWriter writer)
        {

            string data = string.Empty;
            try
            {
                if (this != null)
                {
                    // Concatenation writes a null field as an empty value, so a default header
                    // gives lines such as "Proj = " with nothing after them.
                    data = data + "Proj = " + this.Project + "\n";
                    data = data + "Draw = " + this.Drawing + "\n";
                    data = data + "Desc = " + this.Name + "\n";
                    data = data + "Perf = " + this.Profile + "\n";
                    // Only Length is formatted with the invariant culture, so it always uses a dot
                    // as the decimal separator whatever the machine locale.
                    data = data + "Length = " + this.Length.ToString(CultureInfo.InvariantCulture) + "\n";
                    data = data + "Quant = " + this.ToDoQuantity + "\n";
                    data = data + "ExQuant = " + this.ExQuantity + "\n";
                    data = data + "Status = " + this.Status + "\n";
                    data = data + "Origin = " + this.Origin + "\n";
                    // The trailing empty line ends the header block.
                    data += "\n";
                }
                writer.Write(data);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Reads a section type HEADER parameters from the string array buffer.
        /// </summary>
        /// <param name="buffer">The string array buffer.</param>
        public void ReadFrom(string[] buffer)
        {
            // Each entry is split on ':' and read only when it gives exactly two parts; entries
            // with no colon or with more than one are skipped.
            string columnInic = null, columnInic2 = null;
            foreach (string column in buffer)
            {
                string[] b = column.Split(':');
                if (b.Length == 2)
                {
                    columnInic = b[0].Trim();
                    columnInic2 = b[1].Trim();
                    // Keys are matched exactly and case-sensitively after trimming. The key names
                    // do not match the field each case fills, and they differ from the ones
                    // WriteTo writes, so a header written by WriteTo is not read back by this
                    // method.
                    switch (columnInic)
                    {
                        // Trim removes the trailing space, so a key ending in a space, like this
                        // one and "Proj =" below, can never match.
                        case "Agl1 = ":
                            Project = columnInic2;
                            break;
                        case "Origin":
                            this.Origin = columnInic2;
                            break;
                        case "Exit":
                            Status = columnInic2;
                            break;
                        case "Perf":
                            Drawing = columnInic2;
                            break;
                        case "Proj =":
                            this.Profile = columnInic2;
                            break;
                        case "Rotina":
                            Name = columnInic2;
                            break;
                        case "Quant":
                            ToDoQuantity = columnInic2;
                            break;
                        case "Status":
                            ExQuantity = columnInic2;
                            break;
                        case "LengthAB":
                            // double.Parse uses the invariant culture, as WriteTo does when it
                            // writes Length; it throws on text it cannot parse.
                            Length = double.Parse(columnInic2, CultureInfo.InvariantCulture);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
