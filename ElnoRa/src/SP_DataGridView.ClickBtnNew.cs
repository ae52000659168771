using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.Messages;
using ValvoNia.UI;
using ValvoNia;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api;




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
