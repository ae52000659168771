/*
 * Identifies a tooling entry by the pair of names passed to the constructor. The three integer
 * fields start at zero and are public for callers to set, and they play no part in equality.
 */
using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
  public class Assembly_Block_Tooling_Import : IEquatable<Assembly_Block_Tooling_Import>
  {
    public string COM_NAM;
    public string ASS_NAM;
    public int ABT_ORD = 0;
    public int ABT_TYPE = 0;
    public int ABT_ORI = 0;

    public Assembly_Block_Tooling_Import(string comNam, string assNam)
    { COM_NAM = comNam; ASS_NAM = assNam; }

    public bool Equals(Assembly_Block_Tooling_Import assBT)
    { return COM_NAM == assBT.COM_NAM && ASS_NAM == assBT.ASS_NAM; }

    public override int GetHashCode()
    { return ToString().GetHashCode(); }
  }
}
