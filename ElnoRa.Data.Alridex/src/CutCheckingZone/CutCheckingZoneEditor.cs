/*
 * A user control that edits cut-checking zone options through one CutCheckingZoneManager it
 * creates and holds. The constructor builds the grid columns, gives every measure box the global
 * unit, seeds default sizes, and then binds the manager and its ZoneDefList to the two binding
 * sources. The same manager instance is handed to the viewer and the drilling editor, so all three
 * work on shared state. GetOptions and SetOptions pass straight through to the manager, and the
 * manager's OptionsChanged event is raised again from this control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.CutChecking;
using Jalvavel.Processes.Plm.CutChecking.Config;

namespace ElnoRa.Data.Alridex.CutCheckingZone
{
    public partial class CutCheckingZoneEditor : ValvoNia.UI.SpUserControl, System.ComponentModel.INotifyPropertyChanged
    {

        #region Fields
        private Jalvavel.Processes.Plm.CutChecking.CutCheckingZoneManager zoneManager;
        #endregion

        #region Constructors
        public CutCheckingZoneEditor()
        {
            InitializeComponent();

            // The designer adds the Width and RealWidth columns; clearing them here leaves only
            // the two columns built below, whose headers come from Traduction.
            DGV_ZoneLoad.Columns.Clear();

            tbmRefHeigth.SP_Unite = ValvoNia.Base.Param.Unite;
            tbmRefLength.SP_Unite = ValvoNia.Base.Param.Unite;
            tbmVar1.SP_Unite = ValvoNia.Base.Param.Unite;
            tbmVar2.SP_Unite = ValvoNia.Base.Param.Unite;
            tbmVar3.SP_Unite = ValvoNia.Base.Param.Unite;
            tbmVar4.SP_Unite = ValvoNia.Base.Param.Unite;
            ucVar6.Text = ValvoNia.Base.Traduction.TradWord(global::cx.dmd(64397)).Trim() + global::cx.dmd(64406);
            ucVar5.Text = ValvoNia.Base.Traduction.TradWord(global::cx.dmd(64397)).Trim() + global::cx.dmd(64491);
            ucVar1.Text = Traduction.TradWord(global::cx.dmd(64397)).Trim() + global::cx.dmd(64492);
            ucVar2.Text = ValvoNia.Base.Traduction.TradWord(global::cx.dmd(64397)).Trim() + global::cx.dmd(64412);

            ElnoRa.SP_TextBoxDataGridViewColumn firstColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
            firstColumn.HeaderText = Traduction.TradWord(global::cx.dmd(64481));
            firstColumn.DataPropertyName = global::cx.dmd(64485);
            firstColumn.Width = 110;
            DGV_ZoneLoad.Columns.Add(firstColumn);

            ElnoRa.SP_TextBoxDataGridViewColumn dataGridViewTextBoxColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
            dataGridViewTextBoxColumn.HeaderText = Traduction.TradWord(global::cx.dmd(64432));
            dataGridViewTextBoxColumn.DataPropertyName = global::cx.dmd(64401);
            dataGridViewTextBoxColumn.Width = 110;
            DGV_ZoneLoad.Columns.Add(dataGridViewTextBoxColumn);

            this.zoneManager = new Jalvavel.Processes.Plm.CutChecking.CutCheckingZoneManager();
            // Subscribed before the defaults are assigned, so any OptionsChanged those setters
            // raise is already forwarded to this control's listeners.
            zoneManager.OptionsChanged += new System.EventHandler(zoneManager_OptionsChanged);
            // Defaults are set before the manager becomes the binding source, so the bound measure
            // boxes show 2000, 100 and 500 as soon as binding attaches.
            this.zoneManager.PartLength = 2000;
            zoneManager.ProfileHeight = 100;
            this.zoneManager.HxTest = 500;

            bsZoneDefList.DataSource = this.zoneManager.ZoneDefList;
            this.bsZoneManager.DataSource = this.zoneManager;

            // Both child controls get this same instance rather than a copy, so a change made in
            // one is what the others read.
            cutCheckingZoneViewer.ZoneManager = this.zoneManager;
            pnlCutingDrill.ZoneManager = this.zoneManager;
        }
        #endregion

        #region Methods
        public Jalvavel.Processes.Plm.CutChecking.Config.CuttingZones GetOptions()
        {
            return zoneManager.GetOptions();
        }

        public void SetOptions(Jalvavel.Processes.Plm.CutChecking.Config.CuttingZones options)
        {
            zoneManager.SetOptions(options);
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnOptionsChanged()
        {
            if (this.OptionsChanged != null)
            {
                // The sender is this editor, not the manager, so subscribers never see the inner
                // manager object.
                OptionsChanged(this, new System.EventArgs());
            }

        }
        #endregion

        #region Event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public event System.EventHandler OptionsChanged;

        #endregion

        #region  Event Handlers
        private void zoneManager_OptionsChanged(object sender, System.EventArgs e)
        {
            OnOptionsChanged();
        }
        #endregion
    }
}
