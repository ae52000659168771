/*
 * Renders a grid cell as an in-place split button that installs or uninstalls the service
 * described by the row's tag. InitializeContext reads the cell's ActionService value to choose the
 * caption and whether the drop-down shows. GetProposedSize sizes the button and records where the
 * drop-down should open, and OnPopupShowing later uses that location. A mouse-up on the main face
 * calls InstallUninstall(false), while the drop-down's install entry calls InstallUninstall(true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.Base;
using TeldaRia;

namespace Jalvavel.Forms.Data
{
  internal sealed class DeployButtonColumn : ButtonX, IGridCellEditControl
  {
    private GridCell editorCell;
    private EditorPanel editorPanel;
    private PopupItem popupItem;
    /// <summary>
    /// The editor owns this bitmap: assigning a new one through EditorCellBitmap disposes the
    /// previous one first.
    /// </summary>
    private Bitmap editorCellBitmap;
    private bool editorValueChanged;
    private bool suspendUpdate;
    private StretchBehavior stretchBehavior = StretchBehavior.Both;
    private ButtonItem customInstallItem;
    /// <summary>
    /// Screen point just below the cell's bottom-left corner, set in GetProposedSize and read when
    /// the drop-down opens.
    /// </summary>
    private Point? popupLocation;

    public bool CanInterrupt
    {
      get
      {
        return true;
      }
    }

    public CellEditMode CellEditMode
    {
      get
      {
        return CellEditMode.InPlace;
      }
    }

    public GridCell EditorCell
    {
      get
      {
        return this.editorCell;
      }
      set
      {
        this.editorCell = value;
      }
    }

    public Bitmap EditorCellBitmap
    {
      get
      {
        return this.editorCellBitmap;
      }
      set
      {
        if (this.editorCellBitmap != null)
          this.editorCellBitmap.Dispose();
        this.editorCellBitmap = value;
      }
    }

    public string EditorFormattedValue
    {
      get
      {
        return this.Text;
      }
    }

    public EditorPanel EditorPanel
    {
      get
      {
        return this.editorPanel;
      }
      set
      {
        this.editorPanel = value;
      }
    }

    public object EditorValue
    {
      get
      {
        return (object) this.Text;
      }
      set
      {
      }
    }

    public bool EditorValueChanged
    {
      get
      {
        return this.editorValueChanged;
      }
      set
      {
        // Only a change from false to true marks the cell dirty, so repeated true assignments and
        // resets to false do not notify the grid.
        if (this.editorValueChanged == value)
          return;
        this.editorValueChanged = value;
        if (value)
          this.editorCell.SetEditorDirty((IGridCellEditControl) this);
      }
    }

    public Type EditorValueType
    {
      get
      {
        return typeof (ActionService);
      }
    }

    public StretchBehavior StretchBehavior
    {
      get
      {
        return this.stretchBehavior;
      }
      set
      {
        this.stretchBehavior = value;
      }
    }

    public bool SuspendUpdate
    {
      get
      {
        return this.suspendUpdate;
      }
      set
      {
        this.suspendUpdate = value;
      }
    }

    public ValueChangeBehavior ValueChangeBehavior
    {
      get
      {
        return ValueChangeBehavior.InvalidateLayout;
      }
    }

    public DeployButtonColumn()
    {
      this.AccessibleRole = AccessibleRole.PushButton;
      // Drop-down entry for the custom install path, which is visible only when the cell's value
      // is InstallAndCustom (see InitializeContext).
      this.customInstallItem = new ButtonItem(TradCommand.Install.Image.TempFileName, Traduction.TradWord(Wordings.Install));
      this.Click += new EventHandler(this.OnButtonClick);
      this.SplitButton = true;
      // Width in pixels of the arrow strip; OnCellMouseUp subtracts it to tell a click on the main
      // face from a click on the arrow.
      this.SubItemsExpandWidth = 20;
      this.customInstallItem.Click += new EventHandler(this.OnCustomInstallClick);
      this.ColorTable = eButtonColor.Flat;
      this.SubItems.Add((BaseItem) this.customInstallItem);
      this.Style = eDotNetBarStyle.Metro;
      this.Style = eDotNetBarStyle.Metro;
    }

    public override void Popup(int x, int y)
    {
      base.Popup(x, y);
    }

    public override void Popup(Point p)
    {
      base.Popup(p);
    }

    public void InitializeContext(
      GridCell cell,
      CellVisualStyle style)
    {
      this.editorCell = cell;
      if (style != null)
      {
        // Read-only cells get a disabled button; the enabled state, font and colour are applied
        // only when a style is passed.
        this.Enabled = !this.editorCell.IsReadOnly;
        this.Font = style.Font;
        this.ForeColor = style.TextColor;
      }
      // If the value is not an ActionService, the caption and drop-down settings are left
      // unchanged.
      if (this.editorCell.Value is ActionService)
      {
        ActionService actionService = (ActionService) this.editorCell.Value;
        if (actionService == ActionService.Desinstall)
        {
          this.ShowSubItems = false;
          this.Text = Traduction.TradWord(Wordings.Desinstall);
        }
        else
        {
          // Any value other than Desinstall gets the setup caption, and only InstallAndCustom
          // shows the drop-down.
          this.ShowSubItems = actionService == ActionService.InstallAndCustom;
          this.Text = Traduction.TradWord(Wordings.SetupVm);
        }
      }
      // Each new context starts clean, so the first click on this cell can mark it dirty again.
      this.editorValueChanged = false;
    }

    public Size GetProposedSize(
      Graphics g,
      GridCell cell,
      CellVisualStyle style,
      Size constraintSize)
    {
      Size preferredSize = this.GetPreferredSize(constraintSize);
      if (constraintSize.Height == 0)
        preferredSize.Height = Dpi.Height23;
      this.popupItem.ShowSubItems = true;
      // Maps the cell's bottom-left corner to the screen so the menu opens under the cell: a cell
      // spanning (40, 60) to (140, 83) in the grid opens at grid point (40, 83), converted to
      // screen coordinates.
      this.popupLocation = new Point?(cell.Parent.SuperGrid.PointToScreen(new Point(cell.Bounds.Left, cell.Bounds.Bottom)));
      return preferredSize;
    }

    /// <summary>
    /// The button keeps no edit session, so BeginEdit, EndEdit and CancelEdit all report false.
    /// </summary>
    public bool BeginEdit(bool selectAll)
    {
      return false;
    }

    public bool EndEdit()
    {
      return false;
    }

    public bool CancelEdit()
    {
      return false;
    }

    public void CellRender(Graphics g)
    {
      this.editorCell.CellRender((IGridCellEditControl) this, g);
    }

    public void CellKeyDown(KeyEventArgs e)
    {
      this.OnKeyDown(e);
    }

    public bool WantsInputKey(Keys key, bool gridWantsKey)
    {
      // Space always goes to the button; any other key reaches it only when the grid does not want
      // that key.
      return (key & Keys.KeyCode) == Keys.Space || !gridWantsKey;
    }

    public void OnCellMouseMove(MouseEventArgs e)
    {
      this.OnMouseMove(e);
    }

    public void OnCellMouseEnter(EventArgs e)
    {
      this.OnMouseEnter(e);
    }

    public void OnCellMouseLeave(EventArgs e)
    {
      this.OnMouseLeave(e);
    }

    public void OnCellMouseUp(MouseEventArgs e)
    {
      this.OnMouseUp(e);
      // The hit area is the button minus the arrow strip. With a Bounds width of 100 and
      // SubItemsExpandWidth 20, only points in the left 80 pixels count as a main-face click.
      Rectangle rectangle = new Rectangle(this.Bounds.X, this.Bounds.Y, this.Bounds.Width - this.SubItemsExpandWidth, this.Bounds.Height);
      if (!rectangle.Contains(e.Location))
        return;
      // Rows whose tag is not a ServicesDescription are ignored.
      ServicesDescription tag = this.EditorCell.GridRow.Tag as ServicesDescription;
      if (tag != null)
        tag.InstallUninstall(false);
    }

    public void OnCellMouseDown(MouseEventArgs e)
    {
      this.OnMouseDown(e);
    }

    protected override PopupItem CreatePopupItem()
    {
      // Keeps the popup so that GetProposedSize and OnPopupShowing can adjust it.
      this.popupItem = base.CreatePopupItem();
      this.popupItem.PopupShowing += new EventHandler(this.OnPopupShowing);
      return this.popupItem;
    }

    protected override void OnInvalidated(InvalidateEventArgs e)
    {
      base.OnInvalidated(e);
      // Each repaint of the button also redraws the cell, unless updates are suspended or no cell
      // is attached.
      if (this.editorCell == null || this.suspendUpdate)
        return;
      this.editorCell.InvalidateRender();
    }

    private void OnButtonClick(object d, EventArgs e)
    {
      // A click only flags the cell as dirty; the install or uninstall action itself runs from
      // OnCellMouseUp.
      this.EditorValueChanged = true;
    }

    private void OnPopupShowing(object d, EventArgs e)
    {
      // Relies on GetProposedSize having stored popupLocation before the drop-down opens.
      this.popupItem.PopupLocation = this.popupLocation.Value;
      this.popupItem.RecalcSize();
      this.popupItem.Refresh();
    }

    private void OnCustomInstallClick(object d, EventArgs e)
    {
      // Starts the custom install path for the row's service.
      if (this.EditorCell.GridRow.Tag is ServicesDescription)
      {
        ServicesDescription tag = this.EditorCell.GridRow.Tag as ServicesDescription;
        if (tag != null)
          tag.InstallUninstall(true);
      }
    }
  }
}
