using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using StockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Class to manage nesting in SolrozoCam
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Return an istance of a StockPlate of type Solrozo.Base.Model.StockPlate from object
        /// </summary>
        /// <param name="o">object</param>
        /// <param name="solrozoStocks">sock of type Sp.Solrozo.Base.Model.StockPlate</param>
        /// <param name="s">StockCombos</param>
        /// <returns>instance of a StockPlate for SolrozoCam</returns>
        private StockPlate GetStockPlate(object o, List<StockPlate> solrozoStocks, StockTypeCollection s)
        {
            object list = o.GetType().GetProperty("StockSheetIdenfiers")!.GetValue(o);
            // The format name is read from the nested "StockSheetIdenfiers" object; the second
            // argument is passed to the helper together with the raw value.
            string stringType = SolrozoCamWrapperHelper.GetStringValue(list.GetType().GetProperty("FormatName")!.GetValue(list), "217139162");
            // The plate Id is read from the "sheetQuantity" property, not from a format id
            // property; on a failed parse it is 0, which then only matches a stock whose Id is 0.
            Int32.TryParse(o.GetType().GetProperty("sheetQuantity")!.GetValue(o).ToString(), out int formatId);
            // Every TryParse here leaves 0 on failure, so unreadable length, width or quantities
            // become 0 without raising an error. ToString uses the current culture, so decimal
            // separators depend on it.
            double.TryParse(o.GetType().GetProperty("FormatLength")!.GetValue(o).ToString(), out double formatLength);
            double.TryParse(o.GetType().GetProperty("FormatWidth")!.GetValue(o).ToString(), out double formatWidth);

            Int32.TryParse(o.GetType().GetProperty("StockUsedQuantity")!.GetValue(o).ToString(), out int usedQuantity);
            Int32.TryParse(o.GetType().GetProperty("StockQuantity")!.GetValue(o).ToString(), out int availableQuantity);

            // The type is first matched by enum member name, ignoring case. If that fails, the
            // translated texts are searched and the first match's Index is cast to StockType. If
            // neither matches, stockType stays at the enum's default value.
            if (!Enum.TryParse(stringType, true, out StockType stockType))
            {
                foreach (var item in s)
                {
                    if (item.TradText.Equals(stringType, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (StockType)item.Index;
                        break;
                    }
                }
            }

            StockPlate stock = new StockPlate()
            {
                StockType = stockType,
                Id = formatId,
                Length = formatLength,
                Width = formatWidth,
                UsedQuantity = usedQuantity,
                Quantity = availableQuantity
            };

            // Plate material, thickness, profile, material id and order are copied only when a
            // stock with the same Id is in solrozoStocks; otherwise those fields keep their defaults.
            // FirstOrDefault keeps the first of duplicate Ids.
            StockPlate StockPlateFromPrBase = solrozoStocks.Where(p => p.Id == formatId).FirstOrDefault()!;
            if (StockPlateFromPrBase != null)
            {
                stock.MaterialCode = StockPlateFromPrBase.MaterialCode;
                stock.Thickness = StockPlateFromPrBase.Thickness;
                stock.ProfileId = StockPlateFromPrBase.ProfileId;
                stock.MaterialId = StockPlateFromPrBase.MaterialId;
                stock.Commande = StockPlateFromPrBase.Commande;
            }

            return stock;
        }

        /// <summary>
        /// Return instance of an AdvanceFrontLine of type Solrozo.Base.Model.AdvFrontLine from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a AdvFrontLine for SolrozoCam</returns>
        private List<AdvFrontLine>? GetAdvFrontline(object o)
        {
            // A null source returns null rather than an empty list; otherwise the result always
            // holds exactly one front line.
            List<AdvFrontLine>? advanceFronLines = null;
            if (o != null)
            {
                advanceFronLines = new List<AdvFrontLine>();
                // An unknown machining type leaves advFrontLineType at its default value.
                Enum.TryParse(o.GetType().GetProperty("MachiningType")!.GetValue(o).ToString(), out AdvFrontLineType advFrontLineType);

                AdvFrontLine advFrontline = new AdvFrontLine() { Type = advFrontLineType };

                // The cast yields null when FrontLinePoints is not an IEnumerable<object>, and the
                // loop then throws.
                foreach (var point in (o.GetType().GetProperty("FrontLinePoints")!.GetValue(o) as IEnumerable<object>)!)
                {
                    AdvFrontLinePoint frontLinePoint = GetAdvFrontLinePoint(point);
                    // Points are skipped only when the source item is null.
                    if (frontLinePoint != null)
                    {
                        advFrontline.Points.Add(frontLinePoint);
                    }
                }
                advanceFronLines.Add(advFrontline);
            }
            return advanceFronLines;
        }
        /// <summary>
        /// Return an istance of an AdvFrontLinePoint of type Solrozo.Base.Model.AdvFrontLinePoint from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a AdvFrontLinePoint for SolrozoCam</returns>
        private AdvFrontLinePoint? GetAdvFrontLinePoint(object o)
        {
            AdvFrontLinePoint? advFrontLinePoint = null;
            if (o != null)
            {
                // Interpolate is stored as Cut; a value that is not "True" or "False" gives false.
                Boolean.TryParse(o.GetType().GetProperty("Interpolate")!.GetValue(o).ToString(), out bool interpolate);
                Double.TryParse(o.GetType().GetProperty("PX")!.GetValue(o).ToString(), out double pX);
                Double.TryParse(o.GetType().GetProperty("PY")!.GetValue(o).ToString(), out double pY);
                advFrontLinePoint = new AdvFrontLinePoint() { Cut = interpolate, X = pX, Y = pY };
            }

            return advFrontLinePoint;
        }

        /// <summary>
        /// Return an istance of an P of type Solrozo.Base.Model.PnZone from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a PnZone for SolrozoCam</returns>
        private List<PnZone>? GetPnZones(object o)
        {
            // As with the other list readers, null input gives null and any other input gives a
            // list, possibly empty.
            List<PnZone>? pnZones = null;
            if (o != null)
            {
                pnZones = new List<PnZone>();
                // A source that is not an IEnumerable<object> becomes null here and throws when it
                // is iterated.
                foreach (var pn in (o as IEnumerable<object>)!)
                {
                    // GetPnZone reads properties directly, so a null element throws here before
                    // the null check below.
                    PnZone pnzone = GetPnZone(pn);
                    if (pn != null)
                    {
                        pnZones.Add(pnzone);
                    }
                }
            }
            return pnZones;
        }

        /// <summary>
        /// Return an istance of an P of type Solrozo.Base.Model.PnZone from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a PnZone for SolrozoCam</returns>
        private PnZone GetPnZone(object o)
        {
            Double.TryParse(o.GetType().GetProperty("BodyLength")!.GetValue(o).ToString(), out double _length);
            Double.TryParse(o.GetType().GetProperty("BodyWidth")!.GetValue(o).ToString(), out double _width);
            Double.TryParse(o.GetType().GetProperty("BodyPosition")!.GetValue(o).ToString(), out double _position);
            PnZone pnZone = new PnZone() { Length = _length, Width = _width, Position = _position };

            // When Clamps is null the zone gets a null clamp list, not an empty one.
            object clamps = o.GetType().GetProperty("Clamps")!.GetValue(o);
            pnZone.Clamps = GetPnClamps(clamps);

            return pnZone;
        }

        /// <summary>
        /// Return an istance of an list P of type Solrozo.Base.Model.PnClamp from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a List PnClamp for SolrozoCam</returns>
        private List<PnClamp>? GetPnClamps(object o)
        {
            List<PnClamp>? pnClamps = null;
            if (o != null)
            {
                pnClamps = new List<PnClamp>();
                foreach (var pn in (o as IEnumerable<object>)!)
                {
                    // GetPnClamp never returns null, so every non-null element is added; a null
                    // element throws inside GetPnClamp.
                    PnClamp pnclamp = GetPnClamp(pn);
                    if (pnclamp != null)
                    {
                        pnClamps.Add(pnclamp);
                    }
                }
            }
            return pnClamps;
        }
        /// <summary>
        /// Return an istance of an P of type Solrozo.Base.Model.PnClamp from object
        /// </summary>
        /// <param name="o">object</param>
        /// <returns>instance of a PnClamp for SolrozoCam</returns>
        private PnClamp GetPnClamp(object o)
        {
            // An unparseable flag gives an inactive clamp, and an unparseable position gives 0.
            Boolean.TryParse(o.GetType().GetProperty("ClampActive")!.GetValue(o).ToString(), out bool _isActive);
            Double.TryParse(o.GetType().GetProperty("ClampPosition")!.GetValue(o).ToString(), out double _position);
            return new PnClamp() { IsActive = _isActive, Position = _position };
        }
    }
}
