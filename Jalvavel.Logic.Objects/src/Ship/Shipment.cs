using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object Shipment.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}")]
    public class Shipment : IShipment, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// Same field layout as Package except Name replaces Number.
        /// </summary>
        private int _id;
        private string _name;
        /// <summary>
        /// Both dates may be absent until planned or prepared.
        /// </summary>
        private DateTime? _departureForecastDate;
        private DateTime? _preparationDate;
        private PackageStatus _status;
        /// <summary>
        /// The drawing link is optional; DrawingName is stored separately and not looked up from
        /// the id.
        /// </summary>
        private int? _drawingId;
        private string _drawingName;
        /// <summary>
        /// Non-nullable, so a shipment without an assigned project reads as 0.
        /// </summary>
        private int _projectId;
        private string _projectName;
        #endregion
        #region Public Properties
        /// <summary>
        ///     Get or set the property Id.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        ///     Get or set the property Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        ///     Get or set the property DepartureForecastDate.
        /// </summary>
        public DateTime? DepartureForecastDate
        {
            get { return _departureForecastDate; }
            set { _departureForecastDate = value; }
        }
        /// <summary>
        ///     Get or set the property PreparationDate.
        /// </summary>
        public DateTime? PreparationDate
        {
            get { return _preparationDate; }
            set { _preparationDate = value; }
        }
        /// <summary>
        ///     Get or set the property Status.
        /// </summary>
        public PackageStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        ///     Get or set the property DrawingId.
        /// </summary>
        public int? DrawingId
        {
            get { return _drawingId; }
            set { _drawingId = value; }
        }
        /// <summary>
        ///     Get or set the property DrawingName.
        /// </summary>
        public string DrawingName
        {
            get { return _drawingName; }
            set { _drawingName = value; }
        }
        /// <summary>
        ///     Get or set the property ProjectId.
        /// </summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        /// <summary>
        ///     Get or set the property ProjectName.
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        #endregion
    }
}
