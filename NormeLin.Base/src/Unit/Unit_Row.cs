/*
 * Wraps a Unit data row with object-typed accessors over its named columns. UNI_IMP_SYS_FLAG is
 * read and written through UNI_MET_SYS_FLAG as its complement, and changes to the metric flag are
 * announced for the derived column too.
 */
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Base.Unit
{
  public class Unit_Row : Row
  {
    public object UNI_ID => this["UNI_ID"];

    public object UNI_CODE
    {
      get => this["UNI_CODE"];
      set => this["UNI_CODE"] = value;
    }

    public object UNI_NAME
    {
      get => this["UNI_NAME"];
      set => this["UNI_NAME"] = value;
    }

    public object UNI_SYMB
    {
      get => this["UNI_SYMB"];
      set => this["UNI_SYMB"] = value;
    }

    public object UNI_CAT
    {
      get => this["UNI_CAT"];
      set => this["UNI_CAT"] = value;
    }

    public object UNI_BASE_FLAG
    {
      get => this["UNI_BASE_FLAG"];
      set => this["UNI_BASE_FLAG"] = value;
    }

    public object UNI_COEF
    {
      get => this["UNI_COEF"];
      set => this["UNI_COEF"] = value;
    }

    public object UNI_SYS
    {
      get => this["UNI_SYS"];
      set => this["UNI_SYS"] = value;
    }

    public object UNI_MET_SYS_FLAG
    {
      get => this["UNI_MET_SYS_FLAG"];
      set
      {
        // A change counts when one side is null and the other is not, or when both convert to
        // different integers. Only then is UNI_IMP_SYS_FLAG notified with its new derived value.
        bool flag = false;
        if (value == null && this["UNI_MET_SYS_FLAG"] != null || value != null && this["UNI_MET_SYS_FLAG"] == null)
          flag = true;
        else if (value.ToInt32() != this["UNI_MET_SYS_FLAG"].ToInt32())
          flag = true;
        this["UNI_MET_SYS_FLAG"] = value;
        if (!flag)
          return;
        this.NotifyDataColumnChanged("UNI_IMP_SYS_FLAG", this["UNI_IMP_SYS_FLAG"]);
      }
    }

    public object UNI_IMP_SYS_FLAG
    {
      // A metric flag of 1 reads as 0 here. Setting 1 here writes 0 to the metric flag through the
      // indexer, which skips the notifying setter above.
      get => (object) (1 - this["UNI_MET_SYS_FLAG"].ToInt32());
      set => this["UNI_MET_SYS_FLAG"] = (object) (1 - value.ToInt32());
    }

    public Unit_Row(DataRow dtRow)
      : base(dtRow)
    {
    }

    public Unit_Row(DataTable dt)
      : base(dt)
    {
    }

    public override void SetDefaultValue()
    {
    }
  }
}
