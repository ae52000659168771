/*
 * Holds export settings on top of the inherited link options: four get/set properties that pass
 * straight to private fields with preset defaults, in a class marked serializable.
 */
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{
    #region CLASS ExportOptions
    [System.Serializable()]
    public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        /// <summary>
        /// Only runs the base constructor, so each field keeps the initial value given at its
        /// declaration.
        /// </summary>
        public ExportOptions() : base()
        {
        }

        #region BASE PROPERTIES AND METHODS
        private bool microSpray = false;
        /// <summary>
        /// Starts as a new instance, so Information is non-null until a caller assigns null, which
        /// the setter does not check.
        /// </summary>
        private Jalvavel.Interfaces.Plm.ZalmeTix.Export.OrderInformation information = new OrderInformation();
        private string machineID = "CTS-120";
        /// <summary>
        /// Starts at 1 rather than 0, and the setter accepts any int, including zero or negatives.
        /// </summary>
        private int counter = 1;

        public bool MicroSpray
        {
            get
            {
                return microSpray;
            }
            set
            {
                microSpray = value;
            }
        }

        public Jalvavel.Interfaces.Plm.ZalmeTix.Export.OrderInformation Information
        {
            get
            {
                return information;
            }
            set
            {
                information = value;
            }
        }

        public string MachineID
        {
            get
            {
                return machineID;
            }
            set
            {
                machineID = value;
            }
        }

        public int Counter
        {
            get
            {
                return counter;
            }
            set
            {
                counter = value;
            }
        }
        #endregion
    }
    #endregion
}
