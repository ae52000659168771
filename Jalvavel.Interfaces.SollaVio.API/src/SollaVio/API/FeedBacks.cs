/*
 * Two plain data holders carry feedback records from SollaVio: one per processed part, with job,
 * marks, date, hours, employee and workstation, and one per produced bar or nest, with drop
 * length, plate offcuts, hours and traceability fields. Neither has behaviour beyond a fixed
 * quantity and a preset offcut list.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.SollaVio.API
{
    /// <summary>
    /// used to communicate feedback info from SollaVio 
    /// </summary>
    public class FbkProcessedPart
    {
        public int FeedbackID { get; set; }
        public string JobNumber { get; set; }
        public string MainMark { get; set; }
        public string PieceMark { get; set; }
        public DateTime Date { get; set; }
        public decimal Hours { get; set; }
        /// <summary>
        /// Read-only and always the string "1", so each record counts as a single piece.
        /// </summary>
        public string Quantity { get { return "1"; } }// always this in sollavio
        public string EmployeeName { get; set; }
        public string WorkstationName { get; set; }
    }

    /// <summary>
    /// used to communicate feedback info from SollaVio to our system
    /// </summary>
    public class FbkProducedBar
    {
        public int FeedbackID { get; set; }
        public NestingType Type { get; set; }
        public bool IsValid { get; set; }
        public decimal DropLen { get; set; }
        /// <summary>
        /// Starts as an empty list so offcuts can be added without a null check, though the setter
        /// can still assign null.
        /// </summary>
        public List<DprOffcutInfo> PlateOffcuts { get; set; } = new List<DprOffcutInfo>();
        public decimal Hours { get; set; }
        public string HeatNumber { get; set; }
        public string PONumber { get; set; }
        public string Location { get; set; }
        public string UserName { get; set; }
        public string NestID { get; set; }
        public string CutListItemID { get; set; }
    }
}
