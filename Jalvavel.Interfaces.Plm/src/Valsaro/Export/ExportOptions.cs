/*
 * Holds the settings for one export, extending the base link options with the unit, pointing
 * position, quadrant, DSTV export options, auto-mark options, rotations and tool settings. Each
 * enum setting has a matching integer property that casts to and from the enum. Those integer
 * properties are marked XmlIgnore, so XML serialization writes only the enum form and the two
 * share one backing field.
 */
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Plm;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
    public enum Unit
    {
        MilliMeter, Inch
    }

    public enum PointingPosition
    {
        Begin, Middle, End
    }

    [System.Serializable]
    public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        /// <summary>
        /// Creates the nested DSTV and auto-mark option objects so a new instance has non-null
        /// values for both. When XmlSerializer deserializes, it runs this constructor first and may
        /// then replace them.
        /// </summary>
        public ExportOptions() : base()
        {
            Export = new DstvExportOptions();
            AutoMarkOptions = new Options();
        }

        /// <summary>
        /// With no initializer this defaults to MilliMeter, the enum's zero value.
        /// </summary>
        private Unit unite;
        public Unit Unite
        {
            get
            {
                return unite;
            }
            set
            {
                unite = value;
            }
        }
        /// <summary>
        /// The cast has no range check: 1 gives Inch, but 2 stores an undefined Unit value instead
        /// of throwing.
        /// </summary>
        [XmlIgnore]
        public int UnitInt
        {
            get
            {
                return (int)Unite;
            }
            set
            {
                Unite = (Unit)value;
            }
        }
        /// <summary>
        /// Overrides the zero default (Begin), so new options start at Middle.
        /// </summary>
        private PointingPosition pointingPos = PointingPosition.Middle;
        public PointingPosition PointingPos
        {
            get
            {
                return pointingPos;
            }
            set
            {
                pointingPos = value;
            }
        }
        /// <summary>
        /// Maps Begin to 0, Middle to 1 and End to 2; other integers are stored unchecked.
        /// </summary>
        [XmlIgnore]
        public int PointingPosInt
        {
            get
            {
                return (int)PointingPos;
            }
            set
            {
                PointingPos = (PointingPosition)value;
            }
        }
        private QuadrantType quadrant = QuadrantType.afibkpemcn;
        public QuadrantType Quadrant
        {
            get
            {
                return quadrant;
            }
            set
            {
                quadrant = value;
            }
        }
        /// <summary>
        /// Same unchecked cast as UnitInt, over the quadrant field.
        /// </summary>
        [XmlIgnore]
        public int QuadrantInt
        {
            get
            {
                return (int)Quadrant;
            }
            set
            {
                Quadrant = (QuadrantType)value;
            }
        }

        private DstvExportOptions export;
        public DstvExportOptions Export
        {
            get 
            {
                return export;
            }
            set 
            {
                export = value;
            }
        }

        private Options autoMarkOptions;
        public Options AutoMarkOptions
        {
            get
            {
                return autoMarkOptions;
            }
            set
            {
                autoMarkOptions = value;
            }
        }
        /// <summary>
        /// Starts as an empty list. The setter accepts any list, including null.
        /// </summary>
        private List<ValvoNia.Cad.Cam3D.RotationType> rotations = new List<ValvoNia.Cad.Cam3D.RotationType>();
        public List<ValvoNia.Cad.Cam3D.RotationType> Rotations
        {
            get
            {
                return rotations;
            }
            set
            {
                rotations = value;
            }
        }
        private double pointingTool;
        public double PointingTool
        {
            get
            {
                return pointingTool;
            }
            set
            {
                pointingTool = value;
            }
        }
        /// <summary>
        /// Initialized to an empty string, so a new instance returns "" rather than null.
        /// </summary>
        private string markingTool="";
        public string MarkingTool
        {
            get
            {
                return markingTool;
            }
            set
            {
                markingTool = value;
            }
        }
        private bool forceMarking;
        public bool ForceMarking
        {
            get
            {
                return forceMarking;
            }
            set
            {
                forceMarking = value;
            }
        }
    }
}
