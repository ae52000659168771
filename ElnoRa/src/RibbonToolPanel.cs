using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
  /// <summary>
  /// Panel de tabulation de la barre d'outil
  /// </summary>
  public class RibbonToolPanel
  {
    #region Public property

    /// <summary>
    /// Obtient ou définit le libellé de la tabulation
    /// </summary>
    public string TabText
    {
      get => tab != null ? tab.Text : null;
      set
      {
        if (tab != null)
        {
          tab.Text = value;
          tab.RecalcSize();
          if (ribbon != null)
            ribbon.RecalcLayout();
        }
      }
    }
    /// <summary>
    /// Obtient ou définit une valeur qui indique si la tabulation est active
    /// </summary>
    public bool TabEnabled
    {
      get => tab != null && tab.Enabled;
      set
      {
        if (tabEnabled != value)
        {
          tabEnabled = value;
          if (tab != null)
          {
            tab.Enabled = tabEnabled;
            // The panel is usable only when both the tab and the tools are enabled; both setters
            // must apply this same rule.
            panel.Enabled = tabEnabled && enableToolButton;
          }
        }
      }
    }
    /// <summary>
    /// Obtient ou définit une valeur qui indique si les outils de la fenètre associé sont activés
    /// </summary>
    public bool EnableToolButton
    {
      get => enableToolButton;
      set
      {
        if (enableToolButton != value)
        {
          // Keep the window's own toolbar in step with the flag. The panel is only touched once
          // loaded, because before Load it is null.
          windowForm.BtnTools.Enabled = enableToolButton = value;
          if (loaded)
            panel.Enabled = tabEnabled && enableToolButton;
        }
      }
    }

    #endregion

    #region Membres de la classe privés

    private bool enableToolButton;
    /// <summary>
    /// The tab starts enabled and the tools start disabled, so a new panel shows a disabled tool
    /// area until EnableToolButton is set to true.
    /// </summary>
    private bool tabEnabled       = true;

    private bool loaded;
    private bool toolsVisible;
    private RibbonControl ribbon;
    private RibbonTabItemGroup group;
    private RibbonPanel panel;
    private RibbonTabItem tab;
    private List<BaseItem> bitems;
    private ManagedForm windowForm;
    private RibbonTabItem selectedTab;

    #endregion

    #region Constructeur

    /// <summary>
    /// Créer une nouvelle instance RibbonToolPanel
    /// </summary>
    /// <param name="managedForm">Fenêtre gérée</param>
    public RibbonToolPanel(ManagedForm managedForm)
    {
      windowForm = managedForm;
      // Apply the initial disabled state to the window's toolbar right away, before any Load.
      windowForm.BtnTools.Enabled = enableToolButton;
      this.bitems = new List<BaseItem>();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Charger le panel
    /// </summary>
    /// <param name="ribbonControl">Ribbon de la fenêtre</param>
    /// <param name="ribbonTabItemGroup">Groupe de tabulation de la fenêtre</param>
    public void Load(RibbonControl ribbonControl, RibbonTabItemGroup ribbonTabItemGroup)
    {
      if (!loaded)
      {
        // Remember the tab that was selected before this one, so it can be selected again when
        // there is nothing to show or on Unload.
        selectedTab = ribbonControl.SelectedRibbonTabItem;

        // Repère les options d'outils de la fenêtre
        this.group = ribbonTabItemGroup;
        panel = new RibbonPanel();
        ribbonControl.Controls.Add(panel);
        tab = new RibbonTabItem
        {
          Checked = true,
          ColorTable = eRibbonTabColor.Blue,
          CanCustomize = false
        };
        ribbonControl.Items.Add(tab);
        tab.Group = this.group;
        tab.Panel = panel;
        tab.Enabled = tabEnabled;
        ribbon = ribbonControl;
        ribbon.SelectedRibbonTabChanged += this.SelectedRibbonTabChanged;
        // The window title makes the names unique, so several windows can each have their own tab
        // in the same ribbon.
        tab.Name = "__Rt_Tab_" + windowForm.Titre;
        tab.Text = windowForm.TradTitre;
        panel.Name = "__Rt_Pan_" + windowForm.Titre;
        panel.Style.Class = "";
        panel.Style.CornerType = eCornerType.Square;
        panel.StyleMouseDown.Class = "";
        panel.StyleMouseDown.CornerType = eCornerType.Square;
        panel.StyleMouseOver.Class = "";
        panel.StyleMouseOver.CornerType = eCornerType.Square;
        panel.ColorSchemeStyle = eDotNetBarStyle.Office2010;
        panel.Dock = DockStyle.Fill;
        panel.Padding = new Padding(3, 0, 3, 3);
        panel.Enabled = tabEnabled && enableToolButton;

        // Placer les outils de la fenêtre dans l'onglet
        tab.RecalcSize();
        ribbon.RecalcLayout();
        RibbonBar ribbonBar = null;
        
        // Masquer temporairement la barre d'outil de la fenêtre pour éviter le ralentissement de l'affichage
        bool visible = false;
        // The toolbar is hidden while its items are moved. Unload adds the items back and gives
        // the toolbar its visibility again.
        toolsVisible = windowForm.BtnTools.Visible;
        windowForm.BtnTools.Visible = false;
        bitems.Clear();
        // Walk the tool items from last to first so that removing an item does not shift the
        // indexes still to visit. Every item, visible or not, is inserted at the front of bitems,
        // so bitems keeps the original order for Unload.
        int index = windowForm.BtnTools.SubItems.Count - 1;
        for (; index >= 0; index--)
        {
          // Mémoriser l'original
          bitems.Insert(0, windowForm.BtnTools.SubItems[index]);
          if (windowForm.BtnTools.SubItems[index].Visible)
          {
            BaseItem bi = windowForm.BtnTools.SubItems[index];

            // Only visible tools get the handler and go into the ribbon, but every tool in bitems
            // is unsubscribed on Unload. Removing a handler that was never added does nothing.
            bi.VisibleChanged += BaseItemVisibleChanged;
            windowForm.BtnTools.SubItems.Remove(windowForm.BtnTools.SubItems[index]);

            // Ne pas mémoriser le paramétrage de l'outil
            bi.GlobalItem = false;
            bi.CanCustomize = false;

            // Container items are replaced by their visible children, taken from last to first to
            // keep their order.
            if (bi is IContainerControl)
            {
              for (int i = bi.SubItems.Count - 1; i >= 0; i--)
              {
                if (bi.SubItems[i] != null)
                  if (bi.SubItems[i].Visible)
                    AddBaseItemToRibbonBar(bi.SubItems[i], ref ribbonBar);
              }
            }
            else
              AddBaseItemToRibbonBar(bi, ref ribbonBar);

            visible = true;
            continue;
          }

          // Ne pas afficher les outils invisibles
          windowForm.BtnTools.SubItems.Remove(windowForm.BtnTools.SubItems[index]);
        }
      
        if (visible)
        {
          // Sélectionner le premier outil
          tab.Select();

          // Each bar's width is set to the sum of its item widths so that the bars do not keep a
          // default width before the layout pass below.
          foreach (var c in panel.Controls)
          {
            if (!(c is RibbonBar bar)) continue;
            bar.Width = 0;
            for (var i = 0; i < bar.Items.Count; i++)
              bar.Width += bar.Items[i].Size.Width;
          }
          foreach (var c in panel.Controls)
          {
            var bar = c as RibbonBar;
            bar?.RecalcLayout();
            bar?.InvalidateLayout();
            bar?.Invalidate();
            bar?.Refresh();
          }
        }
        else
        {
          // Masquer l'option d'outil de la fenêtre
          tab.Visible = false;

          if (selectedTab != null)
            selectedTab.Select();
        }

        tab.RecalcSize();
        tab.Refresh();
        panel.Refresh();
        ribbon.RecalcLayout();
        ribbon.Refresh();
        loaded = true;
      }
    }
    /// <summary>
    /// Décharger l'outil sélectionné
    /// </summary>
    public void Unload()
    {
      if (loaded)
      {
        // Recréer la barre d'outil de la fenêtre
        for (int index = panel.Controls.Count - 1; index >= 0; index--)
        {
          if (panel.Controls[index] is RibbonBar rb)
          {
            // Clear the items before disposing the bar, so the tools it held are not disposed with
            // it and can go back to the window's toolbar.
            rb.Items.Clear();
            rb.Dispose();
          }
        }
        panel.Controls.Clear();

        // Restaurer les outils dans la barre d'outil de la fenêtre
        for (int index = 0; index < bitems.Count; index++)
        {
          // Restore the tools in their original order, including the ones that were hidden and
          // therefore never placed in the ribbon.
          windowForm.BtnTools.SubItems.Add(bitems[index]);
          bitems[index].VisibleChanged -= BaseItemVisibleChanged;
        }
        bitems.Clear();
        windowForm.BtnTools.Visible = toolsVisible;

        // Libérer les événements
        ribbon.SelectedRibbonTabChanged -= this.SelectedRibbonTabChanged;

        ribbon.Controls.Remove(panel);
        // Detach the panel and the tab from the ribbon before disposing them.
        ribbon.Items.Remove(tab);
        if (panel != null)
        {
          panel.Dispose();
          panel = null;
        }

        if (tab != null)
        {
          tab.Dispose();
          tab = null;
        }

        ribbon = null;
        group = null;

        if (selectedTab != null)
        {
          selectedTab.Select();
          selectedTab = null;
        }

        loaded = false;
      }
    }
    /// <summary>
    /// Sélectionner l'onglet de l'outil
    /// </summary>
    public void SelectTab()
    {
      if (loaded)
        if (tab != null)
          if (tab.Visible)
            tab.Select();
    }
    /// <summary>
    /// Libérer les ressources
    /// </summary>
    public void Dispose()
    {
      // Unload always clears loaded, so the fields below are always reset after this point.
      if (loaded)
        Unload();
      if (loaded) return;

      loaded = false;
      enableToolButton = false;
      windowForm = null;
      bitems = null;
      ribbon = null;
      group = null;
      selectedTab = null;
      if (tab != null)
      {
        tab.Dispose();
        tab = null;
      }
      if (panel != null)
      {
        panel.Dispose();
        panel = null;
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Evènement sur la sélection d'onglet
    /// </summary>
    /// <param name="a">Buoton</param>
    /// <param name="b">Argument</param>
    private void SelectedRibbonTabChanged(object a, EventArgs b)
    {
      // Ignore events that arrive once the panel is unloaded.
      if (!loaded) return;

      // Show the window's user control only when this panel's tab becomes the selected one.
      if (ribbon.SelectedRibbonTabItem != tab) return;

      windowForm.GetUserControl().Show();
      windowForm.GetUserControl().BringToFront();
    }
    /// <summary>
    /// Instancier une ribbonbar
    /// </summary>
    /// <param name="categorie">Catégorie des outils</param>
    /// <returns>Barre d'outil créée</returns>
    private RibbonBar NewRibbonBar(string categorie)
    {
      return new RibbonBar
      {
        AutoOverflowEnabled = true,
        CanCustomize = false,
        ContainerControlProcessDialogKey = true,
        Name = categorie,
        LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY",
        Text = categorie,
        ShowShortcutKeysInToolTips = true,
        Style = eDotNetBarStyle.Office2010,
        TitleVisible = false

      };
    }
    /// <summary>
    /// Evènement sur la visibilité de l'outil
    /// </summary>
    /// <param name="a">Bouton</param>
    /// <param name="b">Argument</param>
    private void BaseItemVisibleChanged(object a, EventArgs b)
    {
      if (a is BaseItem bi)
      {
        // The owner is the RibbonBar that holds the item, except for container tools whose
        // children were moved into the ribbon.
        RibbonBar rb = bi.GetOwner() as RibbonBar;

        if (rb != null)
        {
          bool visible = false;
          foreach (BaseItem be in rb.Items)
            if (be.Visible)
              visible = true;

          // A bar is hidden once none of its items is visible, and shown again as soon as one
          // becomes visible.
          rb.Visible = visible;
        }
      }

      for (int index = 0; index < panel.Controls.Count; index++)
      {
        RibbonBar ribbonBar = panel.Controls[index] as RibbonBar;
        if (ribbonBar != null)
        {
          // Reset the size so that RecalcLayout measures each bar again after items were shown or
          // hidden.
          ribbonBar.Size = Size.Empty;
          ribbonBar.RecalcLayout();
        }
      }

      ribbon.RecalcLayout();
    }
    /// <summary>
    /// Ajouter un élément à la barre d'outil du ribbon courant
    /// </summary>
    /// <param name="be">Elément</param>
    /// <param name="bar">Ribbon courant</param>
    private void AddBaseItemToRibbonBar(BaseItem be, ref RibbonBar bar)
    {
      if (be is ButtonItem eItem)
      {
        // Taille de la flèche pour gérer un sous-menu
        eItem.SubItemsExpandWidth = 14;

        // Gérer la taille et la position de l'icône
        eItem.ImageFixedSize = new Size(32, 32);
        eItem.ImagePosition = eImagePosition.Top;
        eItem.ButtonStyle = eButtonStyle.ImageAndText;
      }

      if (string.IsNullOrEmpty(be.Category))
      {
        if (bar == null)
        {
          bar = NewRibbonBar("");
          panel.Controls.Add(bar);
        }
        // Items are visited from last to first, so inserting at position 0 restores their original
        // left-to-right order inside the bar.
        bar.Items.Insert(0, be);
        return;
      }

      // A bar is found by its Name, which NewRibbonBar sets to the category, so all tools of one
      // category share a single bar. Uncategorised tools go to the bar passed by reference; if
      // that bar was first created for a named category, they are added to that bar.
      Control[] bars = panel.Controls.Find(be.Category, false);
      RibbonBar rb = null;
      if (bars != null)
        if (bars.Length != 0)
          rb = panel.Controls.Find(be.Category, false)[0] as RibbonBar;
      if (rb == null)
      {
        rb = NewRibbonBar(be.Category);
        panel.Controls.Add(rb);
      }
      rb.Items.Insert(0, be);
    }

    #endregion
  }
}
