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
						return ((double)(this[this.tableFeedback.rcm2Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726674), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.tableFeedback.rcm2Column] = value;
				}
			}
			public double rcm3 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.tableFeedback.rcm3Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726621), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.tableFeedback.rcm3Column] = value;
				}
			}
			public double rcm4 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.tableFeedback.rcm4Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726506), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.tableFeedback.rcm4Column] = value;
				}
			}
			public double rcm5 {
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				get {
					try {
						return ((double)(this[this.tableFeedback.rcm5Column]));
					}
					catch (InvalidCastException ex) {
						throw new StrongTypingException(global::lm.iwe(1726485), ex);
					}
				}
				[System.Diagnostics.DebuggerNonUserCode]
				[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
				set {
					this[this.tableFeedback.rcm5Column] = value;
				}
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsCOM_IDNull() {
				return this.IsNull(this.tableFeedback.COM_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetCOM_IDNull() {
				this[this.tableFeedback.COM_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsDWG_IDNull() {
				return this.IsNull(this.tableFeedback.DWG_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetDWG_IDNull() {
				this[this.tableFeedback.DWG_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsASS_IDNull() {
				return this.IsNull(this.tableFeedback.ASS_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetASS_IDNull() {
				this[this.tableFeedback.ASS_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsPCE_IDNull() {
				return this.IsNull(this.tableFeedback.PCE_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetPCE_IDNull() {
				this[this.tableFeedback.PCE_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsPRF_IDNull() {
				return this.IsNull(this.tableFeedback.PRF_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetPRF_IDNull() {
				this[this.tableFeedback.PRF_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMAT_IDNull() {
				return this.IsNull(this.tableFeedback.MAT_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMAT_IDNull() {
				this[this.tableFeedback.MAT_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsTRT_IDNull() {
				return this.IsNull(this.tableFeedback.TRT_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetTRT_IDNull() {
				this[this.tableFeedback.TRT_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsWS_IDNull() {
				return this.IsNull(this.tableFeedback.WS_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetWS_IDNull() {
				this[this.tableFeedback.WS_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMEF_IDNull() {
				return this.IsNull(this.tableFeedback.MEF_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMEF_IDNull() {
				this[this.tableFeedback.MEF_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsNES_IDNull() {
				return this.IsNull(this.tableFeedback.NES_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetNES_IDNull() {
				this[this.tableFeedback.NES_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsBAR_IDNull() {
				return this.IsNull(this.tableFeedback.BAR_IDColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetBAR_IDNull() {
				this[this.tableFeedback.BAR_IDColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsopeNull() {
				return this.IsNull(this.tableFeedback.opeColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetopeNull() {
				this[this.tableFeedback.opeColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IstypNull() {
				return this.IsNull(this.tableFeedback.typColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SettypNull() {
				this[this.tableFeedback.typColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt1Null() {
				return this.IsNull(this.tableFeedback.rmt1Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt1Null() {
				this[this.tableFeedback.rmt1Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt2Null() {
				return this.IsNull(this.tableFeedback.rmt2Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt2Null() {
				this[this.tableFeedback.rmt2Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt3Null() {
				return this.IsNull(this.tableFeedback.rmt3Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt3Null() {
				this[this.tableFeedback.rmt3Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt4Null() {
				return this.IsNull(this.tableFeedback.rmt4Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt4Null() {
				this[this.tableFeedback.rmt4Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt5Null() {
				return this.IsNull(this.tableFeedback.rmt5Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt5Null() {
				this[this.tableFeedback.rmt5Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt6Null() {
				return this.IsNull(this.tableFeedback.rmt6Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt6Null() {
				this[this.tableFeedback.rmt6Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt7Null() {
				return this.IsNull(this.tableFeedback.rmt7Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt7Null() {
				this[this.tableFeedback.rmt7Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt8Null() {
				return this.IsNull(this.tableFeedback.rmt8Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt8Null() {
				this[this.tableFeedback.rmt8Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt9Null() {
				return this.IsNull(this.tableFeedback.rmt9Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt9Null() {
				this[this.tableFeedback.rmt9Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt10Null() {
				return this.IsNull(this.tableFeedback.rmt10Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt10Null() {
				this[this.tableFeedback.rmt10Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt11Null() {
				return this.IsNull(this.tableFeedback.rmt11Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt11Null() {
				this[this.tableFeedback.rmt11Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Isrmt12Null() {
				return this.IsNull(this.tableFeedback.rmt12Column);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void Setrmt12Null() {
				this[this.tableFeedback.rmt12Column] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscomNull() {
				return this.IsNull(this.tableFeedback.comColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcomNull() {
				this[this.tableFeedback.comColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsdwgNull() {
				return this.IsNull(this.tableFeedback.dwgColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetdwgNull() {
				this[this.tableFeedback.dwgColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsrpNull() {
				return this.IsNull(this.tableFeedback.rpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetrpNull() {
				this[this.tableFeedback.rpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsrsNull() {
				return this.IsNull(this.tableFeedback.rsColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetrsNull() {
				this[this.tableFeedback.rsColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsprfNull() {
				return this.IsNull(this.tableFeedback.prfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetprfNull() {
				this[this.tableFeedback.prfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmatNull() {
				return this.IsNull(this.tableFeedback.matColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmatNull() {
				this[this.tableFeedback.matColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IstrtNull() {
				return this.IsNull(this.tableFeedback.trtColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SettrtNull() {
				this[this.tableFeedback.trtColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscatNull() {
				return this.IsNull(this.tableFeedback.catColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcatNull() {
				this[this.tableFeedback.catColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IslenNull() {
				return this.IsNull(this.tableFeedback.lenColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetlenNull() {
				this[this.tableFeedback.lenColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IswdtNull() {
				return this.IsNull(this.tableFeedback.wdtColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetwdtNull() {
				this[this.tableFeedback.wdtColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsthkNull() {
				return this.IsNull(this.tableFeedback.thkColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetthkNull() {
				this[this.tableFeedback.thkColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscncNull() {
				return this.IsNull(this.tableFeedback.cncColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcncNull() {
				this[this.tableFeedback.cncColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmefNull() {
				return this.IsNull(this.tableFeedback.mefColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmefNull() {
				this[this.tableFeedback.mefColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsperNull() {
				return this.IsNull(this.tableFeedback.perColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetperNull() {
				this[this.tableFeedback.perColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspunNull() {
				return this.IsNull(this.tableFeedback.punColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpunNull() {
				this[this.tableFeedback.punColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsmarNull() {
				return this.IsNull(this.tableFeedback.marColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetmarNull() {
				this[this.tableFeedback.marColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IscutNull() {
				return this.IsNull(this.tableFeedback.cutColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetcutNull() {
				this[this.tableFeedback.cutColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsgruNull() {
				return this.IsNull(this.tableFeedback.gruColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetgruNull() {
				this[this.tableFeedback.gruColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspliNull() {
				return this.IsNull(this.tableFeedback.pliColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpliNull() {
				this[this.tableFeedback.pliColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IschfNull() {
				return this.IsNull(this.tableFeedback.chfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetchfNull() {
				this[this.tableFeedback.chfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IschuNull() {
				return this.IsNull(this.tableFeedback.chuColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetchuNull() {
				this[this.tableFeedback.chuColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsnbpNull() {
				return this.IsNull(this.tableFeedback.nbpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetnbpNull() {
				this[this.tableFeedback.nbpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsbonNull() {
				return this.IsNull(this.tableFeedback.bonColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetbonNull() {
				this[this.tableFeedback.bonColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IspdsNull() {
				return this.IsNull(this.tableFeedback.pdsColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetpdsNull() {
				this[this.tableFeedback.pdsColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IssrfNull() {
				return this.IsNull(this.tableFeedback.srfColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetsrfNull() {
				this[this.tableFeedback.srfColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsgrpNull() {
				return this.IsNull(this.tableFeedback.grpColumn);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetgrpNull() {
				this[this.tableFeedback.grpColumn] = Convert.DBNull;
			}
			[System.Diagnostics.DebuggerNonUserCode]
			[System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsdesNull() {
				return this.IsNull(this.tableFeedback.desColumn);
			}
		}
	}
}
#pragma warning restore 1591
