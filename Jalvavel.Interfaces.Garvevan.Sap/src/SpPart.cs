/*
 * Carries one part's data: its mark, code, description, workshop, total quantity, linked profile,
 * material, treatment and dimensions, plus lists of orders (OdPs), characteristics, operations,
 * components and toolings. Three computed comments turn this data into text: Comment1 from the
 * stock flag or profile, Comment2 from the dimensions and Comment3 from the orders. Disposing
 * empties the ExistingToolings list.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    [System.Diagnostics.DebuggerDisplay("Part = {PartMark}, QTot = {QtyTotal}")]
    internal class SpPart : IDisposable
    {
        #region generate by script
        string partMark = null;
        SpPartCode pceCode;
        string partDescription = null;
        /// <summary>
        /// Starts empty rather than null, unlike the other strings, so a part with no stock flag
        /// falls through to the profile in Comment1.
        /// </summary>
        string stockFlag = string.Empty;
        string workshop = null;
        decimal qtyTotal;
        SpProfile profile = null;
        SpMaterial material = null;
        SpTreatment treatment = null;
        SpDimensions dimensions = null;
        List<SpTooling> unmappedToolings = null;
        #endregion

        #region properties

        internal string PartMark { get => partMark; set => partMark = value; }
        internal SpPartCode PartCode { get => pceCode; set => pceCode = value; }
        internal string PartDescription { get => partDescription; set => partDescription = value; }
        internal string StockFlag { get => stockFlag; set => stockFlag = value; }
        /// <summary>
        /// Returns StockFlag when it is non-blank; otherwise, when a profile with a non-blank name
        /// is set, ProfileClass and Name joined by one space; otherwise an empty string.
        /// </summary>
        internal string Comment1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(StockFlag))
                    return StockFlag;
                if(!string.IsNullOrWhiteSpace(Profile?.Name))
                    return $"{Profile.ProfileClass} {Profile.Name}";
                return string.Empty;
            }
        }

        /// <summary>
        /// Empty when no dimensions are set, else their HRSummary as returned.
        /// </summary>
        internal string Comment2
        {
            get
            {
                string commment = string.Empty;
                if (Dimensions != null)
                    commment = Dimensions.HRSummary;
                return commment;
            }
        }

        /// <summary>
        /// Joins each order's Odp with single spaces and adds the quantity in brackets only when
        /// there is more than one order: orders 100 with qty 2 and 200 with qty 3 give "100(2)
        /// 200(3)", while a lone order 100 gives just "100". An empty list gives an empty string.
        /// </summary>
        internal string Comment3
        {
            get
            {
                string commment = string.Empty;
                string sep = "";
                if (OdPs != null)
                {
                    bool hasMultiple = OdPs.Count > 1;
                    foreach (var odp in OdPs)
                    {
                        commment += sep + odp.Odp;
                        if (hasMultiple)
                            commment += $"({odp.OdpQty})";
                        sep = " ";
                    }
                }
                return commment;
            }
        }

        readonly List<SpPartOdP> odPs = new List<SpPartOdP>();
        internal string Workshop { get => workshop; set => workshop = value; }
        internal decimal QtyTotal { get => qtyTotal; set => qtyTotal = value; }
        internal List<SpPartOdP> OdPs => odPs;
        internal SpProfile Profile { get => profile; set => profile = value; }
        internal SpMaterial Material { get => material; set => material = value; }
        internal SpTreatment Treatment { get => treatment; set => treatment = value; }
        internal SpDimensions Dimensions { get => dimensions; set => dimensions = value; }
        internal List<SpTooling> UnmappedToolings { get => unmappedToolings; set => unmappedToolings = value; }

        /// <summary>
        /// Private backing property for ExistingToolings, which outside code can read but only this
        /// assembly can set.
        /// </summary>
        List<PartTooling> existingToolings { get; set; } = null;
        public List<PartTooling> ExistingToolings { get => existingToolings; internal set => existingToolings = value; }

        readonly List<string> characteristics = new List<string>();
        internal List<string> Characteristics => characteristics;

        readonly List<string> operations = new List<string>();
        internal List<string> Operations => operations;

        readonly List<string> components = new List<string>();
        internal List<string> Components => components;

        #endregion properties
        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Runs its cleanup once, guarded by disposedValue. It clears the list held in
        /// ExistingToolings, which is the same list instance that was assigned through the setter,
        /// so its other holders see it emptied too; a null or empty list is left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    var priorityToolings = ExistingToolings;
                    if (priorityToolings != null && priorityToolings.Count > 0)
                        priorityToolings.Clear();
                }
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
