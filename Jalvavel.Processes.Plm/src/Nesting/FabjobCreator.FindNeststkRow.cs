/*
 * Finds, creates and links stock-bar rows in the nesting stock table `_NeststkTable`, and records
 * offcut rows taken from bars and plates. FindNeststkRow first matches a bar by its id and
 * otherwise builds a row filter from the bar's dimensions, profile and optional attributes.
 * CreateNeststkRow resolves the profile, material and treatment rows and passes them to
 * NewNeststkRow, which fills the row and adds it to the table. It then calls AddButtWeldings,
 * which records links in `_NestDorrevikRabTable`. AddBarScrapOffcut writes offcut rows to
 * `_usedOffcut`, and AddPlateOffcut writes them to `_candidateOffcut`.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        #region Private Method
        /// <summary>
        /// Returns null when the table is empty or nothing matches; quantity and quantityUsed take
        /// part in the filter only when they convert to a positive integer.
        /// </summary>
        private Neststk_Row FindNeststkRow(BarEntity barEntity,
            Profile_Row profileRow, object quantity, object quantityUsed)
        {
            var neststkRow = (Neststk_Row)null;
            // An empty table short-circuits before any filter string is built.
            if (_NeststkTable.Count <= 0)
                return neststkRow;
            // A negative Id means the bar carries no stored row id, so only the filter search can
            // find it.
            if (barEntity.Id >= 0)
                neststkRow = _NeststkTable
                    .FirstOrDefault(r => (int)r.NST_ID == barEntity.Id);
            if (neststkRow == null)
            {
                //загальний пошук
                string filter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "NST_TYP = {0} AND NST_LEN = {1} AND NST_WDT = {2} AND PRF_ID = {3}",
                                            (int)barEntity.StockType, barEntity.Length, barEntity.Width, profileRow.PRF_ID);
                if (quantity.ToInt32(0) > 0)
                    filter += " AND NST_QTY = " + quantity?.ToString();
                if (quantityUsed.ToInt32(0) > 0)
                    filter += " AND NST_QTYUSED = " + quantityUsed?.ToString();
                if (!string.IsNullOrWhiteSpace(barEntity.HeatNumber))
                    filter += " AND NST_CST = " + StringFunctions.StringToRowFilter(barEntity.HeatNumber).SingleQuotes();
                if (!string.IsNullOrWhiteSpace(barEntity.Location))
                    filter += " AND NST_LOC = " + StringFunctions.StringToRowFilter(barEntity.Location).SingleQuotes();
                if (!string.IsNullOrWhiteSpace(barEntity.Warehouse))
                    filter += " AND NST_STR = " + StringFunctions.StringToRowFilter(barEntity.Warehouse).SingleQuotes();
                var dataRows = _NeststkTable.SelectDataRows(filter);
                if (dataRows.Length != 0)
                {
                    // When several rows pass the filter, the first one wins and is converted to a
                    // typed row.
                    neststkRow = dataRows[0].ToSpRow<Neststk_Row>();
                }
            }
            return neststkRow;

        }

        /// <summary>
        /// Takes treatment, material and profile from the stock row and sizes and quantity from the
        /// scrap; the name joins nesting NES_BON and bar BAR_IDT, for example 12 and 3 give "12-3".
        /// </summary>
        private void AddBarScrapOffcut(BarScrap barScrap, NestBar_Row nestBarRow, 
            Nesting_Row nestingRow, Neststk_Row neststkRow)
        {
            // The material code is looked up by material id and current company; when none is
            // found MAT_COD_ID is left unset.
            var materialCodMatRow = GetMaterialCodMatRow(neststkRow.MAT_ID.ToInt32(0), CurrentCompany.ID);

            var plateOffcutRow = new PlateOffcut_Row(_usedOffcut.GetTable());
            plateOffcutRow.TRT_ID = neststkRow.TRT_ID;
            plateOffcutRow.PLO_REUSABLE = barScrap.bsPloReusable;
            plateOffcutRow.PLO_LEN = barScrap.bsPloLen;
            plateOffcutRow.PLO_WDT = barScrap.bsPloWdt;
            plateOffcutRow.BAR_ID = nestBarRow.BAR_ID;
            plateOffcutRow.MAT_ID = neststkRow.MAT_ID;
            if (materialCodMatRow != null)
                plateOffcutRow.MAT_COD_ID = materialCodMatRow.MAT_COD_ID;
            plateOffcutRow.PLO_QTY = barScrap.bsPloQty;
            plateOffcutRow.PLO_PDS = barScrap.bsPloPds;
            plateOffcutRow.PLO_NAM = string.Format("{0}-{1}", nestingRow.NES_BON.ToInt32(0), nestBarRow.BAR_IDT.ToInt32(0));
            plateOffcutRow.CPY_ID = CurrentCompany.ID;
            plateOffcutRow.PRF_ID = neststkRow.PRF_ID;
            _usedOffcut.NewRow(plateOffcutRow);
        }

        private Neststk_Row CreateNeststkRow(Nesting_Row nestingRow, StockBarEntity stockBarEntity)
        {
            // profileRow is dereferenced below without a check, so the profile names must resolve
            // to a row.
            var profileRow = GetProfileByNames(stockBarEntity.ProfileNames, false);
            var materialRow = GetMaterialRow(stockBarEntity.MaterialName, true);
            var treatmentRow = GetTreatmentRow(stockBarEntity.TreatmentName);
            // A material or treatment that cannot be resolved is stored as DBNull rather than an
            // id.
            var neststkRow = NewNeststkRow(nestingRow.NES_ID,
                profileRow.PRF_ID,
                materialRow != null ? (object)materialRow.MAT_ID : System.DBNull.Value,
                treatmentRow != null ? (object)treatmentRow.TRT_ID : System.DBNull.Value
                , stockBarEntity);
            // Tag keeps the caller's id only for non-negative ids, matching the id lookup in
            // FindNeststkRow.
            if (stockBarEntity.Id >= 0)
                neststkRow.Tag = stockBarEntity.Id;

            // Butt weldings are added after the row is in the table, so its NST_ID can be written
            // into the link rows.
            AddButtWeldings(neststkRow, stockBarEntity);
            return neststkRow;
        }

        /// <summary>
        /// Copies the stock row's profile, sizes, quantity, material and treatment into a candidate
        /// offcut named "barIdt-plateCount", for example 5 and 2 give "5-2" and the file name
        /// "5-2.PLC".
        /// </summary>
        private void AddPlateOffcut(int barIdt, Neststk_Row neststkRow, int plateCount, StockBarEntity stockBarEntity)
        {
            var materialCodMatRow = GetMaterialCodMatRow(neststkRow.MAT_ID.ToInt32(0), CurrentCompany.ID);
            var plateOffcutRow = new PlateOffcut_Row(_candidateOffcut.GetTable());
            plateOffcutRow.PRF_ID = neststkRow.PRF_ID;
            plateOffcutRow.PLO_LEN = neststkRow.NST_LEN;
            plateOffcutRow.PLO_QTY = neststkRow.NST_QTY;
            plateOffcutRow.CPY_ID = CurrentCompany.ID;
            plateOffcutRow.MAT_ID = neststkRow.MAT_ID;
            plateOffcutRow.TRT_ID = neststkRow.TRT_ID;
            plateOffcutRow.PLO_PDS = neststkRow.PRF_PDS;
            plateOffcutRow.PLO_WDT = neststkRow.NST_WDT;
            if (materialCodMatRow != null)
                plateOffcutRow.MAT_COD_ID = materialCodMatRow.MAT_COD_ID;
            plateOffcutRow.PLO_NAM = string.Format("{0}-{1}",
                barIdt, plateCount);


            // Any contour of type Outline becomes the face outline, so with several outlines the
            // last one is kept; every other contour becomes an inner loop.
            var geo = new Face3D();
            foreach (PlateContour contour in stockBarEntity.Contours)
            {
                var path = contour.Path;
                // Coordinates are rounded to 0.01 before the face is serialized into PLO_GEO.
                path.Round(0.01);
                if (contour.Type == PartContourType.Outline)
                {
                    geo.Outline = path;
                }
                else
                {
                    geo.Inlines.Add(path);
                }
            }
            plateOffcutRow.PLO_GEO = FaceSerializer.GetBytesFromFace3D(geo);
            // The stock row takes the offcut's name as NST_GUID and its PLO_ID, which ties the
            // stock bar to this offcut; PLO_ID is read before the row is added.
            neststkRow.NST_GUID = plateOffcutRow.PLO_NAM;
            neststkRow.PLO_ID = plateOffcutRow.PLO_ID;
            _candidateOffcut.NewRow(plateOffcutRow);
            neststkRow.NST_FILENAME = plateOffcutRow.PLO_NAM.ToString() + ".PLC";
        }

        /// <summary>
        /// Builds a stock row from the entity and adds it to `_NeststkTable`; ItemCode is written
        /// to both NST_REF and NST_CLEIMP.
        /// </summary>
        private Neststk_Row NewNeststkRow(object nestId, object profileId,
            object materialId, object treatmetnId, StockBarEntity barEntity)
        {
            var neststkRow = new Neststk_Row(_NeststkTable.GetTable());
            neststkRow.NST_LEN = barEntity.Length;
            neststkRow.NST_TYP = (int)barEntity.StockType;
            neststkRow.NST_WDT = barEntity.Width;

            neststkRow.NST_LOC = barEntity.Location;
            neststkRow.NES_ID = nestId;
            neststkRow.NST_CST = barEntity.HeatNumber;
            neststkRow.TRT_ID = treatmetnId;
            neststkRow.PRF_ID = profileId;
            neststkRow.NST_QTY = barEntity.Quantity;
            neststkRow.MAT_ID = materialId;
            neststkRow.NST_STR = barEntity.Warehouse;
            neststkRow.NST_UNI = (int)Param.Unite;
            // When the entity is a BarEntity with a non-blank PONumber, that number replaces
            // Comment1.
            neststkRow.NST_CMT1 = barEntity is BarEntity && !string.IsNullOrWhiteSpace(((BarEntity)barEntity).PONumber) ? ((BarEntity)barEntity).PONumber : barEntity.Comment1;
            neststkRow.NST_CMT2 = barEntity.Comment2;
            neststkRow.NST_SUP = barEntity.Supplier;
            neststkRow.NST_CER = barEntity.Certificate;
            neststkRow.NST_REF = barEntity.ItemCode;
            // The country setting is applied only for a non-blank country.
            if (!string.IsNullOrWhiteSpace(barEntity.Country))
                UpdateCountrySetting(neststkRow, barEntity.Country);
            neststkRow.NST_FILENAME = barEntity.OffcutFileName;
            neststkRow.NST_CTL = barEntity.CutToLength;
            neststkRow.NST_ORD = barEntity.Order;
            neststkRow.NST_PRI = barEntity.DorrevikPriority;
            neststkRow.NST_GUID = barEntity.OffcutId;
            neststkRow.NST_CMT3 = barEntity.Comment3;
            neststkRow.NST_CLEIMP = barEntity.ItemCode;
            // createNeststk runs before the row joins the table, so any values it sets are present
            // when the row is added.
            createNeststk(neststkRow, barEntity);
            _NeststkTable.NewRow(neststkRow);
            return neststkRow;
        }

        /// <summary>
        /// Each butt welding looks up the first stock row whose type matches and whose width and
        /// length fall within tolerance. Every match adds one link row and lowers that row's
        /// quantity by one. Unmatched weldings are skipped.
        /// </summary>
        private void AddButtWeldings(Neststk_Row neststkRow, StockBarEntity stockBarEntity)
        {

            if (stockBarEntity != null)
            {
                if (stockBarEntity.ButtWeldings != null && stockBarEntity.ButtWeldings.Count > 0)
                {
                    var nord = 1;
                    foreach (var buttWelding in stockBarEntity.ButtWeldings)
                    {
                        // The search covers the whole table, including the row that was just
                        // created.
                        var neststkRowK = _NeststkTable.FirstOrDefault(r => r.NST_TYP.ToInt32(0) == (int)buttWelding.Type
                                                                  && System.Math.Abs(r.NST_WDT.ToDouble(0) - buttWelding.Width) <
                                                                  ConstantHelper.Tolerance
                                                                  && System.Math.Abs(r.NST_LEN.ToDouble(0) - buttWelding.Length) <
                                                                  ConstantHelper.Tolerance);
                        if (neststkRowK != null)
                        {
                            var rabRow = new NestDorrevikRab_Row(_NestDorrevikRabTable.GetTable());
                            // The quantity is decremented with no lower bound, so repeated matches
                            // can take it to zero or below.
                            neststkRowK.NST_QTY = neststkRowK.NST_QTY.ToInt32(0) - 1;
                            // RAB_ORD counts 1, 2, 3 over matched weldings only, because nord
                            // advances only inside this branch.
                            rabRow.RAB_ORD = nord++;
                            // RAB_ID holds the new stock row's id and NST_ID holds the matched
                            // component row's id.
                            rabRow.RAB_ID = neststkRow.NST_ID;
                            rabRow.NST_ID = neststkRowK.NST_ID;
                            _NestDorrevikRabTable.NewRow(rabRow);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
