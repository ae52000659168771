/*
 * Compares the pallets stored in the database with the pallets of a given layout and keeps the
 * pallet table in step with changes made in the comparison. On opening, it loads every pallet row
 * and builds one comparer input from that table and one from the layout's pallets. It hands both
 * inputs to a GenericPalletizingConfigurationComparer before the base setup runs. Imports, updates
 * and deletes of pallet nodes are written back into the loaded table, and deletes also clear the
 * pallet link on affected slots. ConfigParamPalletNode fills each tree node's five dimension
 * cells, leaving them empty for dummy items.
 */
namespace Jalvavel.Forms.Plm.Palletizing
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.Validator;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base.Pallet;
    using NormeLin.Base.Slot;
    using NormeLin.Plm.WorkstationView;
    using Jalvavel.Forms.Plm.Palletizing.Helper;
    using Jalvavel.Forms.Plm.Palletizing.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;


    /// <summary>
    /// The import, update and delete overrides all read _table, so they expect AfterOpenAndNew to
    /// have loaded it first.
    /// </summary>
    public class FormPalletisingComparePalletsManager : FormPalletisingCompareBaseManager
    {

        /// <summary>
        /// Holds every pallet row from Pallet_Factory.GetAll(). It is registered with SpDatabase
        /// and receives the rows added, changed or removed by the node overrides.
        /// </summary>
        private Pallet_Table _table;
        /// <summary>
        /// Set by the constructor and read only in AfterOpenAndNew, where its ConfigPallets become
        /// the second comparer input.
        /// </summary>
        private Jalvavel.Forms.Plm.Palletizing.Model.ConfigLayout _configLayout;


        public FormPalletisingComparePalletsManager( WorkstationViewRow workstationViewRow, Jalvavel.Forms.Plm.Palletizing.Model.ConfigLayout configLayout) :

        base(workstationViewRow)
        {
            Form.Titre = aps.aicm(152873);
            _configLayout = configLayout;
 
        }
        /// <summary>
        /// The table is loaded before either CreateFrom call because the first input is built from
        /// it. The comparer is assigned before base.AfterOpenAndNew is called.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            try
            {
               
                _table = Pallet_Factory.GetAll();

                var configRow = SolrozoPalletizingHelper.CreateFrom(_table); 
                // The database-derived config goes first into the comparer and the layout-derived
                // one second, so swapping these arguments swaps the two sides.
                var configRow2 = SolrozoPalletizingHelper.CreateFrom(_configLayout.ConfigPallets); 


                this.SpDatabase.Add(_table);

                GenericPalletizingConfigurationComparer = new GenericPalletizingConfigurationComparer(configRow, configRow2); 

                base.AfterOpenAndNew();

                
            }
            catch (Exception ex)
            {
                // Any exception in loading, registering or building the comparer is shown to the
                // user. The manager is then made read-only and quitting is queued through
                // bgwfLoad.InvokMethod instead of being called directly.
                ElnoRa.MessageBox.Show(ex);

                this.Verrou = Verrou.ReadOnly;

                Form.bgwfLoad.InvokMethod(new MethodInvoker(() => { Action_Quit(); }));
            }

        }


        /// <summary>
        /// The base is always called with false, whatever addButton was passed. Each tree then gets
        /// five headers of absolute width 70, so the left tree totals 5 × 70 = 350 and the right
        /// tree 350 + 15 = 365 with its end column.
        /// </summary>
        protected override void BuildColumns(bool addButton = true)
        { 
            base.BuildColumns(false);

            #region Columns
            DevComponents.AdvTree.ColumnHeader columnHeaderLeft1 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderLeft2 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderLeft3 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderLeft4 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderLeft5 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRight1 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRight2 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRight3 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRight4 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRight5 = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnHeaderRightEnd = new DevComponents.AdvTree.ColumnHeader();
            #endregion

            int colWidth = 70;

            #region Left Hand
            columnHeaderLeft1.ColumnName = aps.aicm(152947);
            columnHeaderLeft1.Name = aps.aicm(152954);
            columnHeaderLeft1.SortingEnabled = false;
            columnHeaderLeft1.Text = aps.aicm(152904);
            columnHeaderLeft1.Width.Absolute = colWidth;

            columnHeaderLeft2.ColumnName = aps.aicm(152987);
            columnHeaderLeft2.Name = aps.aicm(153065);
            columnHeaderLeft2.SortingEnabled = false;
            columnHeaderLeft2.Text = aps.aicm(152632);
            columnHeaderLeft2.Width.Absolute = colWidth;

            columnHeaderLeft3.ColumnName = aps.aicm(152576);
            columnHeaderLeft3.Name = aps.aicm(152591);
            columnHeaderLeft3.SortingEnabled = false;
            columnHeaderLeft3.Text = aps.aicm(152583);
            columnHeaderLeft3.Width.Absolute = colWidth;

            columnHeaderLeft4.ColumnName = aps.aicm(152913);
            columnHeaderLeft4.Name = aps.aicm(152680);
            columnHeaderLeft4.SortingEnabled = false;
            columnHeaderLeft4.Text = aps.aicm(153008);
            columnHeaderLeft4.Width.Absolute = colWidth;

            columnHeaderLeft5.ColumnName = aps.aicm(152960);
            columnHeaderLeft5.Name = aps.aicm(152970);
            columnHeaderLeft5.SortingEnabled = false;
            columnHeaderLeft5.Text = aps.aicm(152893);
            columnHeaderLeft5.Width.Absolute = colWidth;
            #endregion

            #region Right Hand
            // Each right header reuses the ColumnName and Text of its left counterpart but gets
            // its own Name, so the two trees hold distinct header objects with matching captions.
            columnHeaderRight1.ColumnName = aps.aicm(152947);
            columnHeaderRight1.Name = aps.aicm(153024);
            columnHeaderRight1.SortingEnabled = false;
            columnHeaderRight1.Text = aps.aicm(152904);
            columnHeaderRight1.Width.Absolute = colWidth;

            columnHeaderRight2.ColumnName = aps.aicm(152987);
            columnHeaderRight2.Name = aps.aicm(152695);
            columnHeaderRight2.SortingEnabled = false;
            columnHeaderRight2.Text = aps.aicm(152632);
            columnHeaderRight2.Width.Absolute = colWidth;

            columnHeaderRight3.ColumnName = aps.aicm(152576);
            columnHeaderRight3.Name = aps.aicm(152320);
            columnHeaderRight3.SortingEnabled = false;
            columnHeaderRight3.Text = aps.aicm(152583);
            columnHeaderRight3.Width.Absolute = colWidth;

            columnHeaderRight4.ColumnName = aps.aicm(152913);
            columnHeaderRight4.Name = aps.aicm(152921);
            columnHeaderRight4.SortingEnabled = false;
            columnHeaderRight4.Text = aps.aicm(153008);
            columnHeaderRight4.Width.Absolute = colWidth;

            columnHeaderRight5.ColumnName = aps.aicm(152960);
            columnHeaderRight5.Name = aps.aicm(153053);
            columnHeaderRight5.SortingEnabled = false;
            columnHeaderRight5.Text = aps.aicm(152893);
            columnHeaderRight5.Width.Absolute = colWidth;

            // This trailing header has no ColumnName or Text and is added only to the right tree.
            columnHeaderRightEnd.Name = aps.aicm(152932);
            columnHeaderRightEnd.SortingEnabled = false;
            columnHeaderRightEnd.Width.Absolute = 15;
            #endregion

            #region Add columns to trees
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft1);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft2);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft3);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft4);
            this.Form.compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft5);

            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight1);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight2);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight3);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight4);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight5);
            this.Form.compareControl1.AdvTreeRight.Columns.Add(columnHeaderRightEnd);

            #endregion

        }  
        /// <summary>
        /// Supplies the node type whose UpdateCells fills the five pallet dimension cells for each
        /// compared item.
        /// </summary>
        protected override ConfigParamsNode CreateConfigParamsNode(GenericConfigParams configParams, UnitConverter unitMgr)
        {
            return new ConfigParamPalletNode(configParams, unitMgr);
        }
        /// <summary>
        /// The base import runs for every node; only nodes whose item type is Pallet then add a row
        /// to _table.
        /// </summary>
        protected override void ImportConfigNodeData(ConfigParamsNode configNode)
        {
            base.ImportConfigNodeData(configNode);

            if (configNode.ConfigParams.ItemType !=  SolrozoConfigItemType.Pallet) return;    // Signification de type config



            // On caste le noeud pour récupérer le nouveau palette à l'intérieur
            var palletConfig = (PalletConfigParams)configNode.ConfigParams;

            //maintenant on peut ajouter la ligne
            if (palletConfig == null) return;

            // The row is built against the table returned by GetTable, and PAL_ID_EXT and PAL_NAM
            // both take IdExterne. NewRow then adds it to _table.
            Pallet_Row pallet = new Pallet_Row(this._table.GetTable())
            {
                PAL_ID_EXT = palletConfig.IdExterne,
                PAL_NAM = palletConfig.IdExterne,
                PAL_DES = palletConfig.Name,
                PAL_WDT = palletConfig.Width,
                PAL_LEN = palletConfig.Length,
                PAL_HEI = palletConfig.Height,
                PAL_WEI_MAX = palletConfig.MaxLoad,
                PAL_HEI_MAX = palletConfig.MaxHeight
            };

            _table.NewRow(pallet);
        }

        /// <summary>
        /// The base update always runs first. For pallet items, the row is found by external id and
        /// its fields are overwritten. PAL_ID_EXT is left untouched because it is the match key.
        /// </summary>
        protected override void UpdateConfigNodeData(ConfigParamsNode configNode)
        {
            base.UpdateConfigNodeData(configNode);

            if (configNode.ConfigParams.ItemType != SolrozoConfigItemType.Pallet) return;    // Signification de type config

            // On caste le noeud pour récupérer le nouveau palette à l'intérieur
            var palletConfig = (PalletConfigParams)configNode.ConfigParams;

            //maintenant on peut ajouter la ligne
            if (palletConfig == null) return;

            // Only the first row whose PAL_ID_EXT text equals IdExterne is updated; any later row
            // with the same external id is left as it is.
            var pallet = _table.FirstOrDefault(pal => pal.PAL_ID_EXT.ToString() == palletConfig.IdExterne);

            if (pallet != null)
            {
                pallet.PAL_NAM = palletConfig.IdExterne;
                pallet.PAL_DES = palletConfig.Name;
                pallet.PAL_WDT = palletConfig.Width;
                pallet.PAL_LEN = palletConfig.Length;
                pallet.PAL_HEI = palletConfig.Height;
                pallet.PAL_WEI_MAX = palletConfig.MaxLoad;
                pallet.PAL_HEI_MAX = palletConfig.MaxHeight;
            }
            else
            {
                //Ajout au table Pallet
                ImportConfigNodeData(configNode);
            }
        }

        /// <summary>
        /// Returns the base result only for pallet items and false for every other item type,
        /// whatever the base returned.
        /// </summary>
        protected override bool DeleteConfigNodeData(ConfigParamsNode configNode)
        {
            bool res;

            res = base.DeleteConfigNodeData(configNode);

            // en cas de delete idExt null => afficher l'id à la place
            if (configNode.ConfigParams.ItemType == SolrozoConfigItemType.Pallet)
            {
                // A row matches either by external id or, when PAL_ID_EXT is DBNull, by the
                // aps.aicm(150088) text followed by PAL_ID. For example, a pallet with PAL_ID 12
                // and no external id matches an IdExterne equal to that text followed by "12".
                var list = _table.Where(pal => pal.PAL_ID_EXT.ToString() == configNode.ConfigParams.IdExterne || (pal.PAL_ID_EXT == DBNull.Value && (aps.aicm(150088) + pal.PAL_ID.ToString()).Equals(configNode.ConfigParams.IdExterne)))
                    .ToList();

                if (list != null)
                {
                    // All slots are loaded and registered with SpDatabase. A dependency from slots
                    // to _table on the same-named column is added before any slot is changed.
                    var slots = Slot_Factory.GetAll();

                    SpDatabase.Add(slots);

                    //Il faut que la table slots soit lié à palette qui est configNode.ConfigParams
                    SpDatabase.AddDependency(slots, new[] { aps.aicm(152463) }, _table, new[] { aps.aicm(152463) }, "");

                    // For each matched pallet, its slots are detached before the pallet row is
                    // removed, so no slot is left pointing at a removed pallet.
                    foreach (var pallet in list)
                    {
                        // Every slot that uses each pallet is detached. ToInt32(0) turns
                        // a DBNull key into 0.
                        foreach (var slot in slots.Where(slo => slo.PAL_ID.ToInt32(0) == pallet.PAL_ID.ToInt32(0)).ToList())
                        {
                            slot.PAL_ID = DBNull.Value;
                        }

                        _table.Remove(pallet);
                    }

                    return res;
                }

            }
            return false;
        }
    }

        /// <summary>
        /// Tree node for one pallet item; it assumes its ConfigParams is a PalletConfigParams and
        /// casts it in UpdateCells.
        /// </summary>
        public class ConfigParamPalletNode : ConfigParamsNode
    {
        public ConfigParamPalletNode(GenericConfigParams configParams, UnitConverter unitMgr) : base(configParams, unitMgr)
        {
            
        }

        /// <summary>
        /// The base cells are refreshed first. Then each of the five cells is looked up by name,
        /// created and added if absent, and otherwise only has its text replaced, so repeated calls
        /// never duplicate cells.
        /// </summary>
        public override void UpdateCells()
        {
            base.UpdateCells();

            PalletConfigParams palletConfig = (PalletConfigParams)ConfigParams; 
            string valLength = string.Empty;
            string valWidth = string.Empty;
            string valHeight = string.Empty;
            string valMaxLoad = string.Empty;
            string valMaxHeight = string.Empty; 


            // Dummy items keep all five values as empty strings. Other items get each dimension
            // formatted through UnitMgr.SetVal.
            if (ConfigParams.State != ItemState.Dummy)
            {
                valLength = UnitMgr.SetVal(palletConfig.Length);
                valWidth = UnitMgr.SetVal(palletConfig.Width);
                valHeight = UnitMgr.SetVal(palletConfig.Height);
                valMaxLoad = UnitMgr.SetVal(palletConfig.MaxLoad);
                valMaxHeight = UnitMgr.SetVal(palletConfig.MaxHeight);
            } 

            Cell cellLength = this.Cells[aps.aicm(150180)];

            if (cellLength == null)
            {
                cellLength = new Cell(valLength);
                cellLength.Name = aps.aicm(150180);
                this.Cells.Add(cellLength);
            }
            else
                cellLength.Text = valLength;


            Cell cellWidth = this.Cells[aps.aicm(150194)];
            if (cellWidth == null)
            {
                cellWidth = new Cell(valWidth);
                cellWidth.Name = aps.aicm(150194);
                this.Cells.Add(cellWidth);
            }
            else
                cellWidth.Text = valWidth;

            Cell cellHeight = this.Cells[aps.aicm(150205)];
            if (cellHeight == null)
            {
                cellHeight = new Cell(valHeight);
                cellHeight.Name = aps.aicm(150205);
                this.Cells.Add(cellHeight);
            }
            else
                cellHeight.Text = valHeight;

            Cell cellMaxLoad = this.Cells[aps.aicm(150159)];
            if (cellMaxLoad == null)
            {
                cellMaxLoad = new Cell(valMaxLoad);
                cellMaxLoad.Name = aps.aicm(150159);
                this.Cells.Add(cellMaxLoad);
            }
            else
                cellMaxLoad.Text = valMaxLoad;

            Cell cellMaxHeight = this.Cells[aps.aicm(150175)];
            if (cellMaxHeight == null)
            {
                cellMaxHeight = new Cell(valMaxHeight);
                cellMaxHeight.Name = aps.aicm(150175);
                this.Cells.Add(cellMaxHeight);
            }
            else
                cellMaxHeight.Text = valMaxHeight;

        }
    } 

}
