/*
 * Turns on the DSTV options for Advance Steel BOM imports, so AllowDstvGeometries can report true.
 */
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import.AdvanceSteel
{
  // ********************************************
  public class AdvanceSteelBomImportOptions : BomImportOptions
  {
    [System.Xml.Serialization.XmlIgnore]
    public override bool ShowDSTVOptions => true;


  }
}
