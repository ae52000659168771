using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object Package.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}")]
    public class Package : IPackage, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// Package identifies itself by Number rather than Name, unlike Carriage and Shipment.
        /// </summary>
        private int _id;
        private string _number;
        /// <summary>
        /// Nullable dates let a package be created before its departure or preparation is known.
        /// </summary>
        private DateTime? _departureForecastDate;
        private DateTime? _preparationDate;
        private PackageStatus _status;
        /// <summary>
        /// A package may exist without a drawing, so DrawingId is nullable.
        /// </summary>
        private int? _drawingId;
        private string _drawingName;
        /// <summary>
        /// A plain int, so an unset project reads as 0 rather than null; callers cannot tell "no
        /// project" from id 0.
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
        ///     Get or set the property Number.
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { _number = value; }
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
