/*
 * Defines a Table of FoldingParameters_Row whose description sets the table name, id field,
 * standard columns, one key column and ten further columns, and whose save goes through
 * FoldingParameters_Factory. UpdateWithCam3D merges the folding parameters of a Cam3D's company
 * data into the loaded rows. For each parameter it builds a filter on company, profile category,
 * prefixes, fold type, angle range and thickness bounds. It adds a new row when nothing matches
 * and otherwise overwrites only the ratio of the first match. Progress is reported as a whole
 * percentage.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.CompanyData;
using System.ComponentModel;
using System.Globalization;
namespace NormeLin.Plm.FoldingParameters
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    public class FoldingParameters_Table : Table<FoldingParameters_Row>  
{ 
public FoldingParameters_Table(SP_DataTable dt) : base(dt)
{
}
 
public FoldingParameters_Table()
{
}
protected override void SetDescription()
{
   nomTable = lm.iwe(503290); 
   

sChampId =lm.iwe(503215);

   base.CreateStandardColumn(new string[] { lm.iwe(503206),
lm.iwe(503227),
lm.iwe(503216),
lm.iwe(503176)
});
   base.CreateKey(new string[] { lm.iwe(503215)});
   base.CreateColumn(new string[] {
lm.iwe(504632),
lm.iwe(504533),
lm.iwe(504481),
lm.iwe(504509),
lm.iwe(504501),
lm.iwe(504476),
lm.iwe(548497),
lm.iwe(548466),
lm.iwe(548367),
lm.iwe(548379)
});
}
/// <summary>
/// Saving relies on the factory's static adapter, so it pairs with whichever factory load ran last.
/// </summary>
protected override void GoFactorySave()
{
   FoldingParameters_Factory.Save(this);
}

public void UpdateWithCam3D(Cam3D cam3D, ProgressChangedEventHandler progressHandler)
{
    string Sql;
    int by, i100 = 0, iPourcentagePrecedent=0;
    foreach (FoldingParameter foldingParameter in cam3D.CompanyData.FoldingParameters)
    {
        if (progressHandler != null)
        {
            i100++;
            by = (100 * i100) / cam3D.CompanyData.FoldingParameters.Count;
            // The handler fires only when the integer percentage changes. With 200 parameters, the
            // first item gives 100*1/200 = 0 and is skipped, and the second gives 1. With 3
            // parameters, it fires at 33, 66 and 100.
            if (iPourcentagePrecedent != by)
            {
                iPourcentagePrecedent = by;
                progressHandler(this, new ProgressChangedEventArgs(iPourcentagePrecedent, null));
            }
        }
        Profile_Category profileCategory;
        profileCategory = Profile.GetProfileCategory(foldingParameter.SectionType, foldingParameter.SectionSubType);
        // Numbers are appended with InvariantCulture, so the filter passed to SelectDataRows uses
        // a dot as decimal separator whatever the current culture.
        Sql = lm.iwe(549307) + CurrentCompany.ID;
        if (profileCategory == Profile_Category.Profile)
        {
            Sql += lm.iwe(549398);
        }
        else
        {
            Sql += lm.iwe(549377) + profileCategory + lm.iwe(549396);
        }
        Sql += lm.iwe(550347) + foldingParameter.ProfilePrefix + lm.iwe(549396);
        Sql += lm.iwe(550352) + foldingParameter.MaterialPrefix + lm.iwe(549396);
        if (foldingParameter.FoldType != PartFoldType.None)
        {
            Sql += lm.iwe(550305) + (int)foldingParameter.FoldType + "";
        }
        else
        {
            Sql += lm.iwe(550321);
        }
        Sql += lm.iwe(550303) + foldingParameter.AngleMin.ToString(CultureInfo.InvariantCulture) + "";
        Sql += lm.iwe(550243) + foldingParameter.AngleMax.ToString(CultureInfo.InvariantCulture) + "";
        // Double.MinValue and Double.MaxValue stand for unbounded thickness limits: the filter
        // takes a different fragment, and a new row leaves that column unset.
        if (foldingParameter.ThicknessMin != Double.MinValue)
        {
            Sql += lm.iwe(550263) + foldingParameter.ThicknessMin.ToString(CultureInfo.InvariantCulture) + "";
        }
        else
        {
            Sql += lm.iwe(550235);
        }
        if (foldingParameter.ThicknessMax != Double.MaxValue)
        {
            Sql += lm.iwe(550205) + foldingParameter.ThicknessMax.ToString(CultureInfo.InvariantCulture) + "";
        }
        else
        {
            Sql += lm.iwe(550145);
        }

        DataRow[] foldingParameterRows = SelectDataRows(Sql);
        // With no match, a row is built from the same values. With one or more matches, only the
        // first gets the new ratio and the rest are left as they are.
        if (foldingParameterRows.Length == 0)
        {
            FoldingParameters_Row foldingParameterRow = new FoldingParameters_Row(GetTable());
            foldingParameterRow.CPY_ID = CurrentCompany.ID;

            // Mirrors the filter branches: a Profile category and FoldType None are not written,
            // so those columns keep their default.
            if (profileCategory != Profile_Category.Profile)
            {
                foldingParameterRow.FPA_PRF_CAT = profileCategory;
            }
            foldingParameterRow.FPA_PRF_PRE = foldingParameter.ProfilePrefix;
            foldingParameterRow.FPA_MAT = foldingParameter.MaterialPrefix;
            if (foldingParameter.FoldType != PartFoldType.None)
            {
                foldingParameterRow.FPA_TYP = (int)foldingParameter.FoldType;
            }
            foldingParameterRow.FPA_ANG_MIN = foldingParameter.AngleMin;
            foldingParameterRow.FPA_ANG_MAX = foldingParameter.AngleMax;
            if (foldingParameter.ThicknessMin != Double.MinValue)
            {
                foldingParameterRow.FPA_THK_MIN = foldingParameter.ThicknessMin;
            }
            if (foldingParameter.ThicknessMax != Double.MaxValue)
            {
                foldingParameterRow.FPA_THK_MAX = foldingParameter.ThicknessMax;
            }
            foldingParameterRow.FPA_RATIO = foldingParameter.Ratio;
            NewRow(foldingParameterRow);
        }
        else
        {
            (foldingParameterRows[0].ToSpRow() as FoldingParameters_Row).FPA_RATIO = foldingParameter.Ratio;
        }
    }
}

}
}
