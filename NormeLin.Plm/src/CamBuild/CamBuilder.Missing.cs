using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Members that the CamBuilder pieces call and no piece holds: the loaders of the part, product, bar, CNC and cycle tables of
    /// the export (ifk ... igd), the sub-bar table (igc), one route's CNC blocks (GetCncItems), the header value forms (GetFs,
    /// ToStrinAsInt, ToStrinAsD, ToStrinOption), the bar unknowns (GetBarUnknowns, CopyUnknowns), the offcut block (WriteOffcut),
    /// BuildCams' milling-import switch, origins and mirrors and bar origin, the SQL pieces of getExportBarsData (GetCteNoSrc ...
    /// QuantityIsPositive) and of GetNest / GetListeDesBarreUtilise (idq, ForecastHead, the layout views, GetBarTMP). Their bodies
    /// did not come with the commit and nothing in the tree shows them: each one throws NotSupportedException when reached.
    /// </summary>
    public partial class CamBuilder
    {
        private DataTable ifk(bool partQtyFromSelectTable)
        {
            throw new NotSupportedException("CamBuilder.ifk: its body did not come with the commit");
        }

        private DataTable ifl()
        {
            throw new NotSupportedException("CamBuilder.ifl: its body did not come with the commit");
        }

        private DataTable ifq()
        {
            throw new NotSupportedException("CamBuilder.ifq: its body did not come with the commit");
        }

        private DataTable ifs()
        {
            throw new NotSupportedException("CamBuilder.ifs: its body did not come with the commit");
        }

        private DataTable ift()
        {
            throw new NotSupportedException("CamBuilder.ift: its body did not come with the commit");
        }

        private DataTable ifu()
        {
            throw new NotSupportedException("CamBuilder.ifu: its body did not come with the commit");
        }

        private DataTable ifw()
        {
            throw new NotSupportedException("CamBuilder.ifw: its body did not come with the commit");
        }

        private DataTable ifx()
        {
            throw new NotSupportedException("CamBuilder.ifx: its body did not come with the commit");
        }

        private DataTable ify()
        {
            throw new NotSupportedException("CamBuilder.ify: its body did not come with the commit");
        }

        private DataTable igb()
        {
            throw new NotSupportedException("CamBuilder.igb: its body did not come with the commit");
        }

        private DataTable igd()
        {
            throw new NotSupportedException("CamBuilder.igd: its body did not come with the commit");
        }

        private SP_DataTable igc()
        {
            throw new NotSupportedException("CamBuilder.igc: its body did not come with the commit");
        }

        private ValvoNia.Cad.Cam.Blocs.CamCncCollec GetCncItems(WayQuantity way, bool first)
        {
            throw new NotSupportedException("CamBuilder.GetCncItems: its body did not come with the commit");
        }

        private string GetFs(object value)
        {
            throw new NotSupportedException("CamBuilder.GetFs: its body did not come with the commit");
        }

        private DataRow[] GetBarUnknowns(DataTable unknownTable, int barId)
        {
            throw new NotSupportedException("CamBuilder.GetBarUnknowns: its body did not come with the commit");
        }

        private void CopyUnknowns(CCam part, CCam source, double linearLocation, PartRetState retState, DataRow[] unknowns)
        {
            throw new NotSupportedException("CamBuilder.CopyUnknowns: its body did not come with the commit");
        }

        private void WriteOffcut(StreamWriter sw, CamBar bar, DataRow row, double length, int index, NormeLin.Base.Profile.Profile_Row profile, Dictionary<Tuple<string, string>, double> offcutLengths)
        {
            throw new NotSupportedException("CamBuilder.WriteOffcut: its body did not come with the commit");
        }

        private bool NeuterImportFraisage
        {
            get { throw new NotSupportedException("CamBuilder.NeuterImportFraisage: its body did not come with the commit"); }
        }

        private void ApplyOriginsAndMirrors(CCam cam, CncDataSet dataSet, int[] cncIds, DataTable addTable)
        {
            throw new NotSupportedException("CamBuilder.ApplyOriginsAndMirrors: its body did not come with the commit");
        }

        private void ApplyBarOrigin(CCam cam, int position)
        {
            throw new NotSupportedException("CamBuilder.ApplyBarOrigin: its body did not come with the commit");
        }

        private string ToStrinAsInt(object value)
        {
            throw new NotSupportedException("CamBuilder.ToStrinAsInt: its body did not come with the commit");
        }

        private string ToStrinAsD(object value)
        {
            throw new NotSupportedException("CamBuilder.ToStrinAsD: its body did not come with the commit");
        }

        private string ToStrinOption(object value)
        {
            throw new NotSupportedException("CamBuilder.ToStrinOption: its body did not come with the commit");
        }

        private string GetCteNoSrc()
        {
            throw new NotSupportedException("CamBuilder.GetCteNoSrc: its body did not come with the commit");
        }

        private string GetBarLength()
        {
            throw new NotSupportedException("CamBuilder.GetBarLength: its body did not come with the commit");
        }

        private string GetFinitionField()
        {
            throw new NotSupportedException("CamBuilder.GetFinitionField: its body did not come with the commit");
        }

        private string MakePartMultiphaseCTE()
        {
            throw new NotSupportedException("CamBuilder.MakePartMultiphaseCTE: its body did not come with the commit");
        }

        private string QuantityIsPositive(bool withCondition)
        {
            throw new NotSupportedException("CamBuilder.QuantityIsPositive: its body did not come with the commit");
        }

        private string LayoutView()
        {
            throw new NotSupportedException("CamBuilder.LayoutView: its body did not come with the commit");
        }

        private string LayoutViewSoubBar()
        {
            throw new NotSupportedException("CamBuilder.LayoutViewSoubBar: its body did not come with the commit");
        }

        private string LayoutViewHandling()
        {
            throw new NotSupportedException("CamBuilder.LayoutViewHandling: its body did not come with the commit");
        }

        private bool GetBarTMP()
        {
            throw new NotSupportedException("CamBuilder.GetBarTMP: its body did not come with the commit");
        }

        private bool idq
        {
            get { throw new NotSupportedException("CamBuilder.idq: its body did not come with the commit"); }
        }

        private object ForecastHead
        {
            get { throw new NotSupportedException("CamBuilder.ForecastHead: its body did not come with the commit"); }
        }
    }
}
