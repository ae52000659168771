/*
 * Declares five public cell events for the grid control, each typed with
 * DataGridViewCellEventHandler so handlers receive the row and column indexes of the cell
 * involved. Category, Browsable and Description attributes make them appear, grouped, in the
 * designer's Properties window.
 */
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.UI;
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
    /// Paired with RowEnter; handlers get the same argument type, so row-level code can read the
    /// row index alike on entry and exit.
    /// </summary>
    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsqu'une ligne perd le focus d'entrée et n'est plus la ligne active")]

    public event DataGridViewCellEventHandler RowLeave;

    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsque la cellule active est modifiée dans le contrôle DataGridView ou lorsque le contrôle reçoit le focus d'entrée")]
    public event DataGridViewCellEventHandler CellEnter;

    /// <summary>
    /// Listed under SP_Souris, so the designer shows it apart from the focus events.
    /// </summary>
    [Category("SP_Souris")]
    [Browsable(true)]
    [Description("Se produit lorsque l'utilisateur double-clique dans une cellule")]
    public event DataGridViewCellEventHandler CellDoubleClick;

    /// <summary>
    /// As a field-like event, it holds null until a handler is attached.
    /// </summary>
    [Category("SP_Focus")]
    [Browsable(true)]
    [Description("Se produit lorsque la cellule est validée ")]
    public event DataGridViewCellEventHandler CellValidated;
    #endregion

  }
}
