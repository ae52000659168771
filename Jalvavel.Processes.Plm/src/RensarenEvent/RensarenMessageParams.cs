using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Plm.RensarenEvent
{
    /// <summary>
    /// Shows workstation, step, project and part while debugging without expanding the object.
    /// </summary>
    [DebuggerDisplay("WsId={this.WsId}, Step='{this.Step}', ProjectName={this.ProjectName}, PartName={this.PartName}")]
    public class RensarenMessageParams : ILinkExportParameters
    {

        #region Public Properties

        /// <summary>
        /// Workstation identifier
        /// </summary>
        public int WsId { get; private set; }

        /// <summary>
        /// Current step from weldmaster/thermelt in process
        /// <para />indicates if m3a file should generate or G-Code applied for execute a machine
        /// </summary>
        public RensarenMessageStep Step { get; private set; }

        /// <summary>
        /// External probing information
        /// </summary>
        public string ProbingData { get; private set; }

        /// <summary>
        /// Name of the FabController Project that hold the profile information
        /// <para/> null, if already set
        /// </summary>
        public string ProjectName { get; private set; }

        /// <summary>
        /// Name of the FabController profile (Partname)
        /// </summary>
        public string PartName { get; private set; }

        /// <summary>
        /// WorkingArea where the profile should be placed to
        /// </summary>
        public int WorkingArea { get; private set; }

        /// <summary>
        /// Moving position of the plate receiver in X-coordinate
        /// <para /> if moving unit is required, null will be assigned
        /// </summary>
        public double? PlateXPosition { get; private set; }

        /// <summary>
        /// Indicates if Safety issue is safe for running off
        /// </summary>
        public bool RunOffSkip { get; private set; }

        /// <summary>
        /// Indicates if point probe is enabled
        /// </summary>
        public bool PointProbeEnable { get; private set; }

        #endregion
        
        /// <summary>
        /// Stores every argument as given; no value is checked, so null names or probing data pass
        /// through unchanged.
        /// </summary>
        public RensarenMessageParams(int wsId, RensarenMessageStep step, string projectName, string partName, string probingData, int workingArea, double? plateXPosition, bool runOffSkip, bool pointProbeEnable)
        {
            this.WsId = wsId;
            this.Step = step;
            this.ProjectName = projectName;
            this.PartName = partName;
            this.ProbingData = probingData;
            this.WorkingArea = workingArea;
            this.PlateXPosition = plateXPosition;
            this.RunOffSkip = runOffSkip;
            this.PointProbeEnable = pointProbeEnable;
        }

        /// <summary>
        /// Selection based export is not supported for these messages; reading this throws
        /// NotSupportedException.
        /// </summary>
        int ILinkExportParameters.SelectionId
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// Nesting lists are not supported here; both get and set throw, so generic export code
        /// must not touch this list.
        /// </summary>
        List<int> ILinkExportParameters.NestingIdList 
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}
