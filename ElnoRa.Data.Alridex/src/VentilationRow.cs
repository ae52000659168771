/*
 * Builds one row of a grid as a horizontal container of centred DotNetBar labels, one label per
 * column. Static factory methods create header or data rows: plain rows route through a single
 * private GetVentilationItem, and expedition rows use their own fixed column layout. Data rows
 * from the private constructor carry three level elements and a ContractElement. Any label added
 * to a row has its Click hooked, so a click on any column raises VentilationRowClic with the row's
 * elements. Dispose removes those hooks.
 */
using System;
using System.Drawing;
using ElnoRa.Data.Alridex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
    public class VentilationRow : ItemContainer
    {
        /// <summary>
        /// Set only by the four-argument constructor, so they stay null on header rows and on
        /// expedition rows.
        /// </summary>
        ValvoNia.Base.Element level1, level2, level3;

        public ValvoNia.Base.Element Level1
        {
            get { return level1; }
        }
        public ValvoNia.Base.Element Level2
        {
            get { return level2; }
        }
        public ValvoNia.Base.Element Level3
        {
            get { return level3; }
        }
        /// <summary>
        /// Built in the private GetVentilationItem from the level and the selected element, and
        /// null on every row made with the parameterless constructor.
        /// </summary>
        ValvoNia.Base.ContractElement contractElement;

        public ValvoNia.Base.ContractElement ContractElement
        {
            get { return contractElement; }
        }

        /// <summary>
        /// Starts as Header and becomes Row only in the four-argument constructor, so rows built
        /// with the parameterless constructor, expedition data rows included, also report Header.
        /// </summary>
        VentilationRowType type = VentilationRowType.Header;
        public VentilationRowType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Explicit add/remove accessors store subscribers in this field, which
        /// OnVentilationRowClic checks for null before invoking.
        /// </summary>
        VentilationRowClicEventHandler ventilationRowClicEvent;
        public event VentilationRowClicEventHandler VentilationRowClic
        {
            add { ventilationRowClicEvent += value; }
            remove { ventilationRowClicEvent -= value; }
        }

        /// <summary>
        /// Used for headers and expedition rows; it leaves every element field null and the type at
        /// Header.
        /// </summary>
        private VentilationRow()
        {
        }

        private VentilationRow(ValvoNia.Base.Element level1, ValvoNia.Base.Element level2, ValvoNia.Base.Element level3, ValvoNia.Base.ContractElement contractElement)
        {
            type = VentilationRowType.Row;
            this.level1 = level1;
            this.level2 = level2;
            this.level3 = level3;
            this.contractElement = contractElement;
        }

        /// <summary>
        /// Hooks each item this container reports as added, so a click on any column counts as a
        /// click on the whole row; Dispose undoes the subscription for items still in SubItems.
        /// </summary>
        protected override void OnItemAdded(BaseItem objItem)
        {
            objItem.Click += SubItem_Click;
            base.OnItemAdded(objItem);
        }

        /// <summary>
        /// The event arguments always name Contract as the top level; on rows without elements they
        /// carry nulls for all four values.
        /// </summary>
        protected virtual void OnVentilationRowClic()
        {
            if (ventilationRowClicEvent != null)
            {
                ventilationRowClicEvent(this, new VentilationRowClicEventArgs(Level1, Level2, Level3, ContractElement, VentilationRowClicTopLevel.Contract));
            }
        }

        private void SubItem_Click(object sender, EventArgs e)
        {
            OnVentilationRowClic();
        }

        /// <summary>
        /// Unsubscribes only on managed disposal, before the base container releases its items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < this.SubItems.Count; i++)
                {
                    this.SubItems[i].Click -= SubItem_Click;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns header captions into placeholder elements with ProjectGuid.Null and -1, then
        /// builds a Header row without a quantity error. A null caption gives a null element.
        /// Level3 is also dropped when empty, so ("P", "", "", ...) yields an element for Level2
        /// whose empty name hides its column unless Always3Column is set, and no third column at
        /// all.
        /// </summary>
        public static VentilationRow GetVentilationItemHeader(string Level1, string Level2, string Level3, ValvoNia.Base.Enums.Level level, string labelQuantity, bool Always3Column, bool withShippings)
        {
            ValvoNia.Base.Element _Level1, _Level2, _Level3;

            _Level1 = null;
            if (Level1 != null)
            {
                _Level1 = new ValvoNia.Base.Element(Level1, ProjectGuid.Null, -1);
            }
            _Level2 = null;
            if (Level2 != null)
            {
                _Level2 = new ValvoNia.Base.Element(Level2, ProjectGuid.Null, -1);
            }
            _Level3 = null;
            if (Level3 != null)
            {
                // An empty third caption is treated like null, so the header gets no third column
                // and keeps the wider two-column widths.
                if (!string.IsNullOrEmpty(Level3))
                {
                    _Level3 = new ValvoNia.Base.Element(Level3, ProjectGuid.Null, -1);
                }
            }
            return GetVentilationItem(_Level1, _Level2, _Level3, null, level, labelQuantity, Always3Column, VentilationRowType.Header, false, withShippings);
        }

        /// <summary>
        /// Quantity is turned into its decimal text, and the row never shows the quantity in the
        /// error colour.
        /// </summary>
        public static VentilationRow GetVentilationItem(ValvoNia.Base.Element Level1, ValvoNia.Base.Element Level2, ValvoNia.Base.Element Level3, ValvoNia.Base.Element SelectedElement, ValvoNia.Base.Enums.Level level, int Quantity, bool Always3Column, bool withShippings)
        {
            return GetVentilationItem(Level1, Level2, Level3, SelectedElement, level, Quantity.ToString(), Always3Column, VentilationRowType.Row, false, withShippings);
        }

        /// <summary>
        /// Builds the fixed expedition header: carriage, shipment, quantity, an optional package
        /// number, status and last update, each caption passed through Traduction.TradWord. Its
        /// column order and widths (140, with 110 for quantity) must stay aligned with
        /// GetExpeditionVentilationItem, or the headers drift from their data.
        /// </summary>
        public static VentilationRow GetExpeditionVentilationHeader(string level1, string level2, string level3, ValvoNia.Base.Element SelectedElement, ValvoNia.Base.Enums.Level level)
        {
            const int labelWidth = 140, PaddingsLabels = 5;
            string header, header2, masterTradMessage, tradNumeroPackage, status, date;
            header = Traduction.TradWord("Chariot");

            VentilationRow mainVentilation = new VentilationRow();

            DevComponents.DotNetBar.LabelItem labelElement = new DevComponents.DotNetBar.LabelItem("", header);
            labelElement.Width = labelWidth;
            labelElement.PaddingLeft = PaddingsLabels;
            labelElement.PaddingRight = PaddingsLabels;
            labelElement.Name = "carriageLabel";
            labelElement.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElement);

            header2 = Traduction.TradWord("Livraison");
            masterTradMessage = Traduction.TradWord("Qté");
            DevComponents.DotNetBar.LabelItem labelElement2 = new DevComponents.DotNetBar.LabelItem("", header2);
            labelElement2.Width = labelWidth;
            labelElement2.PaddingLeft = PaddingsLabels;
            labelElement2.PaddingRight = PaddingsLabels;
            labelElement2.Name = "shipmentLabel";
            labelElement2.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElement2);

            DevComponents.DotNetBar.LabelItem labelElement4 = new DevComponents.DotNetBar.LabelItem("", masterTradMessage);
            labelElement4.Width = 110;
            labelElement4.PaddingRight = PaddingsLabels;
            labelElement4.PaddingLeft = PaddingsLabels;
            labelElement4.Name = "quantityLabel";
            labelElement4.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElement4);

            tradNumeroPackage = Traduction.TradWord("N° carton");
            status = Traduction.TradWord("Status");
            // The package column appears only when level3 has text. The data rows add theirs when
            // a Level3 element exists, so callers must keep both conditions consistent.
            if (level3.Length > 0)
            {
                DevComponents.DotNetBar.LabelItem labelNumPackage = new DevComponents.DotNetBar.LabelItem("", tradNumeroPackage);
                labelNumPackage.Width = labelWidth;
                labelNumPackage.PaddingLeft = PaddingsLabels;
                labelNumPackage.PaddingRight = PaddingsLabels;
                labelNumPackage.Name = "quantityLabel";
                labelNumPackage.TextAlignment = StringAlignment.Center;
                mainVentilation.SubItems.Add(labelNumPackage);
            }

            DevComponents.DotNetBar.LabelItem labelElement5 = new DevComponents.DotNetBar.LabelItem("", status);
            labelElement5.Width = labelWidth;
            labelElement5.PaddingLeft = PaddingsLabels;
            labelElement5.PaddingRight = PaddingsLabels;
            labelElement5.Name = "quantityLabel";
            labelElement5.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElement5);

            date = Traduction.TradWord("Dernière mise à jour");
            DevComponents.DotNetBar.LabelItem labelElementDate = new DevComponents.DotNetBar.LabelItem("", date);
            labelElementDate.Width = labelWidth;
            labelElementDate.PaddingLeft = PaddingsLabels;
            labelElementDate.PaddingRight = PaddingsLabels;
            labelElementDate.Name = "quantityLabel";
            labelElementDate.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElementDate);

            mainVentilation.MinimumSize = new Size(10, 25);
            return mainVentilation;
        }


        /// <summary>
        /// Builds an expedition data row whose columns mirror GetExpeditionVentilationHeader. Each
        /// level's trimmed name becomes a label's item name, while the carriage, shipment, package,
        /// quantity, status and date strings are the displayed texts.
        /// </summary>
        public static VentilationRow GetExpeditionVentilationItem(ValvoNia.Base.Element Level1, ValvoNia.Base.Element Level2, ValvoNia.Base.Element Level3, ValvoNia.Base.Element SelectedElement, ValvoNia.Base.Enums.Level level, string carriage, string shipment, string package, string qty, string status, string date)
        {
            const int labelWidth = 140, PaddingsLabels = 5;

            string le1 = null, le2 = null, le3 = null;

            if (Level1 != null)
            {
                le1 = Level1.Name.Trim() ?? "";
            }

            if (Level2 != null)
            {
                le2 = Level2.Name.Trim() ?? "";
            }

            if (Level3 != null)
            {
                le3 = Level3.Name.Trim() ?? "";
            }

            // Built without elements, so clicking this row raises the event with null levels and
            // contract.
            VentilationRow mainVentilation = new VentilationRow();
            // The row name joins the level names with " - ", adds Level3 only under
            // sub-contracting, and ends with the quantity. For example "C1", "S1", qty "3" without
            // sub-contracting gives "C1 - S1 - 3 - ".
            mainVentilation.Name = le1 + " - " + le2 + " - ";
            if (ValvoNia.Base.Param.SubContracting)
            {
                mainVentilation.Name += le3;
            }
            mainVentilation.Name = mainVentilation.Name + qty + " - ";

            DevComponents.DotNetBar.LabelItem labelLevel1 = new DevComponents.DotNetBar.LabelItem(le1, carriage);
            labelLevel1.Width = labelWidth;
            labelLevel1.PaddingLeft = PaddingsLabels;
            labelLevel1.PaddingRight = PaddingsLabels;
            labelLevel1.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelLevel1);

            DevComponents.DotNetBar.LabelItem labelLevel2 = new DevComponents.DotNetBar.LabelItem(le2, shipment);
            labelLevel2.Width = labelWidth;
            labelLevel2.PaddingLeft = PaddingsLabels;
            labelLevel2.PaddingRight = PaddingsLabels;
            labelLevel2.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelLevel2);

            // The quantity column comes third and is narrower (110) than the others, as in the
            // header.
            DevComponents.DotNetBar.LabelItem labelElement = new DevComponents.DotNetBar.LabelItem("", qty);
            labelElement.Width = 110;
            labelElement.PaddingRight = PaddingsLabels;
            labelElement.PaddingLeft = PaddingsLabels;
            labelElement.Name = "quantityLabel";
            labelElement.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElement);

            // The package column is placed after quantity and only exists when a Level3 element is
            // given.
            if (Level3 != null)
            {
                DevComponents.DotNetBar.LabelItem labelLevel3 = new DevComponents.DotNetBar.LabelItem(le3, package);
                labelLevel3.Width = labelWidth;
                labelLevel3.PaddingLeft = PaddingsLabels;
                labelLevel3.PaddingRight = PaddingsLabels;
                labelLevel3.TextAlignment = StringAlignment.Center;
                mainVentilation.SubItems.Add(labelLevel3);
            }

            // Status and date always close the row, matching the header's last two columns.
            DevComponents.DotNetBar.LabelItem labelStatus = new DevComponents.DotNetBar.LabelItem("", status);
            labelStatus.Width = labelWidth;
            labelStatus.PaddingLeft = PaddingsLabels;
            labelStatus.PaddingRight = PaddingsLabels;
            labelStatus.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelStatus);
            DevComponents.DotNetBar.LabelItem labelElementDate = new DevComponents.DotNetBar.LabelItem("", date);
            labelElementDate.Width = labelWidth;
            labelElementDate.PaddingRight = PaddingsLabels;
            labelElementDate.PaddingLeft = PaddingsLabels;
            labelElementDate.TextAlignment = StringAlignment.Center;
            mainVentilation.SubItems.Add(labelElementDate);

            mainVentilation.MinimumSize = new Size(10, 25);
            return mainVentilation;
        }


        /// <summary>
        /// The only public route that can flag the quantity as erroneous; it always builds a Row.
        /// </summary>
        public static VentilationRow GetVentilationItem(ValvoNia.Base.Element Level1, ValvoNia.Base.Element Level2, ValvoNia.Base.Element Level3, ValvoNia.Base.Element SelectedElement, ValvoNia.Base.Enums.Level level, string Quantity, bool Always3Column, bool quantityError, bool withShippings)
        {
            return GetVentilationItem(Level1, Level2, Level3, SelectedElement, level, Quantity, Always3Column, VentilationRowType.Row, quantityError, withShippings);
        }

        /// <summary>
        /// Shared builder for plain header and data rows. Column widths start at 200, 200, 146 and
        /// 200. withShippings widens the first two to 219. At project level with shippings and no
        /// Level2, the first column takes 438, which is twice 219, to span both. A Level3 element
        /// then forces 146, 146, 146 and 180, overriding any widening. For example, withShippings
        /// with a Level3 gives 146, 146, 146, 180.
        /// </summary>
        private static VentilationRow GetVentilationItem(ValvoNia.Base.Element Level1, ValvoNia.Base.Element Level2, ValvoNia.Base.Element Level3, ValvoNia.Base.Element SelectedElement, ValvoNia.Base.Enums.Level level, string Quantity, bool Always3Column, VentilationRowType type, bool quantityError, bool withShippings)
        {
            string le1 = null, le2 = null, le3 = null;
            int w1 = 200, w2 = 200, w3 = 146, w4 = 200;
            if (withShippings)
            {
                w1 = 219;
                w2 = 219;
            }
            if (Level1 != null)
            {
                le1 = Level1.Name;
                if (level == ValvoNia.Base.Enums.Level.Project && Level2 == null && withShippings)
                {
                    w1 = 438;
                }
            }
            if (Level2 != null)
            {
                le2 = Level2.Name;
            }
            if (Level3 != null)
            {
                le3 = Level3.Name;
                // Applied after the shipping widening, so a third level always wins over it.
                w1 = 146;
                w2 = 146;
                w4 = 180;
            }
            int PaddingsLabels = 5;
            // Trimming happens after the widths are chosen, so the width rules depend on which
            // elements exist, not on their text.
            if (le1 != null)
            {
                le1 = le1.Trim();
            }
            if (le2 != null)
            {
                le2 = le2.Trim();
            }
            if (Quantity != null)
            {
                Quantity = Quantity.Trim();
            }
            if (le3 != null)
            {
                le3 = le3.Trim();
            }
            VentilationRow mainVentilation = null;
            // Headers get no elements or contract, while data rows keep the elements and wrap
            // level and SelectedElement in a new ContractElement.
            if (type == VentilationRowType.Header)
            {
                mainVentilation = new VentilationRow();
            }
            else if (type == VentilationRowType.Row)
            {
                mainVentilation = new VentilationRow(Level1, Level2, Level3, new ValvoNia.Base.ContractElement(level, SelectedElement));
            }
            // Null parts concatenate as empty text, so "P1", no Level2 and quantity "5" give
            // "P1..5".
            mainVentilation.Name = le1 + "." + le2 + "." + Quantity;

            // The first column appears for any non-null name, even an empty one. The second and
            // quantity columns need non-empty text. The third needs only a non-null name.
            // Always3Column forces the first, second and quantity columns even when their text is
            // null, but never adds the third.
            if (le1 != null || Always3Column)
            {
                DevComponents.DotNetBar.LabelItem labelElement = new DevComponents.DotNetBar.LabelItem("", le1);

                labelElement.Name = "lableElement";
                labelElement.TextAlignment = StringAlignment.Center;
                labelElement.PaddingLeft = PaddingsLabels;
                labelElement.PaddingRight = PaddingsLabels;
                labelElement.Width = w1;

                mainVentilation.SubItems.Add(labelElement);
            }
            if (!string.IsNullOrEmpty(le2) || Always3Column)
            {
                DevComponents.DotNetBar.LabelItem labelElement2 = new DevComponents.DotNetBar.LabelItem("", le2);
                labelElement2.Name = "labelArticle";
                labelElement2.TextAlignment = StringAlignment.Center;
                labelElement2.PaddingLeft = PaddingsLabels;
                labelElement2.PaddingRight = PaddingsLabels;
                labelElement2.Width = w2;
                // BeginGroup on every column after the first draws a separator before it.
                labelElement2.BeginGroup = true;
                mainVentilation.SubItems.Add(labelElement2);
            }
            if (le3 != null)
            {
                DevComponents.DotNetBar.LabelItem labelElement3 = new DevComponents.DotNetBar.LabelItem("", le3);
                labelElement3.Name = "LabelExecucaion";
                labelElement3.TextAlignment = StringAlignment.Center;
                labelElement3.PaddingLeft = PaddingsLabels;
                labelElement3.PaddingRight = PaddingsLabels;
                labelElement3.Width = w3;
                labelElement3.BeginGroup = true;
                mainVentilation.SubItems.Add(labelElement3);
            }
            if (!string.IsNullOrEmpty(Quantity) || Always3Column)
            {
                DevComponents.DotNetBar.LabelItem labelElement4 = new DevComponents.DotNetBar.LabelItem("", Quantity);
                labelElement4.BeginGroup = true;
                labelElement4.Name = "quantityLabel";
                labelElement4.TextAlignment = StringAlignment.Center;
                labelElement4.PaddingLeft = PaddingsLabels;
                labelElement4.PaddingRight = PaddingsLabels;
                labelElement4.Width = w4;
                // Only the quantity column changes colour; the other labels keep the default text
                // colour.
                if (quantityError)
                {
                    labelElement4.ForeColor = System.Drawing.Color.Red;
                }
                mainVentilation.SubItems.Add(labelElement4);
            }
            // A fixed minimum height of 25 keeps rows the same height even when the labels are
            // empty.
            mainVentilation.MinimumSize = new Size(10, 25);
            return mainVentilation;
        }
    }
}
