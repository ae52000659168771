/*
 * Describes one stock item used in nesting: its dimensions, quantity, stock type, material,
 * traceability text, warehouse placement, edge gaps, butt welds and contours, each kept in a
 * private field behind a property. The constructor sets defaults that the other members rely on,
 * such as Id -1 as the not-set marker, a zero EdgeGaps and an empty ButtWeldings list. ProfileName
 * and ProfileNames share one list, with the first entry serving as the single name. ToString
 * builds a compact comma-separated summary that skips unset or non-positive values.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Base.Nesting {
    public class StockBarEntity {
        #region Fields
        /// <summary>
        /// Shared by ProfileName and ProfileNames, and may stay null until either property creates
        /// it.
        /// </summary>
        private List<string> profileNames;
        private Int32 id;
        private int nestingNumber;
        private string materialName;
        private string treatmentName;
        private Double length;
        private Double? width;
        private Int32 quantity;
        private StockType stockType;
        private string comment1;
        private string comment2;
        private string comment3;
        private string warehouse;
        private string location;
        private string heatNumber;
        private string project;
        private int? dorrevikPriority;
        private Unite unit;
        private int? importLinkId;
        private Int32? origineStock;
        private string offcutId;
        private string offcutFileName;
        private EdgeGaps edgeGaps;
        private int cutToLength;
        private string itemCode;
        private string order;
        private string supplier;
        private string certificate;
        private string country;
        private List<ButtWelding> buttWeldings;
        private List<IPlateContour> holes;
        #endregion

        /// <summary>
        /// Reads and writes slot 0 of profileNames. The getter returns null for a null or empty
        /// list. Setting null clears slot 0 without removing it and without creating a list. A
        /// non-null value replaces slot 0, or is appended when the list is empty. For example,
        /// ["A","B"] becomes ["C","B"] after setting "C", and [null,"B"] after setting null, which
        /// then reads back as null.
        /// </summary>
        public String ProfileName { get { return this.profileNames != null && this.profileNames.Count > 0 ? this.profileNames[0] : null; } set { if (value == null) { if (this.profileNames != null) { if (this.profileNames.Count > 0) this.profileNames[0] = null; } return; } if (this.profileNames == null) this.profileNames = new List<string>(); if (this.profileNames.Count > 0) this.profileNames[0] = value; else this.profileNames.Add(value); } }
        /// <summary>
        /// The getter creates and stores an empty list when none exists, so it never returns null,
        /// though the list may hold a null first element; the setter can still store null.
        /// </summary>
        public List<String> ProfileNames { get => this.profileNames != null ? this.profileNames : profileNames = new List<string>(); set => this.profileNames = value; }
        /// <summary>
        /// Id
        /// </summary>
        public Int32 Id { get => id; set => id = value; }
        public Int32 NestingNumber { get => this.nestingNumber; set => this.nestingNumber = value; }
        /// <summary>
        /// MaterialName
        /// </summary>
        public String MaterialName { get => materialName; set => materialName = value; }
        /// <summary>
        /// TreatmentName
        /// </summary>
        public String TreatmentName { get => treatmentName; set => treatmentName = value; }
        /// <summary>
        /// Length
        /// </summary>
        public Double Length { get => length; set => length = value; }
        /// <summary>
        /// Width
        /// </summary>
        public Double? Width { get => width; set => width = value; }
        /// <summary>
        /// Quantity
        /// </summary>
        public Int32 Quantity { get => quantity; set => quantity = value; }
        /// <summary>
        /// StockType
        /// </summary>
        public StockType StockType { get => stockType; set => stockType = value; }
        /// <summary>
        /// Comment1
        /// </summary>
        public String Comment1 { get => comment1; set => comment1 = value; }
        /// <summary>
        /// Comment2
        /// </summary>
        public String Comment2 { get => comment2; set => comment2 = value; }
        /// <summary>
        /// Comment3
        /// </summary>
        public String Comment3 { get => comment3; set => comment3 = value; }
        /// <summary>
        /// Warehouse
        /// </summary>
        public String Warehouse { get => warehouse; set => warehouse = value; }
        /// <summary>
        /// Location
        /// </summary>
        public String Location { get => location; set => location = value; }
        /// <summary>
        /// HeatNumber
        /// </summary>
        public String HeatNumber { get => heatNumber; set => heatNumber = value; }
        /// <summary>
        /// Project
        /// </summary>
        public String Project { get => project; set => project = value; }
        /// <summary>
        /// DorrevikPriority
        /// </summary>
        public Int32? DorrevikPriority { get => dorrevikPriority; set => dorrevikPriority = value; }
        /// <summary>
        /// Unite
        /// </summary>
        public Unite Unit { get => unit; set => unit = value; }
        /// <summary>
        /// ImportLinkId
        /// </summary>
        public Int32? ImportLinkId { get => importLinkId; set => importLinkId = value; }
        /// <summary>
        /// OrigineStock
        /// </summary>
        public Int32? OrigineStock { get => origineStock; set => origineStock = value; }
        /// <summary>
        /// OffcutId
        /// </summary>
        public String OffcutId { get => offcutId; set => offcutId = value; }
        /// <summary>
        /// OffcutFileName
        /// </summary>
        public String OffcutFileName { get => offcutFileName; set => offcutFileName = value; }
        /// <summary>
        /// EdgeGaps
        /// </summary>
        public EdgeGaps EdgeGaps { get => edgeGaps; set => edgeGaps = value; }
        public Int32 CutToLength { get => cutToLength; set => cutToLength = value; }
        /// <summary>
        /// ItemCode
        /// </summary>
        public String ItemCode { get => itemCode; set => itemCode = value; }
        /// <summary>
        /// Order
        /// </summary>
        public String Order { get => order; set => order = value; }
        /// <summary>
        /// Supplier
        /// </summary>
        public String Supplier { get => supplier; set => supplier = value; }
        /// <summary>
        /// Certificate
        /// </summary>
        public String Certificate { get => certificate; set => certificate = value; }
        /// <summary>
        /// Country
        /// </summary>
        public String Country { get => country; set => country = value; }
        /// <summary>
        /// ButtWeldings
        /// </summary>
        public List<ButtWelding> ButtWeldings { get => buttWeldings; set => buttWeldings = value; }

        /// <summary>
        /// Exposed as Contours but backed by the holes field, which the constructor does not set,
        /// so it stays null until assigned.
        /// </summary>
        public List<IPlateContour> Contours { get => holes; set => holes = value; }

        /// <summary>
        /// StockBarEntity
        /// </summary>
        public StockBarEntity() {
            // -1 marks an entity without an id; ToString leaves out the Id for any negative value.
            this.Id = -1;
            this.StockType = StockType.Standard;
            // Starts with all four gaps at zero, which IsEmpty reports as empty.
            this.EdgeGaps = new EdgeGaps();
            // Names start as empty strings rather than null; ToString treats null, empty and
            // whitespace alike as absent.
            this.TreatmentName = string.Empty;
            this.MaterialName = string.Empty;
            // Unit is taken from Param.Unite only when Param.UniteDefaut is true; otherwise it
            // keeps the default value of Unite.
            if (Param.UniteDefaut)
                this.Unit = Param.Unite;
            this.ButtWeldings = new List<ButtWelding>();
        }
        /// <summary>
        /// Returns false both when ButtWeldings has been set to null and when it is empty, so
        /// callers need no separate null check.
        /// </summary>
        public bool HasButtWeldings() {
            return ButtWeldings != null && ButtWeldings.Count > 0;
        }
        /// <summary>
        /// Only Typ and Qte are always written; the other parts appear only when set. For instance,
        /// Id=5, one profile HEA200, Standard type, quantity 2, Length 6000, Width null and
        /// material S235 give "Id=5, Pro='HEA200', Typ=Standard, Qte=2, Len=6000, Mat=S235".
        /// </summary>
        public override string ToString() {
            var parts = new List<string>();
            var str = base.ToString();
            if(this.Id >= 0)
                parts.Add(string.Format("Id={0}", this.Id));
            if (this.NestingNumber > 0)
                parts.Add(string.Format("Nest={0}", this.NestingNumber));
            // Reading ProfileNames here creates an empty list if none exists, and a null name in
            // the list is shown as ''.
            if(this.ProfileNames != null && this.ProfileNames.Count > 0)
                parts.Add("Pro=" + string.Join(";", this.ProfileNames.Select((prf) => "'" + prf + "'")));
            parts.Add("Typ=" + this.StockType.ToString());
            parts.Add("Qte=" + this.Quantity);
            if (this.Length > 0)
                parts.Add(string.Format("Len={0}", this.Length));
            // A null or non-positive Width is left out, just as a Length of zero or less is.
            if (this.Width.HasValue && this.Width.Value > 0)
                parts.Add(string.Format("Wid={0}", this.Width.Value));
            if (!string.IsNullOrWhiteSpace(this.MaterialName))
                parts.Add("Mat=" + this.MaterialName);
            if (!string.IsNullOrWhiteSpace(this.Warehouse))
                parts.Add("WHS=" + this.Warehouse);
            if (!string.IsNullOrWhiteSpace(this.HeatNumber))
                parts.Add("Hea=" + this.HeatNumber);
            if (parts.Count > 0) str = String.Join(", ", parts);
            return str;
        }
    }
}
