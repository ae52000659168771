using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;
using Jalvavel.Forms.Plm.Production;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
  /// <summary>
  /// Classe qui gère les méthodes liées à l'envoi d'une quantité lors d'un transfert manuel d'un package/pallet à un seconde
  /// </summary>
  public class FormShpSetQuantity : FormSetQuantity
  {
    /// <summary>
    /// Offset from the cursor to the form's top-left corner: with the cursor at (400, 300), the
    /// form opens at (215, 225).
    /// </summary>
    private readonly Point offset = new Point(185, 75);
    // valeur minimum que peut prendre la quantité à envoyer
    public int MinValue
    {
      get => iiQuantity.MinValue;
      set => iiQuantity.MinValue = value;
    }

    private bool _SaveQuantity;
    public bool SaveQuantity
    {
      get => _SaveQuantity;
      set => _SaveQuantity = value;
    }

    public FormShpSetQuantity()
    {
      PlaceNearCursor();
    }

    /// <summary>
    /// The label shows the kind of the row; the row must also implement IComponentKind, or the cast
    /// throws.
    /// </summary>
    public FormShpSetQuantity(IDetRow detRow, int maxQuantity) :
      base(detRow.GetDisplayedName(), maxQuantity, null)
    {
      PlaceNearCursor();
      SetLabelText(((IComponentKind)detRow).GetKindLabel());
    }

    public FormShpSetQuantity(IDetRow detRow, int quantity, int maxQuantity) : this(detRow, maxQuantity)
    {
      iiQuantity.Value = quantity;
    }

    /// <summary>
    /// Constructeur à partir d'un nom et d'une quantité
    /// </summary>
    /// <param name="name"></param>
    /// <param name="quantity"></param>
    /// <param name="maxQuantity"></param>
    public FormShpSetQuantity(string name, int quantity, int maxQuantity) :
      base(name, maxQuantity, null)
    {
      PlaceNearCursor();
      iiQuantity.Value = quantity;
    }

    /// <summary>
    /// Positionne le formulaire près du curseur
    /// </summary>
    private void PlaceNearCursor()
    {
      this.Location = new Point(Cursor.Position.X - offset.X, Cursor.Position.Y - offset.Y);
    }

    /// <summary>
    /// Permet de changer le libellé du formulaire
    /// </summary>
    /// <param name="labelText"></param>
    public void SetLabelText(string labelText)
    {
      lblType.Text = labelText;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      //On restore la dernière quantité de pallets qui ont été saisis pour cette tâche
      if (SaveQuantity)
      {
        // The stored value is used only when it parses as an integer; otherwise the value already
        // in the field is kept.
        if (Int32.TryParse(SpConfiguration.GetAttribute(nameof(FormShpSetQuantity), 1.ToString(), true), out int quantity))
        {
          iiQuantity.Value = quantity;
        }
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The quantity is stored only when the dialog is confirmed with OK and SaveQuantity is set,
      // so cancelling keeps the previous value.
      if (this.DialogResult == DialogResult.OK)
      {
        //On sauvegarde la valeur dans la base de donnée pour la prochaine fois
        if (SaveQuantity)
        {
          SpConfiguration.SetAttribute(nameof(FormShpSetQuantity), iiQuantity.Value.ToString(), true); 
        }
      }
      base.OnFormClosing(e);
    }
  }
}
