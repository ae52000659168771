/*
 * Exposes one feedback type data row as untyped properties over the base Row indexer. The order
 * value is stored negated and read back as its absolute value, and SetDefaultValue seeds a new
 * row.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.Feedback_Type {
 [System.Diagnostics.DebuggerDisplay("{this.FDB_TYP_NAM}, {this.FDB_TYP_ORD}")]
 public class Feedback_Type_Row : Row {
  public object FDB_TYP_ID {
   get { return this[lm.iwe(1592476)]; }
   set { this[lm.iwe(1592419)] = value; }
  }
  public object CPY_ID {
   get { return this[lm.iwe(1592436)]; }
   set { this[lm.iwe(1592395)] = value; }
  }
  public object FDB_TYP_NAM {
   get { return this[lm.iwe(1592386)]; }
   set { this[lm.iwe(1593460)] = value; }
  }
  public object FDB_TYP_COU {
   get { return this[lm.iwe(1593408)]; }
   set { this[lm.iwe(1593436)] = value; }
  }
  public object FDB_TYP_ORD {
   get {
    // Reading undoes the negation, so a stored -5 returns 5, and a non-int value such as DBNull is
    // returned as is.
    if (this[lm.iwe(1593384)] is int)
     return Math.Abs(Convert.ToInt32(this[lm.iwe(1593384)]));
    else
     return this[lm.iwe(1593384)];
   }
   set {
    if (value is int) {
     // Only positive ints are negated: 5 is stored as -5, while 0 and -3 are stored unchanged.
     if ((int) value > 0) {
      this[lm.iwe(1593380)] = -(int) value;
      return;
     }
    }
    this[lm.iwe(1593380)] = value;
   }
  }
  public object FDB_TYP_DFT {
   get { return this[lm.iwe(1594338)]; }
   set { this[lm.iwe(1594332)] = value; }
  }
  public object SEC_ID {
   get { return this[lm.iwe(1597012)]; }
   set { this[lm.iwe(1596971)] = value; }
  }
  public object SEC_NAM {
   get { return this[lm.iwe(1596947)]; }
   set { this[lm.iwe(1597913)] = value; }
  }
  public Feedback_Type_Row(DataRow dtRow) : base(dtRow) {
  }
  public Feedback_Type_Row(DataTable dt) : base(dt) {
  }
  public override void SetDefaultValue() {
   base.SetDefaultValue();
   this.FDB_TYP_ORD = 0;
   this.FDB_TYP_DFT = 0;
   this.CPY_ID = ValvoNia.Base.CurrentCompany.ID;
   this.FDB_TYP_COU = -1;
  }
  public bool IsDefault() {
   // Only a flag that converts to 1 counts, so the 0 set in SetDefaultValue reads as not default.
   return FDB_TYP_DFT.ToInt32(-1) == 1;
  }
 }
}
