/*
 * A tree node that stands for one nested bar or plate. It is either bound to an existing data row,
 * or built from loose values that it shows as a row of cells. The value-based constructor picks
 * the label and image from the nesting type, export status and stage. It then appends cells in a
 * fixed order: optional workstation, profile, material, treatment, length, width, quantity,
 * optional fabricated quantity, stock type, scrap, guid and lock. The bar id and the data row are
 * filled lazily from each other, BarId reading the row and NestbarRow loading the row by id.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using NormeLin.Plm.NestBar;
using ZalneBex.Enums.Nesting;
using System;
using System.Drawing;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;
using StockType = ValvoNia.Base.TradCombos.StockType;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NodeBarreTole : Node
    {
        private Unite _unite;
        private DevComponents.AdvTree.Cell _cell5;
        private DevComponents.AdvTree.Cell _cell7;
        private DevComponents.AdvTree.Cell _cell8;
        private DevComponents.AdvTree.Cell _cell9;
        private bool _allproduct = false;
        private NestingType _nestingType;
        private StockType _stockType;
        private UnitConverter _convertUnit;

        /// <summary>
        /// A negative value means no id is known yet; BarId and NestbarRow both test for it before
        /// resolving.
        /// </summary>
        private int _barId = -1;
        private NestBar_Row _nestbarRow;

        public NodeBarreTole(int barId, NestBar_Row nestBarRow)
        {
            _barId = barId;
            _nestbarRow = nestBarRow;

            this.ImageIndex = 0;
            CreateTreeViewColumn.AddItemColumns(this);
        }

        public NodeBarreTole(int barId, int bar, string profileName, string materialName, string treatmentName, string qty, string fabQty, NestingType type, StockType stockType, Unite unit, double length, double width, NestingStage stage = NestingStage.Unknown, string wsNam = "", double scrap = -1, BarState barState = BarState.Default, int barExportStatus = 1, string guid = "", int? nstLock = null)
        {
            _barId = -1;
            _BarState = barState;

            _unite = unit;
            // The converter is set to the node's unit and to length, so every SetVal below formats
            // in that unit.
            _convertUnit = new UnitConverter();
            _convertUnit.SP_Unite = _unite;
            _convertUnit.SP_Type = MeasurementType.Length;
            _stockType = stockType;
            _nestingType = type;

            DevComponents.AdvTree.Cell c1;
            DevComponents.AdvTree.Cell c2;
            DevComponents.AdvTree.Cell c7;
            DevComponents.AdvTree.Cell c8;

            if (type == NestingType.Bar)
            {
                this.Text = Traduction.TradWord(global::aps.aicm(443899)) + global::aps.aicm(443849) + bar;
				// An export status of 0 picks image 10 for both bars and plates; any other value
				// keeps the type's own image.
				if ((barExportStatus == 0 ? 1 : 0) != 0) {
					this.ImageIndex = 10;
				}
				else {
					this.ImageIndex = 0;
				}
			}
            else if (type == NestingType.Plate)
            {
                this.Text = Traduction.TradWord(global::aps.aicm(443851)) + global::aps.aicm(443849) + bar;

                if ((barExportStatus == 0 ? 1 : 0) != 0)
                {
                    this.ImageIndex = 10;
                }
                else
                {
					// Running and WaitingForCompletion share image 7; any stage other than the
					// three tested keeps image 2.
					this.ImageIndex = 2;
					if ((stage == NestingStage.Waiting ? 1 : 0) != 0) {
						this.ImageIndex = 6;
					}
					else if (stage == NestingStage.Running || stage == NestingStage.WaitingForCompletion) {
						this.ImageIndex = 7;
					}
					else if (stage == NestingStage.Complete) {
						this.ImageIndex = 8;
					}
				}
            }

			// When a workstation name is given, every later cell moves one position to the right.
			if ((wsNam != "" ? 1 : 0) != 0) {
				base.Cells.Add(new DevComponents.AdvTree.Cell(wsNam));
			}

			this.Cells.Add(new Cell(profileName));
            // Material and treatment cells are always added, blank when the parameter is off, so
            // column positions stay fixed; treatment is only shown for bars.
            if (type == NestingType.Bar && Param.MebDistinctMaterial || type == NestingType.Plate && Param.MetDistinctMaterial)
                this.Cells.Add(new Cell(materialName));
            else
                this.Cells.Add(new Cell(""));

            if (type == NestingType.Bar && Param.MebDistinctTreatment)
                this.Cells.Add(new Cell(treatmentName));
            else
                this.Cells.Add(new Cell(""));

            _cell7 = new Cell();
            _cell7.Text = this._convertUnit.SetVal(length);
            // The tag keeps the raw value rounded by Convert.ToInt32, for example 1234.6 gives
            // 1235, while the text shows the converted value.
            _cell7.Tag = Convert.ToInt32(length);
            this.Cells.Add(_cell7);

            _cell8 = new DevComponents.AdvTree.Cell();
            if (width > 0)
                _cell8.Text = this._convertUnit.SetVal(width);
            else
                _cell8.Text = string.Empty;
            _cell8.Tag = Convert.ToInt32(width);
            this.Cells.Add(_cell8);

			c2 = new Cell(qty);
			c2.Tag = (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)qty, 0));
			this.Cells.Add(c2);
			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager)) {
				c1 = new Cell(fabQty);
				// The two fallbacks differ, so two unreadable strings give -1 against -2 and leave
				// it false; qty "5" with fabQty "5" sets it true.
				_allproduct = 
					ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)qty, -1) == 
					ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)fabQty, -2)
					;
				c1.Tag = (int)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)fabQty, 0);
				this.Cells.Add(c1);
			}

			_cell5 = new Cell();
            // The stock icon replaces the node image only for non-plate types, so plate images
            // chosen from the stage stay visible.
            if (stockType != null)
            {
                _cell5.Text = _stockType.TradText;
				if (_nestingType != NestingType.Plate)
					this.Image = _stockType.Icon16x16.ToBitmap() ;
            }
            this.Cells.Add(_cell5);

            _cell9 = new DevComponents.AdvTree.Cell();
            if (scrap > 0)
                _cell9.Text = this._convertUnit.SetVal(scrap);
            else
                _cell9.Text = string.Empty;
            _cell9.Tag = Convert.ToInt32(scrap);
            this.Cells.Add(_cell9);

            c7 = new Cell();
            c8 = new Cell();

            // A null or non-positive lock leaves c8 without image or tooltip; otherwise the value
            // maps to NestingStockLock, with Free as the fallback.
            if (nstLock > 0)
            {
                CellImages imgs = c8.Images;
                imgs.Image = SP_ImageCell.SetNeststkLockIcon(nstLock.ToEnumType(NestingStockLock.Free))?.ToBitmap();
                c8.Tooltip = SP_ImageCell.SetNeststkLockText(nstLock.ToEnumType(NestingStockLock.Free));
            }

            c7.Text = guid;
            this.Cells.Add(c7);

            this.Cells.Add(c8);

            if (_BarState != BarState.EMPTY)
                CreateTreeViewColumn.AddItemColumns(this);

			// The row is cleared after the id is stored, so NestbarRow loads the row from this id
			// on first use.
			_barId = barId;
			_nestbarRow = null;
		}

        private BarState _BarState;
        public BarState BarState
        {
            get { return _BarState; }
        }

        internal int BarId
        {
            get
            {
                // The id is only read from a row that is neither detached nor deleted, and once
                // found it is cached.
                if (_barId < 0 && this._nestbarRow != null && this._nestbarRow.State != System.Data.DataRowState.Detached && this._nestbarRow.State != System.Data.DataRowState.Deleted)
                    _barId = this._nestbarRow.BAR_ID.ToInt32(0);

                return _barId;
            }
        }

        internal NestingType NestingType
        {
            get { return _nestingType; }
        }

        internal NestBar_Row NestbarRow
        {
            get
            {
                if (this._nestbarRow == null)
                {
                    if (_barId > -1)
                    {
                        // If no row comes back, the getter returns null and queries again on the
                        // next call.
                        NestBar_Table table = NestBar_Factory.GetById(_barId);

                        if (table != null && table.Count > 0)
                            this._nestbarRow = table.GetFirst();
                    }
                }

                return this._nestbarRow;
            }
        }

        internal bool AllProduct
        {
            get { return _allproduct; }
        }

        public Unite Unit { get => _unite; }

        public void UpdateBarId()
        {
            _barId = this._nestbarRow.BAR_ID.ToInt32(0);
        }

        /// <summary>
        /// This does not touch _barId; call UpdateBarId afterwards if the id must follow the new
        /// row.
        /// </summary>
        public void SetNestBarRow(NestBar_Row nestbarRow)
        {
            this._nestbarRow = nestbarRow;
        }
    }
}
