/*
 * Stores preview images in PREVIEW_ENTITY, where each image is keyed by a guid, an integer id and
 * a PreviewEntityType. InsertBitmap replaces one image by deleting and then inserting with
 * parameterized SQL, while SavePreviews adds many images at once through a bulk save. GetAll and
 * GetTblEmpty set the static adapter that Save passes to SaveTable, so Save should follow one of
 * them. All methods use ConnexionManager.PlmMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NormeLin.Base.Messagerie;
using static NormeLin.Edition;

namespace NormeLin.Base.PreviewEntity;

public static class PreviewEntity_Factory
{
    private static DbDataAdapter adapter;

    public static PreviewEntity_Table GetAll()
    {
        return new PreviewEntity_Table(ConnexionManager.PlmMain.GetSPAll("PreviewEntity_GetAll", ref adapter));
    }

    public static PreviewEntity_Table GetTblEmpty()
    {
        // Requests id -1 to get a table with the PREVIEW_ENTITY columns and an adapter; it holds
        // rows only if a record has that Id.
        return new PreviewEntity_Table(
            ConnexionManager.PlmMain.GetSPById("PreviewEntity_GetById", "@Id", -1, ref adapter));
    }

    public static bool InsertBitmap(string preGuid, int preId, PreviewEntityType preTyp, Bitmap bmp)
    {
        // Any image already stored for the record is removed first, then the new one is inserted.
        DeleteBitmap(preGuid, preId, preTyp);
        var compressedbmp = bmp;
        byte[] bts = null;
        using (var ms = new MemoryStream())
        {
            // The bitmap is written in BMP format, and the resulting bytes go into PRE_IMG.
            compressedbmp.Save(ms, ImageFormat.Bmp);
            bts = ms.GetBuffer();
        }

        var query = "";
        query = query + "insert into PREVIEW_ENTITY(PRE_GUID,PRE_IMG, PRE_TYP, PRE_ID)" + Environment.NewLine;
        query = query + "                 values(@pre_guid,@pre_img, @pre_typ, @pre_id)" + Environment.NewLine;

        var Sqlinsert = ConnexionManager.PlmMain.GetCommand(query);
        ConnexionManager.PlmMain.AddParameter(Sqlinsert, "@pre_guid", DbType.String, preGuid);
        ConnexionManager.PlmMain.AddParameter(Sqlinsert, "@pre_img", DbType.Binary, bts);
        ConnexionManager.PlmMain.AddParameter(Sqlinsert, "@pre_typ", DbType.Int32, (int)preTyp);
        ConnexionManager.PlmMain.AddParameter(Sqlinsert, "@pre_id", DbType.Int32, preId);
        // True when the insert affected at least one row; the earlier DeleteBitmap result is not
        // checked, so a guid, id and type triple with no stored image is inserted the same way.
        return Sqlinsert.ExecuteNonQuery() > 0;
    }


    public static bool DeleteBitmap(string preGuid, int preId, PreviewEntityType preTyp)
    {
        DbCommand Sqldelete;
        var query = "";


        query = query + "DELETE FROM PREVIEW_ENTITY WHERE PRE_GUID=@pre_guid and PRE_ID=@pre_id and PRE_TYP=@pre_typ" + Environment.NewLine;


        Sqldelete = ConnexionManager.PlmMain.GetCommand(query);
        ConnexionManager.PlmMain.AddParameter(Sqldelete, "@pre_typ", DbType.Int32, (int)preTyp);
        ConnexionManager.PlmMain.AddParameter(Sqldelete, "@pre_guid", DbType.String, preGuid);
        ConnexionManager.PlmMain.AddParameter(Sqldelete, "@pre_id", DbType.Int32, preId);
        // Returns false when no row matched the guid, id and type triple.
        return Sqldelete.ExecuteNonQuery() > 0;
    }

    public static void Save(PreviewEntity_Table table)
    {
        ConnexionManager.PlmMain.SaveTable(adapter, table);
    }

    public static void SavePreviews(Dictionary<int, byte[]> dicPreviews, string preGuid,
        PreviewEntityType previewEntityType)
    {
        // A null or empty dictionary does nothing, and unlike InsertBitmap no existing preview is
        // deleted first.
        if (dicPreviews != null && dicPreviews.Count > 0)
        {
            var tbl = GetTblEmpty();
            foreach (var itemPreIndice in dicPreviews.Keys)
            {
                // Each dictionary key becomes PRE_ID and its value becomes PRE_IMG, with every row
                // sharing the given guid and type.
                var lignePv = new PreviewEntity_Row(tbl.GetTable());
                lignePv.PRE_GUID = preGuid;
                lignePv.PRE_ID = itemPreIndice;
                lignePv.PRE_IMG = dicPreviews[itemPreIndice];
                lignePv.PRE_TYP = (int)previewEntityType;
                tbl.NewRow(lignePv);
            }

            ConnexionManager.PlmMain.SaveBulk(tbl, PreviewEntityTableDes.TableName, false);
        }
    }
}
