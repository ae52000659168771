/*
 * Converts objects from the nesting library into the solver's model types by reading their
 * properties by name through reflection: a stock plate, an advance front line with its points, and
 * a list of zones with their clamps. Each value is turned into text with ToString and parsed with
 * TryParse, so unreadable text becomes zero or false instead of throwing. The list methods pass
 * each element to a single-item method: zones to DeserializePnZone, which calls
 * DeserializeClampList and then DeserializeClamp, and front lines to DeserializePoint. The methods
 * share no state, and only the stock plate method uses outside input, the plates of the previous
 * nesting.
 */
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V410.R1;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Point = Jalvavel.Solrozo.Base.Model.AdvFrontLinePoint;


namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Every property read here calls ToString on the value it gets, so a missing property or a
        /// null value throws. Quantity, UsedQuantity, Length, Width and Id are parsed, and any of
        /// them that fails to parse is left at 0.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.StockPlate DeserializeStockPlate(object tpStock, List<Jalvavel.Solrozo.Base.Model.StockPlate> lastNestingPlates, ValvoNia.Base.TradCombos.StockTypeCollection stockTypeCollection)
        {
            int quantity;
            object materialCode;
            int usedQuantity;
            double length;
            double width;
            string stockType1;
            ValvoNia.Base.Enums.StockType stockType;
            Jalvavel.Solrozo.Base.Model.StockPlate stockPlate = null;

            int.TryParse(tpStock.GetType().GetProperty("Quantity").GetValue(tpStock).ToString(), out quantity);
            materialCode = tpStock.GetType().GetProperty("Material").GetValue(tpStock);
            int.TryParse(tpStock.GetType().GetProperty("UsedQuantity").GetValue(tpStock).ToString(), out usedQuantity);
            double.TryParse(tpStock.GetType().GetProperty("Length").GetValue(tpStock).ToString(), out length);
            double.TryParse(tpStock.GetType().GetProperty("Width").GetValue(tpStock).ToString(), out width);
            // The stock type text comes from the Type property of the Material object, passed to
            // SolrozoCamWrapperHelper.GetStringValue with the key "IdType".
            stockType1 = SolrozoCamWrapperHelper.GetStringValue(materialCode.GetType().GetProperty("Type").GetValue(materialCode), "IdType");

            // The text is first tried as a StockType name, ignoring case; Enum.TryParse also
            // accepts a numeric string. If that fails, the first collection entry whose TradText
            // matches, ignoring case, gives its Index as the enum value. If nothing matches,
            // stockType keeps the default value that the failed TryParse left.
            if (Enum.TryParse(stockType1, true, out stockType)) { }
            else
            {
                foreach (var item in stockTypeCollection)
                {
                    if (item.TradText.Equals(stockType1, StringComparison.OrdinalIgnoreCase))
                    {
                        stockType = (ValvoNia.Base.Enums.StockType)item.Index;
                        break;
                    }
                }
            }

            int formatId;
            int.TryParse(tpStock.GetType().GetProperty("Id").GetValue(tpStock).ToString(), out formatId);

            stockPlate = new Jalvavel.Solrozo.Base.Model.StockPlate
            {
                StockType = stockType,
                Id = formatId,
                Length = length,
                Width = width,
                UsedQuantity = usedQuantity,
                Quantity = quantity,
            };

            // Material code, profile, thickness, material id and Commande are not read from the
            // source object; they are copied from the first previous plate with the same Id. If no
            // plate matches, these stay unset, and lastNestingPlates must not be null.
            var matchPlate = lastNestingPlates.Where(x => x.Id == formatId).FirstOrDefault();
            if (matchPlate != null)
            {
                stockPlate.MaterialCode = matchPlate.MaterialCode;
                stockPlate.ProfileId = matchPlate.ProfileId;
                stockPlate.Thickness = matchPlate.Thickness;
                stockPlate.MaterialId = matchPlate.MaterialId;
                stockPlate.Commande = matchPlate.Commande;
            }

            return stockPlate;
        }
        /// <summary>
        /// A null input gives null, not an empty list; otherwise the result always holds exactly
        /// one front line. Its "List" property must be an IEnumerable&lt;object&gt;, since the as
        /// cast gives null for any other type and the foreach would then throw.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.AdvFrontLine> DeserializeAdvanceFrontLines(object list)
        {
            Jalvavel.Solrozo.Base.Model.AdvFrontLineType type;
            Jalvavel.Solrozo.Base.Model.AdvFrontLine advFrontLine;
            List<Jalvavel.Solrozo.Base.Model.AdvFrontLine> advFrontLines = null;
            if (list != null)
            {
                advFrontLines = new List<Jalvavel.Solrozo.Base.Model.AdvFrontLine>();
                // A Type that cannot be parsed leaves the front line at the enum's default value.
                Enum.TryParse(list.GetType().GetProperty("Type").GetValue(list).ToString(), out type);
                advFrontLine = new Jalvavel.Solrozo.Base.Model.AdvFrontLine()
                {
                    Type = type,
                };
                advFrontLines.Add(advFrontLine);

                foreach (object point in list.GetType().GetProperty("List").GetValue(list) as IEnumerable<object>)
                {
                    var Point = DeserializePoint(point);
                    if (Point != null)
                        advFrontLine.Points.Add(Point);
                }
            }
            return advFrontLines;
        }
        /// <summary>
        /// A null point gives null, which the caller skips. X_R is parsed into y and Y_R into x, so
        /// the source values land in Y and X in that order.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.AdvFrontLinePoint DeserializePoint(object point)
        {
            double x;
            double y;
            Point _Point = null;
            if (point != null)
            {
                bool cut;
                bool.TryParse(point.GetType().GetProperty("Cut").GetValue(point).ToString(), out cut);
                double.TryParse(point.GetType().GetProperty("X_R").GetValue(point).ToString(), out y);
                double.TryParse(point.GetType().GetProperty("Y_R").GetValue(point).ToString(), out x);
                _Point = new Jalvavel.Solrozo.Base.Model.AdvFrontLinePoint()
                {
                    Cut = cut,
                    X = x,
                    Y = y,
                };
            }
            return _Point;
        }
        /// <summary>
        /// A null input gives null rather than an empty list; each element is converted by
        /// DeserializePnZone.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.PnZone> DeserializeListPnZone(object list)
        {
            List<Jalvavel.Solrozo.Base.Model.PnZone> _outPutDef = null;
            if (list != null)
            {
                _outPutDef = new List<Jalvavel.Solrozo.Base.Model.PnZone>();
                foreach (var pn in list as IEnumerable<object>)
                {
                    var _outPut = DeserializePnZone(pn);
                    if (pn != null) _outPutDef.Add(_outPut);
                }
            }
            return _outPutDef;
        }
        /// <summary>
        /// The source Width becomes the zone's Length, and the source Heigth becomes its Width. The
        /// argument must not be null, because reflection runs on it at once.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.PnZone DeserializePnZone(object pnZone)
        {
            double width;
            double.TryParse(pnZone.GetType().GetProperty("Width").GetValue(pnZone).ToString(), out double length);
            double.TryParse(pnZone.GetType().GetProperty("Heigth").GetValue(pnZone).ToString(), out width);
            double.TryParse(pnZone.GetType().GetProperty("Position").GetValue(pnZone).ToString(), out double position);
            var _pnZone = new Jalvavel.Solrozo.Base.Model.PnZone()
            {
                Length = length,
                Width = width,
                Position = position,
            };
            // Clamps are read from the nested ClampsList property; a null value there leaves
            // Clamps null.
            var _clampsList = pnZone.GetType().GetProperty("ClampsList").GetValue(pnZone);
            _pnZone.Clamps = DeserializeClampList(_clampsList);

            return _pnZone;
        }

        /// <summary>
        /// A null input gives null; converted clamps that are null are left out of the list.
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.PnClamp> DeserializeClampList(object clampsList)
        {
            List<Jalvavel.Solrozo.Base.Model.PnClamp> _outPutDef = null;
            if (clampsList != null)
            {
                _outPutDef = new List<Jalvavel.Solrozo.Base.Model.PnClamp>();
                foreach (var clamp in clampsList as IEnumerable<object>)
                {
                    var _outPut = DeserializeClamp(clamp);
                    if (_outPut != null)
                        _outPutDef.Add(_outPut);
                }
            }
            return _outPutDef;
        }
        /// <summary>
        /// bool.TryParse accepts "True" or "False" in any case, so any other text makes the clamp
        /// inactive; a position that cannot be parsed becomes 0.
        /// </summary>
        private Jalvavel.Solrozo.Base.Model.PnClamp DeserializeClamp(object clamp)
        {
            bool isActive;
            bool.TryParse(clamp.GetType().GetProperty("IsActive").GetValue(clamp).ToString(), out isActive);
            double.TryParse(clamp.GetType().GetProperty("Position").GetValue(clamp).ToString(), out double position);
            return new Jalvavel.Solrozo.Base.Model.PnClamp()
            {
                IsActive = isActive,
                Position = position,
            };
        }
    }
}
