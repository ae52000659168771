/*
 * Builds a tree row for one nested item plate. The row shows drawing, assembly and piece names,
 * the piece length and width formatted through a UnitConverter set to Param.Unite, the quantity,
 * then the label-count input and cycle button from BasePlateLabelNode. Besides the row id, the
 * constructor stores the two key objects and the drawing, assembly and piece ids, which are
 * exposed read-only so they can be read back from the node along with LabelQuantity. As in the bar
 * node, the button and input are created before their cells and before the closing
 * UpdateButtonStyle call.
 */
using Core = ValvoNia;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ElnoRa;
using System;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Labels;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Noeud pour la liste des Nesting Item Plats.
    /// </summary>
    public class NestitemPlateNode : BasePlateLabelNode
    {
        #region "Fields"

        /// <summary>
        /// Plate count, used both as the input's maximum and as the quantity cell text.
        /// </summary>
        private int quantity;
        private string comNam;
        private string dwgNam;
        private string assNam;
        private string pceNam;
        /// <summary>
        /// Raw numeric sizes, which become text only when the length and width cells are filled.
        /// </summary>
        private double pceLen;
        private double pceWdt;
        private Cell idwgCell;
        private Cell iassCell;
        private Cell ipceCell;
        private Cell ilenCell;
        private Cell iwdthCell;

        /// <summary>
        /// Both start as DBNull.Value, the database null marker. The constructor then replaces them
        /// with the passed objects, which may themselves be DBNull.Value.
        /// </summary>
        private object keydiId = DBNull.Value;
        private object keyriId = DBNull.Value;
        /// <summary>
        /// These -1 defaults are always replaced by the constructor arguments.
        /// </summary>
        private int dwgId = -1;
        private int assId = -1;
        private int pceId = -1;

        #endregion

        #region "Props"

        /// <summary>
        /// Id de l'entrée dans le plan de découpe.
        /// </summary>
        public object KeydiId
        {
            get
            {
                return keydiId;
            }
        }

        /// <summary>
        /// Id du matériau restant ou aurait été utilisé le plat.
        /// </summary>
        public object KeyriId
        {
            get
            {
                return keyriId;
            }
        }

        /// <summary>
        /// Id du dessin à imprimer, -1 pas pris en compte.
        /// </summary>
        public int DwgId
        {
            get
            {
                return dwgId;
            }
        }

        /// <summary>
        /// Id du sous ensemble à imprimer, -1 pas pris en compte.
        /// </summary>
        public int AssId
        {
            get
            {
                return assId;
            }
        }

        /// <summary>
        /// Id de la pièce à imprimer, -1 pas pris en compte.
        /// </summary>
        public int PceId
        {
            get
            {
                return pceId;
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Each stored value comes straight from the arguments without any check, and nedId becomes
        /// the row Id.
        /// </summary>
        public NestitemPlateNode(int nedId, int quantity, string comNam, string dwgNam, string assNam, string pceNam, double pceLen, double pceWdt,
                                     object keydiId, object keyriId, int dwgId, int assId, int pceId)
        {
            Id = nedId;

            #region "Values"

            this.quantity = quantity;
            this.comNam = comNam;
            this.dwgNam = dwgNam;
            this.assNam = assNam;
            this.pceNam = pceNam;
            this.pceLen = pceLen;
            this.pceWdt = pceWdt;
            this.keydiId = keydiId;
            this.keyriId = keyriId;
            this.pceId = pceId;
            this.assId = assId;
            this.dwgId = dwgId;

            #endregion

            #region "Converter"

            // The converter is configured before any cell is filled, because the SetVal calls for
            // length and width depend on the unit and measurement type set here.
            UnitConverter _MmerScanner = new UnitConverter();
            _MmerScanner.SP_Unite = Param.Unite;
            _MmerScanner.SP_Type = Core.Base.Enums.MeasurementType.Length;

            #endregion

            #region "Button qty"

            this.button = new ButtonX();
            this.button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button.ColorTable = eButtonColor.OrangeWithBackground;
            this.button.Size = new System.Drawing.Size(35, 35);
            this.button.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button.Click += new System.EventHandler(this.ButtonClick);
            this.button.TabStop = true;

            #endregion

            #region "Input qty"

            iiQuantity = new SpIntegerInput();
            iiQuantity.BackgroundStyle.Class = DevComponents.DotNetBar.ElementStyleClassKeys.TextBoxBorderKey;
            iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(68, 26);
            this.iiQuantity.MinValue = 0;
            // Unlike NestbarPlateNode, there is no clamping and no disabled state here, so this
            // constructor expects a count of zero or more. With 3, the input spans 0..3 and starts
            // at 3.
            this.iiQuantity.MaxValue = quantity;
            this.iiQuantity.Value = this.iiQuantity.MaxValue;
            // The handler is subscribed after the starting value is set, so the closing
            // UpdateButtonStyle call is what gives the button its first look.
            this.iiQuantity.ValueChanged += new System.EventHandler(this.IiQuantityValueChanged);
            this.iiQuantity.TabStop = true;

            #endregion

            #region "Drawing"

            // Column order follows the Cells.Add sequence: drawing, assembly, piece, length,
            // width, quantity, input, then button.
            this.idwgCell = new Cell();
            this.idwgCell.StyleMouseOver = null;
            this.idwgCell.Text = this.dwgNam;
            this.Cells.Add(this.idwgCell);

            #endregion

            #region "Assembly"

            this.iassCell = new Cell();
            this.iassCell.StyleMouseOver = null;
            this.iassCell.Text = this.assNam;
            this.Cells.Add(this.iassCell);

            #endregion

            #region "Piece"

            this.ipceCell = new Cell();
            this.ipceCell.StyleMouseOver = null;
            this.ipceCell.Text = this.pceNam;
            this.Cells.Add(this.ipceCell);

            #endregion

            #region "Length"

            this.ilenCell = new Cell();
            this.ilenCell.StyleMouseOver = null;
            // Length and width are turned into text by the converter set up above, instead of
            // arriving as strings as in the bar node.
            this.ilenCell.Text = _MmerScanner.SetVal(this.pceLen);
            this.Cells.Add(this.ilenCell);

            #endregion

            #region "Width"

            this.iwdthCell = new Cell();
            this.iwdthCell.StyleMouseOver = null;
            this.iwdthCell.Text = _MmerScanner.SetVal(this.pceWdt);
            this.Cells.Add(this.iwdthCell);

            #endregion

            #region "Qte"

            this.quantityCell = new Cell();
            this.quantityCell.StyleMouseOver = null;
            this.quantityCell.Text = this.quantity.ToString();
            this.Cells.Add(this.quantityCell);

            #endregion

            #region "Label qty"

            this.labelQuantityCell = new Cell();
            // The hosted input and button are placed in the tree's controls later, by Load.
            labelQuantityCell.HostedControl = iiQuantity;
            labelQuantityCell.StyleMouseOver = null;
            this.Cells.Add(labelQuantityCell);

            #endregion

            #region "Button cell"

            this.buttonCell = new Cell();
            this.buttonCell.HostedControl = this.button;
            this.buttonCell.StyleMouseOver = null;
            this.Cells.Add(this.buttonCell);
            this.Expanded = false;

            #endregion

            #region "Other"

            // The node text is the comNam argument, separate from the drawing, assembly and piece
            // cells.
            this.Text = this.comNam;

            // The first button look comes from a starting value equal to the maximum. Quantity 3
            // shows "1" and quantity 1 shows "0". Quantity 0 also shows "1", because the value
            // then equals the maximum.
            this.UpdateButtonStyle();

            #endregion
        }

        #endregion
    }
}
