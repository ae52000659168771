using System;
using System.Data;

namespace NormeLin.Plm.Feedback {
	public partial class Feedbacks : DataSet {
		public partial class FeedbackRow : DataRow {
			public double rcm2 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.hrx.rcm2Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726674), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.hrx.rcm2Column] = value;
				}
			}
			public double rcm3 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.hrx.rcm3Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726621), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.hrx.rcm3Column] = value;
				}
			}
			public double rcm4 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.hrx.rcm4Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726506), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.hrx.rcm4Column] = value;
				}
			}
			public double rcm5 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.hrx.rcm5Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726485), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.hrx.rcm5Column] = value;
				}
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsCOM_IDNull() {
				return this.IsNull(this.hrx.COM_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetCOM_IDNull() {
				this[this.hrx.COM_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsDWG_IDNull() {
				return this.IsNull(this.hrx.DWG_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetDWG_IDNull() {
				this[this.hrx.DWG_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsASS_IDNull() {
				return this.IsNull(this.hrx.ASS_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetASS_IDNull() {
				this[this.hrx.ASS_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsPCE_IDNull() {
				return this.IsNull(this.hrx.PCE_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetPCE_IDNull() {
				this[this.hrx.PCE_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsPRF_IDNull() {
				return this.IsNull(this.hrx.PRF_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetPRF_IDNull() {
				this[this.hrx.PRF_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMAT_IDNull() {
				return this.IsNull(this.hrx.MAT_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMAT_IDNull() {
				this[this.hrx.MAT_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsTRT_IDNull() {
				return this.IsNull(this.hrx.TRT_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetTRT_IDNull() {
				this[this.hrx.TRT_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsWS_IDNull() {
				return this.IsNull(this.hrx.WS_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetWS_IDNull() {
				this[this.hrx.WS_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMEF_IDNull() {
				return this.IsNull(this.hrx.MEF_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMEF_IDNull() {
				this[this.hrx.MEF_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsNES_IDNull() {
				return this.IsNull(this.hrx.NES_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetNES_IDNull() {
				this[this.hrx.NES_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsBAR_IDNull() {
				return this.IsNull(this.hrx.BAR_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetBAR_IDNull() {
				this[this.hrx.BAR_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsopeNull() {
				return this.IsNull(this.hrx.opeColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetopeNull() {
				this[this.hrx.opeColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IstypNull() {
				return this.IsNull(this.hrx.typColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SettypNull() {
				this[this.hrx.typColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt1Null() {
				return this.IsNull(this.hrx.rmt1Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt1Null() {
				this[this.hrx.rmt1Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt2Null() {
				return this.IsNull(this.hrx.rmt2Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt2Null() {
				this[this.hrx.rmt2Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt3Null() {
				return this.IsNull(this.hrx.rmt3Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt3Null() {
				this[this.hrx.rmt3Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt4Null() {
				return this.IsNull(this.hrx.rmt4Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt4Null() {
				this[this.hrx.rmt4Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt5Null() {
				return this.IsNull(this.hrx.rmt5Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt5Null() {
				this[this.hrx.rmt5Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt6Null() {
				return this.IsNull(this.hrx.rmt6Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt6Null() {
				this[this.hrx.rmt6Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt7Null() {
				return this.IsNull(this.hrx.rmt7Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt7Null() {
				this[this.hrx.rmt7Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt8Null() {
				return this.IsNull(this.hrx.rmt8Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt8Null() {
				this[this.hrx.rmt8Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt9Null() {
				return this.IsNull(this.hrx.rmt9Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt9Null() {
				this[this.hrx.rmt9Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt10Null() {
				return this.IsNull(this.hrx.rmt10Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt10Null() {
				this[this.hrx.rmt10Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt11Null() {
				return this.IsNull(this.hrx.rmt11Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt11Null() {
				this[this.hrx.rmt11Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt12Null() {
				return this.IsNull(this.hrx.rmt12Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt12Null() {
				this[this.hrx.rmt12Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscomNull() {
				return this.IsNull(this.hrx.comColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcomNull() {
				this[this.hrx.comColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsdwgNull() {
				return this.IsNull(this.hrx.dwgColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetdwgNull() {
				this[this.hrx.dwgColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsrpNull() {
				return this.IsNull(this.hrx.rpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetrpNull() {
				this[this.hrx.rpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsrsNull() {
				return this.IsNull(this.hrx.rsColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetrsNull() {
				this[this.hrx.rsColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsprfNull() {
				return this.IsNull(this.hrx.prfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetprfNull() {
				this[this.hrx.prfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmatNull() {
				return this.IsNull(this.hrx.matColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmatNull() {
				this[this.hrx.matColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IstrtNull() {
				return this.IsNull(this.hrx.trtColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SettrtNull() {
				this[this.hrx.trtColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscatNull() {
				return this.IsNull(this.hrx.catColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcatNull() {
				this[this.hrx.catColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IslenNull() {
				return this.IsNull(this.hrx.lenColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetlenNull() {
				this[this.hrx.lenColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IswdtNull() {
				return this.IsNull(this.hrx.wdtColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetwdtNull() {
				this[this.hrx.wdtColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsthkNull() {
				return this.IsNull(this.hrx.thkColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetthkNull() {
				this[this.hrx.thkColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscncNull() {
				return this.IsNull(this.hrx.cncColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcncNull() {
				this[this.hrx.cncColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmefNull() {
				return this.IsNull(this.hrx.mefColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmefNull() {
				this[this.hrx.mefColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsperNull() {
				return this.IsNull(this.hrx.perColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetperNull() {
				this[this.hrx.perColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspunNull() {
				return this.IsNull(this.hrx.punColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpunNull() {
				this[this.hrx.punColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmarNull() {
				return this.IsNull(this.hrx.marColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmarNull() {
				this[this.hrx.marColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscutNull() {
				return this.IsNull(this.hrx.cutColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcutNull() {
				this[this.hrx.cutColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsgruNull() {
				return this.IsNull(this.hrx.gruColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetgruNull() {
				this[this.hrx.gruColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspliNull() {
				return this.IsNull(this.hrx.pliColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpliNull() {
				this[this.hrx.pliColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IschfNull() {
				return this.IsNull(this.hrx.chfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetchfNull() {
				this[this.hrx.chfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IschuNull() {
				return this.IsNull(this.hrx.chuColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetchuNull() {
				this[this.hrx.chuColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsnbpNull() {
				return this.IsNull(this.hrx.nbpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetnbpNull() {
				this[this.hrx.nbpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsbonNull() {
				return this.IsNull(this.hrx.bonColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetbonNull() {
				this[this.hrx.bonColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspdsNull() {
				return this.IsNull(this.hrx.pdsColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpdsNull() {
				this[this.hrx.pdsColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IssrfNull() {
				return this.IsNull(this.hrx.srfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetsrfNull() {
				this[this.hrx.srfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsgrpNull() {
				return this.IsNull(this.hrx.grpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetgrpNull() {
				this[this.hrx.grpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsdesNull() {
				return this.IsNull(this.hrx.desColumn);
			}
		}
	}
}
#pragma warning restore 1591
