/*
 * Collects CamCnc lines and prints them as one block: a header text followed by each line's
 * output.
 */
using System.Collections.Generic;
using System.Text;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.Blocs
{
  public class CamCncCollec:List<CamCnc>
  {
    public CamCncCollec() { }
    public override string ToString()
    {
      StringBuilder items = new StringBuilder();
      if (Count > 0) {
        items.Append(jm.fwd(59914));
        foreach (CamCnc cn in this) {
          items.Append(cn.ToString());
        }
        return items.ToString();
      }
      // An empty collection yields null rather than a lone header.
      return null;
    }
  }
}
