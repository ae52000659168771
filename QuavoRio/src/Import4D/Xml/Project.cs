/*
 * Maps the project element: name, date and time attributes plus each directly nested Phase
 * element. ConvertToCam3D reads ProjectName and Phases; Date and Time are carried as plain
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class Project
    {
        #region Properties

        private string projectName;
        [XmlAttribute("ProjectName")]
        public string ProjectName
        {
            get
            {
                return this.projectName;
            }
            set
            {
                this.projectName = value;
            }
        }

        private string date;
        [XmlAttribute("Date")]
        public string Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        private string time;
        [XmlAttribute("Time")]
        public string Time
        {
            get
            {
                return this.time;
            }
            set
            {
                this.time = value;
            }
        }

        private List<Phase> phases;
        [XmlElement("Phase")]
        public List<Phase> Phases
        {
            get
            {
                return this.phases;
            }
            set
            {
                this.phases = value;
            }
        }

        #endregion Properties



        #region Constructors

        public Project()
        {
            this.projectName = System.String.Empty;
            // Date and time default to the moment of construction, formatted with the current
            // culture's short patterns. When XmlSerializer reads a document, any Date and Time
            // attributes present replace these values.
            this.date = System.DateTime.Now.ToShortDateString();
            this.time = System.DateTime.Now.ToShortTimeString();
            this.phases = new List<Phase>();
        }

        #endregion Constructors
    }
}
