/*
 * Describes the chamfer table for the base Table class: its table name, its id field, twelve CDR_*
 * columns and a key, while the save hook is left empty.
 */
using System.Data.SqlClient;
using System.Data.Common;
using ValvoNia.Cad;

namespace NormeLin.Plm.CamChamfer
{
  public class CamChamfer_Table : Table<CamChamfer_Row>
  {
    public CamChamfer_Table(SP_DataTable dt) : base(dt)
    {
    }
    public CamChamfer_Table() : base()
    {
    }

    protected override void SetDescription()
    {
      this.nomTable = SP_TableNames.CAM_CHAMFER;
      // CHAMFERID is used both as the id field and as the key created below; rename both together.
      sChampId = "CHAMFERID";

      CreateColumn("CDR_TYPE"
       , "CDR_SIDE"
       , "CDR_ANGLE"
       , "CDR_ANGLE2"
       , "CDR_HEELWIDTH"
       , "CDR_HEELHEIGHT"
       , "CDR_HEELPOSITION"
       , "CDR_RADIUS"
       , "CDR_REDUCANGLE1"
       , "CDR_REDUCANGLE2"
       , "CDR_REDUCHEIGHT1"
       , "CDR_REDUCHEIGHT2");
      //lets create key for ID
      base.CreateKey("CHAMFERID");
    }


    protected override void GoFactorySave()
    {
    }
  }
}
