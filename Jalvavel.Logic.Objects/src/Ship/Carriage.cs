using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object Carriage.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}")]
    public class Carriage : ICarriage, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// Carriage, Package and Shipment share one field layout, but only here is the project id
        /// nullable; code that copies between them must handle a missing project.
        /// </summary>
        private int _id;
        private string _name;
        /// <summary>
        /// Both dates are nullable, so a carriage may exist before any departure forecast or
        /// preparation has been recorded.
        /// </summary>
        private DateTime? _departureForecastDate;
        private DateTime? _preparationDate;
        /// <summary>
        /// The status uses the PackageStatus enum, the same type Package and Shipment use, so one
        /// status check applies to all three.
        /// </summary>
        private PackageStatus _status;
        /// <summary>
        /// The drawing link is optional; DrawingName is held alongside it and is not derived from
        /// DrawingId.
        /// </summary>
        private int? _drawingId;
        private string _drawingName;
        /// <summary>
        /// Nullable here, unlike Package and Shipment, where ProjectId is a plain int that defaults
        /// to 0 when unset.
        /// </summary>
        private int? _projectId;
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
        public int? ProjectId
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
