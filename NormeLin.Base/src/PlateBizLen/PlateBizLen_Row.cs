/*
 * Row wrapper whose five properties read and write columns through the base Row indexer, using
 * names from PlateBizLen_Table.Description; the DebuggerDisplay shows every column but PLBL_ID.
 */
using System.Data;
using NormeLin;
using NormeLin.Base;
using ValvoNia;
using ValvoNia.Base;
using static NormeLin.Base.Properties.Resources;
using System.ComponentModel;
using System.Diagnostics;

namespace NormeLin.Base.PlateBizLen {
	[DebuggerDisplay("CPY_ID={this.CPY_ID}, PLBL_LEN={this.PLBL_LEN}, PLBL_WDT={this.PLBL_WDT}, PLBL_THK={this.PLBL_THK}")]
    public class PlateBizLen_Row: Row {
    
    public object PLBL_ID {
		get { return this[PlateBizLen_Table.Description.Fields.PLBL_ID.Name]; }
		set { this[PlateBizLen_Table.Description.Fields.PLBL_ID.Name] = value; }
	}
    public object CPY_ID {
		get { return this[PlateBizLen_Table.Description.Fields.CPY_ID.Name]; }
		set { this[PlateBizLen_Table.Description.Fields.CPY_ID.Name] = value; }
	}
    public object PLBL_LEN {
		get { return this[PlateBizLen_Table.Description.Fields.PLBL_LEN.Name]; }
		set { this[PlateBizLen_Table.Description.Fields.PLBL_LEN.Name] = value; }
	}
    public object PLBL_WDT {
		get { return this[PlateBizLen_Table.Description.Fields.PLBL_WDT.Name]; }
		set { this[PlateBizLen_Table.Description.Fields.PLBL_WDT.Name] = value; }
	}
    public object PLBL_THK {
		get { return this[PlateBizLen_Table.Description.Fields.PLBL_THK.Name]; }
		set { this[PlateBizLen_Table.Description.Fields.PLBL_THK.Name] = value; }
	}


        public PlateBizLen_Row(DataRow dtRow) : base(dtRow) {}
        public PlateBizLen_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Does not call base.SetDefaultValue, so only the three assignments below apply and
        /// PLBL_ID and PLBL_THK keep whatever value they had.
        /// </summary>
        public override void SetDefaultValue() {
			this.CPY_ID = CurrentCompany.ID;
			// 0.0 boxes a double, so these columns receive double values, not decimal or int.
			PLBL_LEN = 0.0;
			PLBL_WDT = 0.0;
		}

	}
}
