/*
 * A tab strip built on the Bar toolbar class, in which each ButtonLevel item acts as a tab and may
 * own an attached control that is shown while that tab is selected. Every selection change goes
 * through OnItemClick, whether it comes from a click, the SelectedTab setter or the next and
 * previous buttons. OnItemClick raises a cancellable SelectedTabChanging event, swaps the checked
 * state and the visibility of the attached controls, records the new tab in m_SelectedTab and then
 * raises SelectedTabChanged. Items that are not tabs can carry an integer Tag, which is read as a
 * BtnType so that they act as next or previous tab buttons.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace ElnoRa.Data
{
    [Designer("Jalvavel.Base.Designer.SpTabStripDesigner, Jalvavel.Base.Designer,Version=1.0.0.0, Culture=neutral, PublicKeyToken=3311ff313a8af4b7 ")]
	public class SpTabStrip : Bar
    {
        /// <summary>
        /// Holds the current tab and is changed only inside OnItemClick. It is null until the first
        /// tab is selected.
        /// </summary>
        private ButtonLevel m_SelectedTab = null;

        #region Events
        /// <summary>
        /// Occurs after tab selection has changed.
        /// </summary>
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        /// <summary>
        /// Occurs when tab selection is about to change.
        /// </summary>
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        #endregion

        #region Public Properties

        #region Padding
        /// <summary>
        /// Gets the bottom padding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PaddingBottom
        {
			// These getters return constants and hide the base padding for the designer. The
			// constants match the base values set in the constructor: 2, 2, 1 and 0.
			get
			{
				return 1;
			}
        }
        /// <summary>
        /// Gets the right padding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PaddingRight
        {
	        get
	        {
		        return 0;
	        }
        }
        /// <summary>
        /// Gets top padding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PaddingTop
        {
	        get
	        {
		        return 2;
	        }
        }
        /// <summary>
        /// Gets the left padding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PaddingLeft
        {
			get
			{
				return 2;
			}
        }
        #endregion

        #region Size
        /// <summary>
        /// Gets the minimum size.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Taille minimum du Contrôle.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size MinimumSize
        {
            // This property has only a getter, so the designer cannot change the fixed height of
            // 33 that the constructor sets on the base control.
            get
            {
                return base.MinimumSize;
            }
        }
        /// <summary>
        /// Gets the maximum size.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Taille maximum du Contrôle.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the selected tab.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Obtient ou définit l'onglet courant.")]
        public ButtonLevel SelectedTab
        {
            get { return m_SelectedTab; }
            // A non-null value is not stored here directly. It is sent through OnItemClick so that
            // the Changing and Changed events fire and a cancel is honoured. A null value leaves
            // the selection unchanged.
            set
            {
                if (value != null)
                    OnItemClick(value, new EventArgs());
            }
        }
        #endregion

        #region Public methodes
        #region Constructor
        public SpTabStrip()
        {
            // The base padding and size must be set through base here, because this class hides
            // those members with getter-only versions.
            this.AccessibleRole = AccessibleRole.ToolBar;

            this.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.RoundCorners = false;
            this.TabStop = false;
            this.Stretch = true;
            base.PaddingTop = 2;
            base.PaddingLeft = 2;
            base.PaddingBottom = 1;
            base.PaddingRight = 0;
            // The minimum and maximum sizes are equal, which fixes the height at 33. A width of 0
            // means the width is not limited, so docking to the top can stretch the strip across
            // its parent.
            base.MinimumSize = new Size(0, 33);
            base.MaximumSize = new Size(0, 33);
            this.Dock = DockStyle.Top;
            this.AutoHideAnimationTime = 800;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The base handler runs exactly once on every path, including the early returns, so
        /// subscribers to ordinary item clicks still see the click.
        /// </summary>
        protected override void OnItemClick(BaseItem item, EventArgs e)
        {
            if (item is ButtonLevel)
            {
                ButtonLevel oldTab = m_SelectedTab;
                ButtonLevel newTab = item as ButtonLevel;
                // Clicking the tab that is already selected raises no selection events.
                if (oldTab == newTab)
                {
                    base.OnItemClick(item, e);
                    return;
                }
                SelectedTabChangingEventArgs se = new SelectedTabChangingEventArgs(oldTab, newTab, false);
                OnSelectedTabChanging(se);
                if (se.Cancel)
                {
                    base.OnItemClick(item, e);
                    return;
                }

                // Layout is suspended on both attached controls and on the parent before any of
                // them changes. Showing, hiding and reordering then cause a single layout pass on
                // resume, not one for each step.
                if (oldTab != null)
                {
                    if (oldTab.AttachedControl != null)
                        oldTab.AttachedControl.SuspendLayout();
                }
                if (newTab != null)
                {
                    if (newTab.AttachedControl != null)
                        newTab.AttachedControl.SuspendLayout();
                }
                if (this.Parent != null)
                    this.Parent.SuspendLayout();

                if (newTab != null)
                {
                    // The new tab is checked and its control is shown before the old one is
                    // hidden, so some tab content is always visible during the swap. A control
                    // that has not been created yet is created first, so that Visible and
                    // BringToFront act on a real window handle.
                    newTab.Checked = true;

                    if (newTab.AttachedControl != null)
                    {
                        if (!newTab.AttachedControl.Created)
                            newTab.AttachedControl.CreateControl();

                        newTab.AttachedControl.Visible = true;
                        newTab.AttachedControl.BringToFront();
                    }
                }
                if (oldTab != null)
                {
                    oldTab.Checked = false;

                    if (oldTab.AttachedControl != null)
                        oldTab.AttachedControl.Visible = false;
                }
                // The field is updated only after the visuals have changed and before the Changed
                // event is raised, so handlers read the new tab through SelectedTab.
                m_SelectedTab = newTab;

                // Layout resumes in the same order in which it was suspended.
                if (oldTab != null)
                {
                    if (oldTab.AttachedControl != null)
                        oldTab.AttachedControl.ResumeLayout();
                }
                if (newTab != null)
                {
                    if (newTab.AttachedControl != null)
                        newTab.AttachedControl.ResumeLayout();
                }
                if (this.Parent != null)
                    this.Parent.ResumeLayout();

                if (newTab != null)
                {
                    if (newTab.AttachedControl != null)
                    {
                        // Focus is moved only at run time, so clicking tabs in the designer does
                        // not take focus away from the designer surface.
                        if (!DesignMode)
                            newTab.AttachedControl.Focus();
                    }
                }

                OnSelectedTabChanged(oldTab, newTab);
            }
            else if (item.Tag != null)
            {
                // The Tag's text must parse as an integer. That integer is cast to BtnType, and
                // values other than the next and previous tab values are ignored. For example, a
                // Tag of "abc" does nothing beyond the base click.
                int iTag = -1;

                if (int.TryParse(item.Tag.ToString(), out iTag))
                {
                    BtnType btnTag = (BtnType)Convert.ToInt32(iTag);
                    switch (btnTag)
                    {
                        case BtnType.ButtonNextTab:
                            {
                                ButtonNextTab_Click(this, new EventArgs());
                                break;
                            }
                        case BtnType.ButtonPreviousTab:
                            {
                                ButtonPreviousTab_Click(this, new EventArgs());
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            base.OnItemClick(item, e);
        }

        /// <summary>
        /// Raises the SelectedTabChanged event.
        /// </summary>
        /// <param name="oldTab">The old selected or null if none.</param>
        /// <param name="newTab">The new selected or null if none.</param>
        protected virtual void OnSelectedTabChanged(ButtonLevel oldTab, ButtonLevel newTab)
        {
            // The event args carry the old and new tabs, and either one may be null.
            if (SelectedTabChanged != null)
            {
                SelectedTabChanged(this, new SelectedTabChangedEventArgs(oldTab, newTab));
            }
        }
        /// <summary>
        /// Handlers receive the same args object, so any handler that sets Cancel stops the switch
        /// inside OnItemClick.
        /// </summary>
        protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
        {
            if (SelectedTabChanging != null)
            {
                SelectedTabChanging(this, e);
            }
        }

        /// <summary>
        /// Prepares a tab button: it starts a new group, stretches, shows both image and text, and
        /// uses Ctrl+F2 as a shortcut. The two selection strings are reset to empty.
        /// </summary>
        public void InitLevelButton(ButtonLevel btnLevel)
        {
            btnLevel.BeginGroup = true;
            btnLevel.Stretch = true;
            btnLevel.ButtonStyle = eButtonStyle.ImageAndText;
            btnLevel.Shortcuts.Add(eShortcut.CtrlF2);
            btnLevel.SelectedElementColor = Color.Blue;

            btnLevel.SelectedElement = "";
            btnLevel.SelectedGUID = "";
        }
        /// <summary>
        /// The shortcut is built by casting the Keys combination Control|Right to eShortcut. The
        /// text is cleared so that only the image shows.
        /// </summary>
        public void InitLevelUpButton(ButtonItem btnLevelUp)
        {
            btnLevelUp.Image = ElnoRa.Data.Properties.Resources.btnLevelUp;
            btnLevelUp.Name = "btnLevelUp";

            btnLevelUp.Shortcuts.Add((eShortcut)(Keys.Control | Keys.Right));
            btnLevelUp.Tooltip = "Passer au sous-menu suivant.";

            btnLevelUp.Text = "";
        }
        /// <summary>
        /// This mirrors InitLevelUpButton but uses Control|Left. BeginGroup also draws a separator
        /// before the button.
        /// </summary>
        public void InitLevelDownButton(ButtonItem btnLevelDown)
        {
            btnLevelDown.Image = global::ElnoRa.Data.Properties.Resources.btnLevelDown;
            btnLevelDown.Shortcuts.Add((eShortcut)(Keys.Control | Keys.Left));
            btnLevelDown.BeginGroup = true;
            btnLevelDown.Name = "btnLevelDown";
            btnLevelDown.Text = "";
            btnLevelDown.Tooltip = "Passer au Sous-menu précédent.";
        }
        protected override void Dispose(bool disposing)
        {
            // This goes through the SelectedTab setter, which ignores null, so it does not change
            // the selection.
            this.SelectedTab = null;
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Buttons Event
        /// <summary>
        /// The items are scanned from last to first. Passing the selected tab clears currentTab,
        /// and the next visible, enabled ButtonLevel found after that becomes the choice. With
        /// items A, B and C and C selected, the scan clears at C and picks B. With A selected, the
        /// scan clears at A and then runs out of items, so the selection does not wrap.
        /// </summary>
        private void ButtonPreviousTab_Click(object sender, EventArgs e)
        {
            // Get reference to currently selected tab and if none selected select the first one
            ButtonLevel currentTab = m_SelectedTab;

            // Search for previous available visible tab
            for (int i = this.Items.Count - 1; i >= 0; i--)
            {
                // While nothing is selected, the first eligible tab in scan order is taken, which
                // here is the last visible tab.
                if (currentTab == null)
                {
                    if (!(this.Items[i] is ButtonLevel) || !this.Items[i].Visible || !this.Items[i].Enabled)
                        continue;
                    currentTab = this.Items[i] as ButtonLevel;
                    break;
                }
                else
                {
                    if (this.Items[i] == currentTab)
                        currentTab = null;
                }
            }

            // Make previous tab visible
            if (currentTab != m_SelectedTab)
            {
                if (currentTab != null)
                    SelectedTab = currentTab;
            }
        }
        /// <summary>
        /// This is the forward version of ButtonPreviousTab_Click. With items A, B and C and B
        /// selected, index 1 clears currentTab and index 2 picks C. With no selection, the first
        /// eligible tab is picked. With the last tab selected, nothing changes.
        /// </summary>
        private void ButtonNextTab_Click(object sender, EventArgs e)
        {
            // Get reference to currently selected tab and if none selected select the first one
            ButtonLevel currentTab = m_SelectedTab;

            // Search for next available visible tab
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (currentTab == null)
                {
                    if (!(this.Items[i] is ButtonLevel) || !this.Items[i].Visible || !this.Items[i].Enabled)
                        continue;
                    currentTab = this.Items[i] as ButtonLevel;
                    break;
                }
                else
                {
                    if (this.Items[i] == currentTab)
                        currentTab = null;
                }
            }

            // Make next tab visible
            if (currentTab != m_SelectedTab)
            {
                // Assigning the tab through SelectedTab routes the change through OnItemClick, so
                // the events fire and a Changing handler can still cancel it.
                if (currentTab != null)
                    SelectedTab = currentTab;
            }
        }
        #endregion


    }
}
