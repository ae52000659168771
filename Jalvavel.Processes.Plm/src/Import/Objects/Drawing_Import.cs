/*
 * Collects the header values of one drawing, keyed by COM_NAM and DWG_NAM. The values come either
 * from a CCam header through SetWithCam or from a 3D project Drawing through SetWithCam3D, and
 * SetInRow then writes them into a Drawing_Row. SetInRow mostly treats empty or unusable values as
 * "keep the row's current value", so re-importing over an existing row overwrites only what the
 * source supplied. Two instances are equal when COM_NAM and DWG_NAM match.
 */
#region

using System;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.Drawing;

#endregion

namespace Jalvavel.Processes.Plm.Import.Objects;

public class Drawing_Import : IEquatable<Drawing_Import>
{
    #region Attributes

    private string dwg_cmt1 = string.Empty;

    private string dwg_cmt2 = string.Empty;

    private string dwg_cmt3 = string.Empty;

    #endregion

    #region Properties

    public string COM_NAM { get; private set; } = string.Empty;

    public int DWG_QTY { get; private set; } = 1;

    public string DWG_NAM { get; private set; } = string.Empty;

    public string DWG_DES { get; private set; } = string.Empty;

    public string DWG_CAT { get; private set; } = string.Empty;

    public string DWG_RES { get; private set; } = string.Empty;

    public DateTime? DWG_CRE { get; set; } = null;

    public string DWG_TRT { get; private set; } = string.Empty;

    public string DWG_MAT { get; private set; } = string.Empty;

    public string DWG_PNT { get; private set; } = string.Empty;

    public string DWG_CON { get; private set; } = string.Empty;

    public string DWG_PRI { get; private set; } = string.Empty;

    public DateTime? DWG_LIV { get; private set; } = null;

    public int BOO_BOLT { get; set; } = 0;

    public string DWG_CMT1
    {
        get => dwg_cmt1;
        set => dwg_cmt1 = value;
    }

    public string DWG_CMT2
    {
        get => dwg_cmt2;
        set => dwg_cmt2 = value;
    }

    public string DWG_CMT3
    {
        get => dwg_cmt3;
        set => dwg_cmt3 = value;
    }

    public string EXC_CLS_ID { get; private set; } = string.Empty;

    public string DWG_DEG { get; private set; } = string.Empty;

    #endregion

    #region Constructor and Methods

    public Drawing_Import(string comNam, string dwgNam)
    {
        COM_NAM = comNam;
        DWG_NAM = dwgNam;
    }

    public void SetWithCam(CCam cam)
    {
        // The numeric arguments match the limits SetWithCam3D passes to FormatStringName for the
        // same fields: 60 for DWG_DES, 31 for DWG_RES and 512 for the comments.
        DWG_DES = cam.ReadHead("H_DRN", 60);
        DWG_RES = cam.ReadHead("H_REA", 31);
        // The second argument is null, and a null DWG_CRE later makes SetInRow stamp new rows with
        // the current time.
        DWG_CRE = cam.ReadDateHead("H_CRE", default(DateTime?));
        DWG_TRT = cam.ReadHead("H_TRT", 31, true);

        //Champ pour indiquer la matière du plan. Exemple matière "S235"
        DWG_MAT = cam.ReadHead("H_MAT", 31, true);

        //Numéro de la gamme de peinture à appliquer sur le produit fini. Exemple de gamme "Epoxy".
        DWG_PNT = cam.ReadHead("H_PNT", 31, true);

        //Champ pour indiquer une constante. T39 par exemple
        DWG_CON = cam.ReadHead("H_CON");

        DWG_LIV = cam.ReadDateHead("H_LIV", default(DateTime?));
        DWG_PRI = cam.ReadHead("H_PRO");
        DWG_CMT1 = cam.ReadHead("H_CM1", 512);
        DWG_CMT2 = cam.ReadHead("H_CM2", 512);
        DWG_CMT3 = cam.ReadHead("H_CM3", 512);
        DWG_QTY = ConversionFunctions.StringToInt(cam.ReadHead("H_QTE"));
        DWG_CAT = cam.ReadHead("H_CAT", 512);

        var position = cam.ReadHead("H_POS");
        // EXC_CLS_ID is cleared first so that a value from an earlier Set call does not survive
        // when H_POS is blank or invalid.
        EXC_CLS_ID = string.Empty;
        if (!string.IsNullOrWhiteSpace(position))
        {
            var exc = 0;
            // Only the integers 1 to 4 are kept: "3" gives "3", while "0", "5" or "x" leave
            // EXC_CLS_ID empty.
            if (int.TryParse(position, out exc)
                && exc >= 1
                && exc <= 4)
            {
                EXC_CLS_ID = exc.ToString();
            }
        }

        DWG_DEG = cam.ReadHead("H_DEG", 31);
    }

    /// <summary>
    ///     the actual setup from 3D project.
    /// </summary>
    /// <param name="drawing"></param>
    public void SetWithCam3D(Drawing drawing)
    {
        // Only the description, designer, comments, quantity and EXC_CLS_ID are set here, and
        // every other field keeps its previous or default value.
        DWG_DES = drawing.Description.FormatStringName(60, false);
        DWG_RES = drawing.Designer.FormatStringName(31, false);
        DWG_CMT1 = drawing.Comment1.FormatStringName(512, false);
        DWG_CMT2 = drawing.Comment2.FormatStringName(512, false);
        DWG_CMT3 = drawing.Comment3.FormatStringName(512, false);
        DWG_QTY = drawing.Quantity;
        var exc = drawing.ExecutionClass;
        // Maps the enum to the same "1" to "4" strings that SetWithCam derives from H_POS, and any
        // other value clears it.
        switch (exc)
        {
            case ExecutionClass.Exc1:
                EXC_CLS_ID = "1";
                break;

            case ExecutionClass.Exc2:
                EXC_CLS_ID = "2";
                break;

            case ExecutionClass.Exc3:
                EXC_CLS_ID = "3";
                break;

            case ExecutionClass.Exc4:
                EXC_CLS_ID = "4";
                break;

            default:
                EXC_CLS_ID = string.Empty;
                break;
        }
    }

    public void SetInRow(Drawing_Row drawingRow)
    {
        if (!string.IsNullOrEmpty(DWG_DES))
        {
            drawingRow.DWG_DES = DWG_DES;
        }

        if (!string.IsNullOrEmpty(DWG_RES))
        {
            drawingRow.DWG_RES = DWG_RES;
        }

        // A date that was read always wins. Without one, only a new row (Detached or Added) gets
        // DateTime.Now, so an existing row keeps its stored creation date.
        if (DWG_CRE != null)
        {
            drawingRow.DWG_CRE = DWG_CRE.Value;
        }
        else if (drawingRow.State is System.Data.DataRowState.Detached or System.Data.DataRowState.Added)
        {
            drawingRow.DWG_CRE = DateTime.Now;
        }

        if (!string.IsNullOrEmpty(DWG_CON))
        {
            drawingRow.DWG_CON = ConversionFunctions.StringToTinyint(DWG_CON);
        }

        // DWG_PRI must parse as an integer of zero or more: "2" is written, while "-1" or "high"
        // leave the row unchanged.
        if (DWG_PRI != null
            && DWG_PRI.Trim() != string.Empty)
        {
            var iPri = 0;
            if (int.TryParse(DWG_PRI, out iPri)
                && iPri >= 0)
            {
                drawingRow.DWG_PRI = iPri;
            }
        }

        // Unlike most fields, DWG_LIV is always written, so a null value clears the column to
        // DBNull instead of keeping the old date.
        if (DWG_LIV != null)
        {
            drawingRow.DWG_LIV = DWG_LIV.Value;
        }
        else
        {
            drawingRow.DWG_LIV = DBNull.Value;
        }

        if (!string.IsNullOrEmpty(DWG_CMT1))
        {
            drawingRow.DWG_CMT1 = DWG_CMT1;
        }

        if (!string.IsNullOrEmpty(DWG_CMT2))
        {
            drawingRow.DWG_CMT2 = DWG_CMT2;
        }

        if (!string.IsNullOrEmpty(DWG_CMT3))
        {
            drawingRow.DWG_CMT3 = DWG_CMT3;
        }

        // Quantity is copied only when Param.bQuantitePlan is set and the value is positive, so a
        // zero quantity never overwrites the row.
        if (Param.bQuantitePlan
            && DWG_QTY > 0)
        {
            drawingRow.DWG_QTY = DWG_QTY;
        }

        // A positive class is written. Otherwise the column becomes DBNull only when its current
        // value converts to 0, so a class already stored in the row is kept.
        var exc = EXC_CLS_ID.ToInt32();
        if (exc > 0)
        {
            drawingRow.EXC_CLS_ID = exc;
        }
        else if (drawingRow.EXC_CLS_ID.ToInt32() == 0)
        {
            drawingRow.EXC_CLS_ID = DBNull.Value;
        }
    }

    /// <summary>
    /// Header values play no part here, so two imports of the same drawing with different
    /// descriptions are equal.
    /// </summary>
    public bool Equals(Drawing_Import dwgimp)
    {
        return COM_NAM == dwgimp.COM_NAM && DWG_NAM == dwgimp.DWG_NAM;
    }

    public override int GetHashCode()
    {
        return ToString().GetHashCode();
    }

    #endregion
}
