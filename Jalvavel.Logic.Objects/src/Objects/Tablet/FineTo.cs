/*
 * Plain record of one fine: its own id and its control device id, a display code, level, speed,
 * capture date, lane, fine and line numbers, photo Guids, plate flags, and synchronization and
 * download dates.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Objects.Tablet
{
    public class FineTo
    {
        public Guid Id { get; set; }
        public Guid ControlDeviceId { get; set; }
        public string DisplayControlCode { get; set; }
        public int Level { get; set; }
        public decimal Speed { get; set; }
        public DateTime Date { get; set; }
        public string Lane { get; set; }
        public int FineNumber { get; set; }
        public int LineNumber { get; set; }
        public List<Guid> PhotoGuid { get; set; }
        public bool? PanamericanPlate { get; set; }
        public bool IsSystemValid { get; set; }
        public string SpecialCode { get; set; }
        public bool IsPlateDetected { get; set; }
        /// <summary>
        /// Typed int rather than bool, unlike the plate flags beside it, so it can hold values
        /// other than 0 and 1.
        /// </summary>
        public int IsPlateEdited { get; set; }
        public DateTime SyncronizationDate { get; set; }
        public DateTime? DownloadDate { get; set; }
    }
}
