using System;
using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Solrozo.Base.Ini;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    ///     Plate nesting
    /// </summary>
    [Serializable, DebuggerDisplay(@"Name={this.Name}, Key={this.Key}, Stage={this.Stage}, FormatKey={this.FormatKey}, FormatId={this.FormatIdentifier}, UsedQty={this.UsedQuantity}, Index={this.Index}")]
    public partial class PlateNesting
    {
        #region Public Properties

        /// <summary>
        ///     Unique Key
        /// </summary>
        public int BarId { get; set; }

        /// <summary>
        /// Set to 0 by the default constructor and copied by the clone constructor.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        ///     Format identifier (eq AFKID)
        /// </summary>
        public string FormatIdentifier { get; set; }

        /// <summary>
        ///     The formatkey used
        /// </summary>
        public string FormatKey { get; set; }

        /// <summary>
        ///     FrontWaste
        /// </summary>
        public double FrontWaste { get; set; }

        /// <summary>
        ///     Rotate
        /// </summary>
        public bool IsRotated { get; set; }

        /// <summary>
        ///     Left waste keep
        /// </summary>
        public bool KeepLeftWaste { get; set; }

        /// <summary>
        ///     Right waste keep
        /// </summary>
        public bool KeepRightWaste { get; set; }

        /// <summary>
        ///     The GUID
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        ///     flags that we are using left line as front line for
        ///     conventional sheets
        /// </summary>
        public bool LeftSideFrontLine { get; set; }

        /// <summary>
        ///     total length of plate used
        /// </summary>
        public double LengthUsed { get; set; }

        /// <summary>
        ///     Multiplicity of the bar
        /// </summary>
        public int Multiplicity { get; set; }

        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     List of nested parts
        /// </summary>
        public List<PnNestResult> NestResults { get; set; }

        /// <summary>
        ///     List of recorded positions
        /// </summary>
        public List<PnPosition> Positions { get; set; }

        /// <summary>
        ///     List of advanced front lines
        /// </summary>
        public List<AdvFrontLine> AdvFrontLines { get; set; }

        /// <summary>
        ///     The nesting stage
        /// </summary>
        public SolrozoConstants.PlateNesting.NestingStage Stage { get; set; }

        /// <summary>
        ///     Total surface waste %
        /// </summary>
        public double TotalWaste { get; set; }

        /// <summary>
        ///     Length utilisable in nesting
        /// </summary>
        public double UtilLength { get; set; }

        /// <summary>
        ///     Width utilisable in nesting
        /// </summary>
        public double UtilWidth { get; set; }

        /// <summary>
        ///     Width used
        /// </summary>
        public double WidthUsed { get; set; }

        /// <summary>
        /// The stock plate used by this nesting, for this instance of bar.
        /// </summary>
        public StockPlate StockPlate { get; set; }

        public GenericToolList TurretToolList { get; set; }

        /// <summary>
        /// Reads through to the stock plate, so it is 0 when no stock plate is set and changes
        /// whenever that shared plate changes.
        /// </summary>
        public int UsedQuantity { get { return StockPlate != null ? StockPlate.UsedQuantity : 0; } }

		/// <summary>
		/// Copied by the clone constructor, unlike the properties that follow.
		/// </summary>
		public DateTime FileDateUTC { get; set; }

        public string BarCode { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// a list of special zones in a bar
        /// </summary>
        public List<PnZone> Zones { get; set; }

        /// <summary>
        /// Not copied by the clone constructor.
        /// </summary>
        public string MefName { get; set; }
        public string MefDescription { get; set; }

        public int BundleId { get; set; }

        public string Comment { get; set; }

        public string Amperage { get; set; }

        public int LeadCutNumber { get; set; }

        public List<PlateNestingInfos> PlateNestingInfos { get; set; }

        #endregion Public Properties

        #region Public Constructors
    

        /// <summary>
        /// Index is set explicitly so every construction path, including the clone constructor
        /// through this(), starts from 0.
        /// </summary>
        public PlateNesting()
        {
            Index = 0;
        }

        /// <summary>
        ///     Clone constructor
        /// </summary>
        /// <param name="clone">The object to clone</param>
        public PlateNesting(PlateNesting clone) : this()
        {
            // BarId, NestResults, Positions, TurretToolList, BarCode, MefName, MefDescription,
            // BundleId, Comment, Amperage, LeadCutNumber and PlateNestingInfos are not copied, so
            // a clone starts with their defaults.
            FormatIdentifier = clone.FormatIdentifier;
            FormatKey = clone.FormatKey;
            FrontWaste = clone.FrontWaste;
            IsRotated = clone.IsRotated;
            KeepLeftWaste = clone.KeepLeftWaste;
            KeepRightWaste = clone.KeepRightWaste;
            Key = clone.Key;
            LeftSideFrontLine = clone.LeftSideFrontLine;
            LengthUsed = clone.LengthUsed;
            Multiplicity = clone.Multiplicity;
            Name = clone.Name;
            Stage = clone.Stage;
            TotalWaste = clone.TotalWaste;
            UtilLength = clone.UtilLength;
            UtilWidth = clone.UtilWidth;
            WidthUsed = clone.WidthUsed;
            // The clone shares the same stock plate instance, so UsedQuantity on both objects
            // reads the same value.
            StockPlate = clone.StockPlate; // no need to clone this value
            Index = clone.Index;
            FileDateUTC = clone.FileDateUTC;
            Version = clone.Version;

            // A null list stays null on the clone rather than becoming empty.
            if (clone.AdvFrontLines != null)
            {
                // A new list is made so adding or removing front lines on the clone leaves the
                // source list alone, but the items themselves are shared.
                AdvFrontLines = new List<AdvFrontLine>(clone.AdvFrontLines);
            }

            if (clone.Zones != null)
            {
                // Same as front lines: a separate list holding the same zone instances.
                Zones = new List<PnZone>(clone.Zones);
            }
        }

        #endregion Public Constructors
    }
}
