/*
 * Binds the secondary nesting parameters of one OptimizeCutting bar to the panel and keeps the
 * controls' enabled and visible states in step with it. LoadBar swaps the bound bar, moving the
 * PropertyChanged subscription and the binding sources. It then calls LoadWs, which reads the
 * bar's workstation type and its cut parameter sets into fields, before calling UpdateControls for
 * each dependent control. BarPropertyChanged repeats the relevant parts of this when the bar's
 * workstation, workstation type or R90 value changes. The tbmSL rule reads _wsType and
 * _wsCutParamsets, so LoadWs must run before it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.UI;
using u = NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class NestingSecondaryParametersPanel : SpUserControl
    {
        private u.OptimizeCutting m_bar;
        private NormeLin.Plm.WsCutParamset.WsCutParamset_Row[] _wsCutParamsets =
                                                                           new NormeLin.Plm.WsCutParamset.WsCutParamset_Row[0];

        private WsType _wsType;

        #region Properties
        /// <summary>
        /// TbmSl Textboxmesure control
        /// </summary>
        public TexteBoxMesure TbmSl
        {
            get { return tbmSL; }
        }

        /// <summary>
        /// TbmSrs Textboxmesure control
        /// </summary>
        public TexteBoxMesure TbmSrs
        {
            get { return tbmSrs; }
        }

        private bool m_AleadyInitializePanel = false;
        #endregion Propeties




        /// <summary>
        /// Only tbmSL, tbmSrs and cbR90 are handled; any other control is left untouched, and a
        /// null bar disables all three.
        /// </summary>
        private void UpdateControls(Control c)
        {
            if (c == tbmSL)
            {
                // Saw stations always disable SL; band-cut stations allow it only when the station
                // has no cut parameter sets. For example, a band-cut station with two sets
                // disables it, while one with zero sets enables it.
                tbmSL.Enabled = m_bar != null && !m_bar.IsCutToLength && m_bar.GetNestBarLeftQty() > 0 && !m_bar.IsInHandling && ((_wsType != WsType.Saw && _wsType != WsType.BandCut) || (_wsType == WsType.BandCut && _wsCutParamsets.Length == 0));
            }
            else if (c == tbmSrs)
            {
                tbmSrs.Enabled = m_bar != null && !m_bar.IsCutToLength && m_bar.GetNestBarLeftQty() > 0 && !m_bar.IsInHandling;
            }
            else if (c == cbR90)
            {
                cbR90.Enabled = !m_AleadyInitializePanel && (m_bar != null && m_bar.AllowR90 && m_bar.CanUpdateR90() && m_bar.GetNestBarLeftQty() > 0 && !m_bar.IsInHandling && !m_bar.R90Forced) ;
            }
        }

        internal void LoadBar(u.OptimizeCutting optimizeCutting)
        {
            // Detaches the handler from the previous bar so it no longer drives this panel.
            if (m_bar != null)
{
                m_bar.PropertyChanged -= BarPropertyChanged;
}
            m_bar = optimizeCutting;
            if (m_bar != null)
            {
                // The kerf source is given the bar's KerfList before the main source is rebound,
                // so the amperage binding finds its list.
                m_kerfBindingSource.DataSource = m_bar.KerfList;
                m_klBindingSource.DataSource = m_bar;
                m_bar.PropertyChanged += BarPropertyChanged;
            }
            else
            {
                // Binding to the type rather than null keeps the designer bindings' property
                // schema while no bar is loaded.
                m_klBindingSource.DataSource = typeof (u.OptimizeCutting);
                m_kerfBindingSource.DataSource = null;
            }
            // Must precede UpdateControls, because the SL rule depends on the station data LoadWs
            // fills in.
            LoadWs();
            UpdateControls(tbmSL);
            UpdateControls(tbmSrs);
            UpdateControls(cbR90);
        }

        private void BarPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case u.OptimizeCutting._WS_ID:

                    // A new workstation may change whether technology can be edited; only SL among
                    // the tracked controls depends on the station.
                    cbTechno.Enabled = m_bar != null && m_bar.CanChangeTechno;
                    LoadWs();
                    UpdateControls(tbmSL);
                    break;
                case NormeLin.Plm.Ws.Ws_Table.Description.Fields.WS_TYP:
                    if (m_bar != null)
                    {
                        // Reassigns KerfList so the amperage list is read again after the station
                        // type changes.
                        m_kerfBindingSource.DataSource = m_bar.KerfList;
                    }
                    else
                    {
                        m_kerfBindingSource.DataSource = null;
                    }
                    break;
                case u.OptimizeCutting._R90:
                    UpdateControls(cbR90);
                    break ;
            }
        }

        private void LoadWs()
        {
            // When the station row isn't found, _wsType and _wsCutParamsets keep their earlier
            // values; only a missing WS_ID resets the type to None.
            if (m_bar != null && !CompareFunctions.NullOrDbNull(m_bar.WS_ID))
            {
                var drWs = m_bar.OptimizeCuttingViewTable.WsTable.FindPrimaryKey(m_bar.WS_ID);
                if (drWs != null)
                {
                    // Unrecognised type values fall back to WsType.None.
                    _wsType = (WsType)drWs.WS_TYP.ToEnumType(typeof(WsType), WsType.None);
                    // Filters the cut parameter sets with an expression of the form WS_ID=<id>.
                    _wsCutParamsets = m_bar.OptimizeCuttingViewTable.WsCutParamsetTable.Select(String.Format(NormeLin.Plm.Ws.Ws_Table.Description.Fields
                                                                                                                  .
                                                                                                                  WS_ID + "={0}",
                                                                                                              drWs.WS_ID));
                }
            }
            else
            {
                _wsType = WsType.None;
            }
            // Technology and amperage are shown only for band-cut stations.
            if (_wsType == WsType.BandCut) 
            {
                lblTechnologie.Visible = true;
                cbTechno.Visible = true;
                cbTechno.Enabled = m_bar != null && m_bar.CanChangeTechno;
                lblAmperage.Visible = true;
                CbAmperage.Visible = true;
            }
            else
            {
                lblTechnologie.Visible = false;
                lblAmperage.Visible = false;
                CbAmperage.Visible = false;
                cbTechno.Enabled = false;
                cbTechno.Visible = false;
            }
        }

        #region Constructor

        public NestingSecondaryParametersPanel()
        {
            InitializeComponent();
            // Lowers the designer's minimum width of 60 to 0 so the measure boxes can shrink.
            tbmSL.MinimumSize = new Size(0, 20);
            tbmSrs.MinimumSize = new Size(0, 20);
        }

        #endregion Constructor
    }
}
