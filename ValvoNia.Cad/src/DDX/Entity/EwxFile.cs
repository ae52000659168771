/*
 * Builds a text export of a Cam3D part as nested, parenthesised records tagged with keywords.
 * EwxFile's constructor runs Load, which creates a project header named "Project1" titled with the
 * part's name, then hands the part to EwxPart to fill in. ToString writes the fixed EWXFILE
 * header, then the project record and the part record, then closes the outer parenthesis.
 * EwxReference and EwxCutReference hold named coordinate frames printed in the same parenthesised
 * style.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.DDX.Entity
{
    internal class EwxProject
    {
        private string name;
        private string title;
        private string subject;
        private string author;
        private string description;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string Title
        {
            get => title;
            set => title = value;
        }

        public string Subject
        {
            get => subject;
            set => subject = value;
        }
        public string Author
        {
            get => author;
            set => author = value;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// Only the name comes from the caller; the other fields start as empty strings, so a
        /// project whose properties are never set prints empty slots after its numbered keys.
        /// </summary>
        public EwxProject(string name)
        {
            this.name = name;
            subject = "";
            title = "";
            description = "";
            author = "";
        }
        

        /// <summary>
        /// Braces are doubled to escape them, so Name "Project1" and Title "Valve" print as "(
        /// EWX_PROJECT Project1 { 3:Valve, 4:, 5:, 9:})".
        /// </summary>
        public override string ToString() =>
            $"( EWX_PROJECT {name} {{ 3:{title}, 4:{subject}, 5:{author}, 9:{description}}})";
        

    }

    internal class EwxReference
    {
        protected string name;
        protected EwxPoint origin;
        protected EwxPoint axisX;
        protected EwxPoint axisZ;

        public string Name
        {
            get => name; 
            set => name = value;
        }

        public EwxPoint Origin
        {
            get => origin;
            set => origin = value;
        }

        public EwxPoint AxisX
        {
            get => axisX;
            set => axisX = value;
        }

        public EwxPoint AxisZ
        {
            get => axisZ;
            set => axisZ = value;
        }

        public EwxReference(string name, EwxPoint origin, EwxPoint axisX, EwxPoint axisZ)
        {
            this.name = name;
            this.origin = origin;
            this.axisX = axisX;
            this.axisZ = axisZ;
        }
        /// <summary>
        /// Calls ToString on each point, so origin and both axes must be non-null or this throws
        /// NullReferenceException.
        /// </summary>
        public override string ToString() =>
            $"( REFERENCE {name} {origin.ToString()}  {axisX.ToString()} {axisZ.ToString()} )";
        
    }

    internal class EwxCutReference : EwxReference
    {

        private double roll;
        private double pitch;
        private double yaw;

        public double Roll
        {
            get => roll;
            set => roll = value;
        }
        public double Pitch
        {
            get => pitch;
            set => pitch = value;
        }

        public double Yaw
        {
            get => yaw;
            set => yaw = value;
        }
        /// <summary>
        /// The base class receives zero points named "X" and "Z" as its axes; this class's ToString
        /// never prints them.
        /// </summary>
        public EwxCutReference(string name, EwxPoint origin) : base(name, origin, new EwxPoint("X", 0, 0, 0), new EwxPoint("Z", 0, 0, 0))
        {
            this.name = name;
            this.origin = origin;
        }
        /// <summary>
        /// Roll, pitch and yaw default to 0, and double.ToString() formats them with the current
        /// culture, so the decimal separator depends on the machine's settings.
        /// </summary>
        public override string ToString() => $"(CUTREFERENCE {name} {origin.ToString()} {roll.ToString()} {pitch.ToString()} {yaw.ToString()} )";
        

    }


    public class EwxFile
    {
        private EwxProject project;
        private EwxPart part;
        public EwxFile(Part part) => Load(part);
        

        public override string ToString()
        {
            string strFormat = "(EWXFILE 1000 1300" + Environment.NewLine;
            strFormat = strFormat + "" + Environment.NewLine;
            strFormat = strFormat + "" + Environment.NewLine;
            strFormat += Environment.NewLine;
            strFormat = strFormat + "" + Environment.NewLine;
            strFormat += "";
            strFormat += Environment.NewLine;
            if (project != null)
            {
                strFormat = strFormat + project.ToString() + Environment.NewLine + Environment.NewLine;
                if (part != null)
                {
                    strFormat += part.ToString();
                }
                // This parenthesis closes the "(EWXFILE" opened on the first header line.
                strFormat += string.Format(")", project.Name);
            }

            return strFormat;
        }

        private void Load(Part part1)
        {
            // The project is built before the part because EwxPart takes the project in its
            // constructor. The description embeds the current user's name and the local time, so
            // two exports of the same part never produce identical text.
            this.project = new EwxProject("Project1")
            {
                Title = part1.Name,
                Description = $"DDX File N1 - ValvoNia.Cad Ver. 1.18.3.13947 created for User {CurrentUser.Name} at {DateTime.Now.ToString()}"
            };

            this.part = new EwxPart(this.project, "");
            this.part.LoadFromCam3D(part1);
        }
    }

}
