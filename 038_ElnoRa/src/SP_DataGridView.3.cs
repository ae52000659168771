using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.Win32;
using ElnoRa.NormeLinGridView.Columns;
using ElnoRa.NormeLinGridView.Comparers;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa._3Dtab.Tools;
using ElnoRa.ControlsAvailable;
using ElnoRa.CustomControls;
using ElnoRa.CustomDataGridView.NormeLinGridView;
using ElnoRa.Helper;
using ElnoRa.Messages;
using ElnoRa.Positions.HeaderRowText;
using ElnoRa.Styles;
using ElnoRa.Ultra.ConditionalFormatting.SP3DDataEntryGrid;
using ElnoRa.Ultra.ConditionalFormatting.SPUltraDataEntry;
using ElnoRa.AdvanceGridFilter;
using ValvoNia.UI;
using ValvoNia;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Helper;




namespace ElnoRa
{
    /// <summary>
    /// A EvnoRen DataGridView
    /// </summary>
    public partial class SP_DataGridView : SpUserControl,
        INotifyPropertyChanged, SOLVEVANReadOnly, ISupportInitialize
    {
        #region Events Click Buttons

        /// <summary>
        /// Click sur le bouton New
        /// </summary>
        [Category("SelbeRel"),
         Browsable(true),
         Description("Click sur le bouton New")]
        public event BtnNewClickEventHandler ClickBtnNew;


        /// <summary>
        /// Click sur le bouton Edit Grid
        /// </summary>
        [Category("SelbeRel"),
         Browsable(true),
         Description("Click sur le bouton Edit Grid")]
        public event BtnNewClickEventHandler ClickEditGrid;


        /// <summary>
        /// Click sur le bouton New in database
        /// </summary>
        [Category("SelbeRel"),
         Browsable(true),
         Description("Click sur le bouton New in database")]
        public event BtnNewInDataBaseClickEventHandler ClickBtnNewInDataBase;


        #endregion
        #region Other Events

        /// <summary>
        ///     Se produit lorsque l'utilisateur double-clique sur un en-tête de ligne.
        /// </summary>
        [Category("SP_Souris"),
         Browsable(true),
         Description("Se produit lorsque l'utilisateur double-clique sur un en-tête de ligne. ")]
        public event DataGridViewCellMouseEventHandler RowHeaderMouseDoubleClick;


        /// <summary>
        ///     Se produit lorsque le contenu d'une cellule a besoin d'être mis en forme pour l'affichage.
        /// </summary>
        [Category("SP_Afficher"),
         Browsable(true),
         Description("Se produit lorsque le contenu d'une cellule a besoin d'être mis en forme pour l'affichage")]
        public event NormeLinGridViewCellFormattingEventHandler CellFormatting;


        #endregion
    }
}
