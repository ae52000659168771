using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Filters.CaseInsensitiveFilters;
using ElnoRa.NormeLinGridView.Filters.CaseSensitiveFilters;
using ElnoRa.NormeLinGridView.Filters.CheckBoxFilters;
using ElnoRa.NormeLinGridView.Filters.ComboBoxFilters;
using ElnoRa.NormeLinGridView.Filters.DefaultFilters;
using ElnoRa.NormeLinGridView.Filters.NumericFilter;
using ValvoNia.Common;
using ValvoNia.UI;
using Jalvavel.Resources;
using Jalvavel.Resources.Localization;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElnoRa
{
  public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
  {
    #region Event for getfocus lost focus
    /// <summary>
    /// Se produit lorsqu'une ligne reçoit le focus d'entrée, mais avant de devenir la ligne actuelle. 
    /// </summary>
    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsqu'une ligne reçoit le focus d'entrée, mais avant de devenir la ligne actuelle. ")]
    public event DataGridViewCellEventHandler RowEnter;


    /// <summary>
    /// Category and Browsable list this event in the designer's property window under the
    /// "SP_Focus" group, so renaming the category string moves it to a different group.
    /// </summary>
    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsqu'une ligne perd le focus d'entrée et n'est plus la ligne active")]

    public event DataGridViewCellEventHandler RowLeave;

    /// <summary>
    /// Uses the standard Windows Forms cell handler signature, so host handlers get the row and
    /// column index through DataGridViewCellEventArgs.
    /// </summary>
    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsque la cellule active est modifiée dans le contrôle DataGridView ou lorsque le contrôle reçoit le focus d'entrée")]
    public event DataGridViewCellEventHandler CellEnter;

    /// <summary>
    /// This is the only event grouped under "SP_Souris" rather than "SP_Focus".
    /// </summary>
    [Category("SP_Souris")]
    [Browsable(true)]
    [Description("Se produit lorsque l'utilisateur double-clique dans une cellule")]
    public event DataGridViewCellEventHandler CellDoubleClick;

    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsque la cellule est validée ")]
    public event DataGridViewCellEventHandler CellValidated;
    #endregion


    /// <summary>
    /// Being a public const, this value is copied into any assembly that reads it at build time, so
    /// changing it takes effect there only after that assembly is rebuilt.
    /// </summary>
    public const int DefaultRowTemplateHeight = 22;

  }
}
