/*
 * A key made of a name and an integer ID, plus a base name. The base name defaults to the name
 * unless the second constructor supplies one. The ID can be replaced later through SetValue, and
 * the base name through its setter.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Import.Objects
{
  [DebuggerDisplay("ID={this.ID}, NAM={this.NAM}, NAM_BASE={this.NAM_BASE}")]
  public class Base_Key : BaseClass_Import
  {
    private string _NAM_BASE;
    private string _NAM;
    private int _ID;

    internal string NAM
    { get { return _NAM; } }

    internal int ID
    { get { return _ID; } }

    internal string NAM_BASE
    { get { return _NAM_BASE; } set { _NAM_BASE = value; } }

    public Base_Key(string sNAM, int iID, IEnumerable<Metadata_Import> metas = null) : base(metas)
    { _NAM = sNAM; _ID = iID; _NAM_BASE = sNAM; }

    public Base_Key(string sNAM, int iID, string sNAM_BASE, IEnumerable<Metadata_Import> metas = null) : base(metas)
    { _NAM = sNAM; _ID = iID; _NAM_BASE = sNAM_BASE; }

    internal void SetValue(int iId)
    { _ID = iId; }

    public override bool Equals(object obj)
    {
      // The cast throws for objects that are not a Base_Key, and a null argument fails on the next
      // line. Only NAM is compared, so ID and base name do not affect equality.
      var key = (Base_Key)obj;
      return NAM == key.NAM;
    }

    public override int GetHashCode()
    {
      return ToString().GetHashCode();
    }
  }
}
