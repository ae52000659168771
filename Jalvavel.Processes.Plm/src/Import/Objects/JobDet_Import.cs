/*
 * Holds the key of one job detail line, made of COM_NAM, JOB_NAM, DWG_NAM, ASS_NAM and PCE_NAM,
 * together with a quantity and a comment. The quantity and comment are taken from a CamJob or a
 * JobComposition, and SetInRow copies those two values into a JobDet_Row. The key is fixed at
 * construction and is what Equals compares.
 */
#region

using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.Lotting;
using NormeLin.Plm.JobDet;

#endregion

namespace Jalvavel.Processes.Plm.Import.Objects;

public class JobDet_Import : IEquatable<JobDet_Import>
{
    #region Attributes

    private string comNam;

    private string jobNam;

    private string dwgNam;

    private string assNam;

    private string pceNam;

    private int lanQty;

    private string lanCmt;

    #endregion

    #region Properties

    public string COM_NAM => comNam;

    public string JOB_NAM => jobNam;

    public string DWG_NAM => dwgNam;

    public string ASS_NAM => assNam;

    public string PCE_NAM => pceNam;

    public int LAN_QTY => lanQty;

    public string LAN_CMT => lanCmt;

    #endregion

    #region Constructor

    public JobDet_Import(string comNam, string jobNam, string dwgNam, string assNam, string pceNam)
    {
        this.comNam = comNam;
        this.jobNam = jobNam;
        this.dwgNam = dwgNam;
        // Blank or whitespace assembly and piece names stay null, so null, "" and " " all compare
        // equal in Equals.
        if (!string.IsNullOrWhiteSpace(assNam))
        {
            this.assNam = assNam;
        }

        if (!string.IsNullOrWhiteSpace(pceNam))
        {
            this.pceNam = pceNam;
        }
    }

    #endregion

    #region Méthodes

    public void SetWithCam(CamJob cam)
    {
        lanQty = cam.qte;
        // The comment is cut with SP_Substring from position 0 to 31, the same limit SetWithCam3D
        // uses.
        lanCmt = StringFunctions.SP_Substring(cam.cmt, 0, 31);
    }

    public void SetWithCam3D(JobComposition jobComposition)
    {
        lanQty = jobComposition.Quantity;
        lanCmt = StringFunctions.SP_Substring(jobComposition.Commentary, 0, 31);
    }

    public void SetInRow(JobDet_Row JobDet_Row)
    {
        // Both values are written even when the quantity is 0 or the comment is empty, unlike
        // Drawing_Import.SetInRow, which skips empty values.
        JobDet_Row.LAN_QTY = LAN_QTY;
        JobDet_Row.LAN_CMT = LAN_CMT;
    }

    public bool Equals(JobDet_Import jobDetImp)
    {
        return comNam == jobDetImp.comNam
            && jobNam == jobDetImp.jobNam
            && dwgNam == jobDetImp.dwgNam
            && assNam == jobDetImp.assNam
            && pceNam == jobDetImp.pceNam;
    }

    #endregion
}
