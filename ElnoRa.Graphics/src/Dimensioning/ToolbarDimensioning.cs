/*
 * Acts as a horizontal toolbar of five vertical button groups (dimensioning tools, snapping,
 * clearing, display and options) that drives the dimensioning state of the current viewport of a
 * linked GraphicControl. Assigning GraphicControl subscribes to viewport visibility and focus
 * events. OnViewportChanged takes over a visible IGraphicDimensioning viewport, enables the
 * toolbar only when that viewport reports DimensioningActivated, and copies the viewport's snap
 * flags into the toggle buttons. Button clicks pass through small Set methods that write the new
 * checked state into the tracked dimensioning object; those methods do nothing while no object is
 * tracked. The object's DimensioningActionChanged event comes back through
 * OnDimensioningActionChanged, which keeps the linear, angular, radial and delete-by-click buttons
 * mutually exclusive, while the options button only raises a public event for the host.
 */
namespace ElnoRa.Graphics.Dimensioning
{
    using DevComponents.DotNetBar;
    using ElnoRa.Graphics.Supervisor;
    using System;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// The toolbar starts disabled and stays so until a focused viewport reports
    /// DimensioningActivated. Its five sub-containers are created once in the constructor and kept
    /// for the toolbar's lifetime.
    /// </summary>
    public class ToolbarDimensioning : ItemContainer, System.Windows.Forms.IContainerControl
    {
        /// <summary>
        /// Backs OptionButtonVisible, which controls the visibility of the options group. This
        /// class reads the field nowhere else.
        /// </summary>
        private bool buttonAutoDimensioningVisible = true;
        /// <summary>
        /// Backs DeleteButtonVisible, which shows or hides the whole clear group, covering both the
        /// clear-all and the delete-by-click buttons.
        /// </summary>
        private bool buttonDeleteVisible = true;
        private ItemContainerTopDimensioning controlDimensioning;
        /// <summary>
        /// The linked GraphicControl whose viewport events feed OnViewportChanged. Change it only
        /// through the GraphicControl property so that the handlers move with it.
        /// </summary>
        private GraphicControl controlGraphicParent;
        private ItemContainerTopSnap controlSnap;
        private ItemContainerTopClear controlToClear;
        private ItemContainerTopDisplay controlToDisplay;
        private ItemContainerTopOptions controlToOptions;
        /// <summary>
        /// Dimensioning object of the last visible viewport taken over by OnViewportChanged. It is
        /// assigned even when that viewport has dimensioning switched off; the toolbar is then
        /// disabled, but the object stays the target of the Set methods.
        /// </summary>
        private IGraphicDimensioning m_ActiveDimensioning;
        /// <summary>
        /// Assigned only when a viewport with dimensioning activated is taken over, so it can lag
        /// behind m_ActiveDimensioning. It is used for redraws after display toggles and for the
        /// hidden-viewport check.
        /// </summary>
        private IGraphicViewport m_ActiveViewport;
        /// <summary>
        /// Backing delegate for the options event, invoked directly by
        /// OnToolbarDimensioninOptionsButtonClicked.
        /// </summary>
        private System.EventHandler ToolbarDimensioninOptionsButtonClickedEvent;

        /// <summary>
        /// Raised when the options button is clicked. The toolbar does nothing else with that
        /// click.
        /// </summary>
        public event System.EventHandler ToolbarDimensioninOptionsButtonClicked
        {
            add
            {
                // Adds the handler without a lock. The code combines the handler into a new
                // delegate and publishes it only if the field still holds the snapshot it took. If
                // another thread changed the field in between, CompareExchange returns the newer
                // value, and the loop retries with that value as its snapshot.
                System.EventHandler toolbarDimensioninOptionsButtonClickedEvent = this.ToolbarDimensioninOptionsButtonClickedEvent;
                while (true)
                {
                    System.EventHandler location = toolbarDimensioninOptionsButtonClickedEvent;
                    System.EventHandler combined = (System.EventHandler) Delegate.Combine(location, value);
                    toolbarDimensioninOptionsButtonClickedEvent = Interlocked.CompareExchange<System.EventHandler>(ref this.ToolbarDimensioninOptionsButtonClickedEvent, combined, location);
                    // Reference equality means the swap succeeded: if the snapshot was A and the
                    // field still held A, the combined delegate is now stored and the loop ends.
                    if (ReferenceEquals(toolbarDimensioninOptionsButtonClickedEvent, location))
                    {
                        return;
                    }
                }
            }
            remove
            {
                // Uses the same retry loop as add, but with Delegate.Remove. Removing a handler
                // that was never added returns the same delegate, so the swap succeeds on the
                // first pass and nothing changes.
                System.EventHandler toolbarDimensioninOptionsButtonClickedEvent = this.ToolbarDimensioninOptionsButtonClickedEvent;
                while (true)
                {
                    System.EventHandler location = toolbarDimensioninOptionsButtonClickedEvent;
                    System.EventHandler remaining = (System.EventHandler) Delegate.Remove(location, value);
                    toolbarDimensioninOptionsButtonClickedEvent = Interlocked.CompareExchange<System.EventHandler>(ref this.ToolbarDimensioninOptionsButtonClickedEvent, remaining, location);
                    if (ReferenceEquals(toolbarDimensioninOptionsButtonClickedEvent, location))
                    {
                        return;
                    }
                }
            }
        }

        public ToolbarDimensioning()
        {
            // No viewport or graphic control is tracked at first. The GraphicControl setter and
            // OnViewportChanged fill these in later.
            this.m_ActiveDimensioning = null;
            this.m_ActiveViewport = null;
            this.controlGraphicParent = null;
            this.buttonAutoDimensioningVisible = true;
            this.buttonDeleteVisible = true;
            this.controlDimensioning = new ItemContainerTopDimensioning();
            this.controlSnap = new ItemContainerTopSnap();
            this.controlToClear = new ItemContainerTopClear();
            this.controlToOptions = new ItemContainerTopOptions();
            this.controlToDisplay = new ItemContainerTopDisplay();
            // Each group gets square corners, an item spacing of 2 and a vertical layout so that
            // its buttons stack in a column. The horizontal layout set below then places the five
            // groups side by side.
            this.controlSnap.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlSnap.ItemSpacing = 2;
            this.controlSnap.LayoutOrientation = eOrientation.Vertical;
            this.controlSnap.Name = "Accrochages";
            this.controlSnap.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.controlSnap.TitleStyle.CornerType = eCornerType.Square;
            this.controlDimensioning.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlDimensioning.ItemSpacing = 2;
            this.controlDimensioning.LayoutOrientation = eOrientation.Vertical;
            this.controlDimensioning.Name = "Cotations";
            this.controlDimensioning.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.controlDimensioning.TitleStyle.CornerType = eCornerType.Square;
            this.controlToClear.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlToClear.ItemSpacing = 2;
            this.controlToClear.LayoutOrientation = eOrientation.Vertical;
            this.controlToClear.Name = "Vider";
            this.controlToClear.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.controlToClear.TitleStyle.CornerType = eCornerType.Square;
            this.controlToOptions.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlToOptions.ItemSpacing = 2;
            this.controlToOptions.LayoutOrientation = eOrientation.Vertical;
            this.controlToOptions.Name = "OptionsDimensioning";
            this.controlToOptions.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.controlToOptions.TitleStyle.CornerType = eCornerType.Square;
            this.controlToDisplay.BackgroundStyle.CornerType = eCornerType.Square;
            this.controlToDisplay.ItemSpacing = 2;
            this.controlToDisplay.LayoutOrientation = eOrientation.Vertical;
            this.controlToDisplay.Name = "Affichage";
            this.controlToDisplay.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.controlToDisplay.TitleStyle.CornerType = eCornerType.Square;
            this.LayoutOrientation = eOrientation.Horizontal;
            // m_AutoExpand is inherited from the base container and is set directly rather than
            // through a property.
            this.m_AutoExpand = true;
            // Stays disabled until OnViewportChanged finds a visible viewport with dimensioning
            // activated.
            this.Enabled = false;
            // The order of this array is the left-to-right order of the groups: dimensioning,
            // snap, clear, display, options.
            this.SubItems.AddRange(new BaseItem[] { this.controlDimensioning, this.controlSnap, this.controlToClear, this.controlToDisplay, this.controlToOptions });
            // Button handlers are wired once here and unwired in Dispose. The sub-containers must
            // already exist, which the lines above ensure.
            this.SubscribeButtonEvents();
        }

        /// <summary>
        /// Wires each button's Click to a handler that reads that button's Checked value and
        /// forwards it. The snap, display, tool, clear and options buttons are all wired here, so a
        /// new button needs a matching line in UnsubscribeButtonEvents.
        /// </summary>
        private void SubscribeButtonEvents()
        {
            this.controlSnap.BtnSnapEnd.Click += new System.EventHandler(this.BtnSnapEnd_Click);
            this.controlSnap.BtnSnapMid.Click += new System.EventHandler(this.BtnSnapMid_Click);
            this.controlSnap.BtnSnapCircle.Click += new System.EventHandler(this.BtnSnapCircle_Click);
            this.controlSnap.BtnSnapPerpendicular.Click += new System.EventHandler(this.BtnSnapPerpendicular_Click);
            this.controlToDisplay.BtnViewEnd.Click += new System.EventHandler(this.BtnViewEnd_Click);
            this.controlToDisplay.BtnViewMid.Click += new System.EventHandler(this.BtnViewMid_Click);
            this.controlToDisplay.BtnViewCircle.Click += new System.EventHandler(this.BtnViewCircle_Click);
            this.controlToDisplay.BtnViewPerpendicular.Click += new System.EventHandler(this.BtnViewPerpendicular_Click);
            this.controlDimensioning.BtnLinearParallelDimensioning.Click += new System.EventHandler(this.BtnLinearParallelDimensioning_Click);
            this.controlDimensioning.BtnAngularDimensioning.Click += new System.EventHandler(this.BtnAngularDimensioning_Click);
            this.controlDimensioning.BtnRadialDimensioning.Click += new System.EventHandler(this.BtnRadialDimensioning_Click);
            this.controlDimensioning.BtnAutoDimensioning.Click += new System.EventHandler(this.BtnAutoDimensioning_Click);
            this.controlToClear.BtnClearAll.Click += new System.EventHandler(this.BtnClearAll_Click);
            this.controlToClear.BtnDeleteByClick.Click += new System.EventHandler(this.BtnDeleteByClick_Click);
            this.controlToOptions.BtnOptionsDimensioning.Click += new System.EventHandler(this.BtnOptionsDimensioning_Click);
        }

        /// <summary>
        /// Mirrors SubscribeButtonEvents. Removing with a fresh delegate works because delegates to
        /// the same method on the same instance compare equal.
        /// </summary>
        private void UnsubscribeButtonEvents()
        {
            this.controlSnap.BtnSnapEnd.Click -= new System.EventHandler(this.BtnSnapEnd_Click);
            this.controlSnap.BtnSnapMid.Click -= new System.EventHandler(this.BtnSnapMid_Click);
            this.controlSnap.BtnSnapCircle.Click -= new System.EventHandler(this.BtnSnapCircle_Click);
            this.controlSnap.BtnSnapPerpendicular.Click -= new System.EventHandler(this.BtnSnapPerpendicular_Click);
            this.controlToDisplay.BtnViewEnd.Click -= new System.EventHandler(this.BtnViewEnd_Click);
            this.controlToDisplay.BtnViewMid.Click -= new System.EventHandler(this.BtnViewMid_Click);
            this.controlToDisplay.BtnViewCircle.Click -= new System.EventHandler(this.BtnViewCircle_Click);
            this.controlToDisplay.BtnViewPerpendicular.Click -= new System.EventHandler(this.BtnViewPerpendicular_Click);
            this.controlDimensioning.BtnLinearParallelDimensioning.Click -= new System.EventHandler(this.BtnLinearParallelDimensioning_Click);
            this.controlDimensioning.BtnAngularDimensioning.Click -= new System.EventHandler(this.BtnAngularDimensioning_Click);
            this.controlDimensioning.BtnRadialDimensioning.Click -= new System.EventHandler(this.BtnRadialDimensioning_Click);
            this.controlDimensioning.BtnAutoDimensioning.Click -= new System.EventHandler(this.BtnAutoDimensioning_Click);
            this.controlToClear.BtnClearAll.Click -= new System.EventHandler(this.BtnClearAll_Click);
            this.controlToClear.BtnDeleteByClick.Click -= new System.EventHandler(this.BtnDeleteByClick_Click);
            this.controlToOptions.BtnOptionsDimensioning.Click -= new System.EventHandler(this.BtnOptionsDimensioning_Click);
        }

        /// <summary>
        /// The four snap setters change only whether snapping to that kind of point is active.
        /// Unlike the display setters below, they do not redraw the viewport. With no dimensioning
        /// object tracked they do nothing.
        /// </summary>
        private void SetActivateSnapPointsEnd(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ActivateSnapPointsEnd = b;
            }
        }

        private void SetActivateSnapPointsMid(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ActivateSnapPointsMid = b;
            }
        }

        private void SetActivateSnapPointsCenter(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ActivateSnapPointsCenter = b;
            }
        }

        private void SetActivateSnapPointsPerpendicular(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ActivateSnapPointsPerpendicular = b;
            }
        }

        /// <summary>
        /// The display setters change whether the points are drawn, so they redraw with
        /// RefreshViewport(false) when a viewport is tracked. The flag is still stored when
        /// m_ActiveViewport is null, for example after a viewport with dimensioning off was taken
        /// over first.
        /// </summary>
        private void SetShowSnapPointsEnd(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ShowSnapPointsEnd = b;
                if (this.m_ActiveViewport != null)
                {
                    this.m_ActiveViewport.RefreshViewport(false);
                }
            }
        }

        private void SetShowSnapPointsMid(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ShowSnapPointsMid = b;
                if (this.m_ActiveViewport != null)
                {
                    this.m_ActiveViewport.RefreshViewport(false);
                }
            }
        }

        private void SetShowSnapPointsCenter(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ShowSnapPointsCenter = b;
                if (this.m_ActiveViewport != null)
                {
                    this.m_ActiveViewport.RefreshViewport(false);
                }
            }
        }

        private void SetShowSnapPointsPerpendicular(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.ShowSnapPointsPerpendicular = b;
                if (this.m_ActiveViewport != null)
                {
                    this.m_ActiveViewport.RefreshViewport(false);
                }
            }
        }

        /// <summary>
        /// Checked selects the linear action and unchecked returns to None. Any other checked tool
        /// button is cleared by OnDimensioningActionChanged when the object raises
        /// DimensioningActionChanged.
        /// </summary>
        private void SetLinearDimensioning(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                if (b)
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Linear;
                }
                else
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                }
            }
        }

        /// <summary>
        /// Same pattern as the linear setter with the angular action. Unchecking any tool button
        /// sets None, even if that button's action was not the current one.
        /// </summary>
        private void SetAngularDimensioning(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                if (b)
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Angular;
                }
                else
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                }
            }
        }

        /// <summary>
        /// Same pattern with the radial action.
        /// </summary>
        private void SetRadialDimensioning(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                if (b)
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Radial;
                }
                else
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                }
            }
        }

        /// <summary>
        /// Unlike the other tools, the auto button does not stay pressed. After Auto is requested,
        /// the button is unchecked again, so each checked click sends one new Auto request.
        /// </summary>
        private void SetAutoDimensioning(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                if (b)
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Auto;
                    this.controlDimensioning.BtnAutoDimensioning.Checked = false;
                }
                else
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                }
            }
        }

        /// <summary>
        /// Clear is requested as an action rather than through a toggle.
        /// OnDimensioningActionChanged has no case for Clear, so no button state changes because of
        /// it.
        /// </summary>
        private void ClearDimensions()
        {
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Clear;
            }
        }

        /// <summary>
        /// Delete-by-click is another exclusive action. Switching it on clears the drawing tool
        /// buttons through the action-change handler.
        /// </summary>
        private void SetDeleteByClick(bool b)
        {
            if (this.m_ActiveDimensioning != null)
            {
                if (b)
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.Delete;
                }
                else
                {
                    this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                }
            }
        }

        /// <summary>
        /// Raises the options event with this toolbar as the sender and empty EventArgs. Nothing
        /// happens when no handler is attached.
        /// </summary>
        private void OnToolbarDimensioninOptionsButtonClicked()
        {
            if (this.ToolbarDimensioninOptionsButtonClickedEvent != null)
            {
                this.ToolbarDimensioninOptionsButtonClickedEvent((object) this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Handles both visibility changes and focus changes from the GraphicControl. Events with a
        /// null sender or a null viewport are ignored.
        /// </summary>
        private void OnViewportChanged(object b, ViewportEventArgs c)
        {
            if ((b != null) && (c.ActiveViewport != null))
            {
                // A hidden viewport disables the toolbar only when no viewport is tracked or the
                // tracked one is also hidden. Hiding a background viewport therefore leaves the
                // toolbar working for the viewport still shown.
                if (!c.ActiveViewport.IsVisible)
                {
                    if ((this.m_ActiveViewport == null) || !this.m_ActiveViewport.IsVisible)
                    {
                        this.Enabled = false;
                    }
                }
                else
                {
                    // Visible viewports that do not implement IGraphicDimensioning leave the
                    // toolbar and the tracked state untouched.
                    if (c.ActiveViewport is IGraphicDimensioning)
                    {
                        // When focus moves to another viewport, any pending action on the old
                        // viewport is reset to None and its action handler is detached, so the old
                        // viewport is left idle. The reset happens while the handler is still
                        // attached, so the tool buttons can be cleared through it.
                        if ((this.m_ActiveDimensioning != null) && (this.m_ActiveDimensioning != c.ActiveViewport))
                        {
                            if (this.m_ActiveDimensioning.DimensioningAction != DimensioningAction.None)
                            {
                                this.m_ActiveDimensioning.DimensioningAction = DimensioningAction.None;
                            }
                            this.m_ActiveDimensioning.DimensioningActionChanged -= new System.EventHandler(this.OnDimensioningActionChanged);
                        }
                        // The viewport is taken over even when its dimensioning is off. In that
                        // case only Enabled changes below, and m_ActiveViewport keeps its previous
                        // value.
                        this.m_ActiveDimensioning = (IGraphicDimensioning) c.ActiveViewport;
                        if (this.m_ActiveDimensioning.DimensioningActivated)
                        {
                            this.Enabled = true;
                            this.Refresh();
                            this.m_ActiveViewport = c.ActiveViewport;
                            // Removing before adding keeps exactly one subscription. If viewport A
                            // gets focus twice, the switch branch above is skipped, and without
                            // this removal every action change would be handled twice.
                            this.m_ActiveDimensioning.DimensioningActionChanged -= new System.EventHandler(this.OnDimensioningActionChanged);
                            this.m_ActiveDimensioning.DimensioningActionChanged += new System.EventHandler(this.OnDimensioningActionChanged);
                            // The snap and display buttons mirror the viewport's stored flags, so
                            // each viewport keeps its own settings across focus changes.
                            this.controlSnap.BtnSnapEnd.Checked = this.m_ActiveDimensioning.ActivateSnapPointsEnd;
                            this.controlSnap.BtnSnapMid.Checked = this.m_ActiveDimensioning.ActivateSnapPointsMid;
                            this.controlSnap.BtnSnapCircle.Checked = this.m_ActiveDimensioning.ActivateSnapPointsCenter;
                            this.controlSnap.BtnSnapPerpendicular.Checked = this.m_ActiveDimensioning.ActivateSnapPointsPerpendicular;
                            this.controlToDisplay.BtnViewEnd.Checked = this.m_ActiveDimensioning.ShowSnapPointsEnd;
                            this.controlToDisplay.BtnViewMid.Checked = this.m_ActiveDimensioning.ShowSnapPointsMid;
                            this.controlToDisplay.BtnViewCircle.Checked = this.m_ActiveDimensioning.ShowSnapPointsCenter;
                            this.controlToDisplay.BtnViewPerpendicular.Checked = this.m_ActiveDimensioning.ShowSnapPointsPerpendicular;
                            // Tool buttons always start unchecked when a viewport is taken over.
                            // The auto button is not touched here.
                            this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
                            this.controlDimensioning.BtnAngularDimensioning.Checked = false;
                            this.controlDimensioning.BtnRadialDimensioning.Checked = false;
                            this.controlToClear.BtnDeleteByClick.Checked = false;
                        }
                        else
                        {
                            this.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the exclusive buttons in line with the current action, whoever changed it. Each
        /// case unchecks every exclusive button except the one for that action, which keeps the
        /// state the user gave it. Auto, Clear and any other value fall to default and change
        /// nothing.
        /// </summary>
        private void OnDimensioningActionChanged(object b, System.EventArgs c)
        {
            if (this.m_ActiveDimensioning != null)
            {
                switch (this.m_ActiveDimensioning.DimensioningAction)
                {
                    // None unchecks all four buttons, for example after the reset that
                    // OnViewportChanged does on the previous viewport.
                    case DimensioningAction.None:
                        this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
                        this.controlDimensioning.BtnAngularDimensioning.Checked = false;
                        this.controlDimensioning.BtnRadialDimensioning.Checked = false;
                        this.controlToClear.BtnDeleteByClick.Checked = false;
                        break;

                    // Delete leaves the delete-by-click button as it is and clears the three
                    // drawing tools.
                    case DimensioningAction.Delete:
                        this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
                        this.controlDimensioning.BtnAngularDimensioning.Checked = false;
                        this.controlDimensioning.BtnRadialDimensioning.Checked = false;
                        break;

                    case DimensioningAction.Linear:
                        this.controlDimensioning.BtnAngularDimensioning.Checked = false;
                        this.controlDimensioning.BtnRadialDimensioning.Checked = false;
                        this.controlToClear.BtnDeleteByClick.Checked = false;
                        break;

                    case DimensioningAction.Angular:
                        this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
                        this.controlDimensioning.BtnRadialDimensioning.Checked = false;
                        this.controlToClear.BtnDeleteByClick.Checked = false;
                        break;

                    case DimensioningAction.Radial:
                        this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
                        this.controlDimensioning.BtnAngularDimensioning.Checked = false;
                        this.controlToClear.BtnDeleteByClick.Checked = false;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Releases links to other objects before the base dispose, whatever the disposing flag:
        /// the button handlers, the GraphicControl subscriptions, and the action-change handler on
        /// the tracked object. Setting GraphicControl to null goes through the property setter,
        /// which detaches the viewport events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.UnsubscribeButtonEvents();
            this.GraphicControl = null;
            if (this.m_ActiveDimensioning != null)
            {
                this.m_ActiveDimensioning.DimensioningActionChanged -= new System.EventHandler(this.OnDimensioningActionChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each click handler reads the Checked state the button has when Click is handled and
        /// passes it on. Snap handlers set activation flags, and view handlers set display flags.
        /// </summary>
        private void BtnSnapEnd_Click(object b, System.EventArgs c)
        {
            this.SetActivateSnapPointsEnd(this.controlSnap.BtnSnapEnd.Checked);
        }

        private void BtnSnapMid_Click(object b, System.EventArgs c)
        {
            this.SetActivateSnapPointsMid(this.controlSnap.BtnSnapMid.Checked);
        }

        /// <summary>
        /// The circle button maps to the center snap flag.
        /// </summary>
        private void BtnSnapCircle_Click(object b, System.EventArgs c)
        {
            this.SetActivateSnapPointsCenter(this.controlSnap.BtnSnapCircle.Checked);
        }

        private void BtnSnapPerpendicular_Click(object b, System.EventArgs c)
        {
            this.SetActivateSnapPointsPerpendicular(this.controlSnap.BtnSnapPerpendicular.Checked);
        }

        private void BtnViewEnd_Click(object b, System.EventArgs c)
        {
            this.SetShowSnapPointsEnd(this.controlToDisplay.BtnViewEnd.Checked);
        }

        private void BtnViewMid_Click(object b, System.EventArgs c)
        {
            this.SetShowSnapPointsMid(this.controlToDisplay.BtnViewMid.Checked);
        }

        /// <summary>
        /// The circle display button likewise maps to the center display flag.
        /// </summary>
        private void BtnViewCircle_Click(object b, System.EventArgs c)
        {
            this.SetShowSnapPointsCenter(this.controlToDisplay.BtnViewCircle.Checked);
        }

        private void BtnViewPerpendicular_Click(object b, System.EventArgs c)
        {
            this.SetShowSnapPointsPerpendicular(this.controlToDisplay.BtnViewPerpendicular.Checked);
        }

        private void BtnLinearParallelDimensioning_Click(object b, System.EventArgs c)
        {
            this.SetLinearDimensioning(this.controlDimensioning.BtnLinearParallelDimensioning.Checked);
        }

        private void BtnAngularDimensioning_Click(object b, System.EventArgs c)
        {
            this.SetAngularDimensioning(this.controlDimensioning.BtnAngularDimensioning.Checked);
        }

        private void BtnRadialDimensioning_Click(object b, System.EventArgs c)
        {
            this.SetRadialDimensioning(this.controlDimensioning.BtnRadialDimensioning.Checked);
        }

        /// <summary>
        /// Sends the auto request, or None when the button was unchecked. It then unchecks
        /// delete-by-click and the three drawing tools itself, because OnDimensioningActionChanged
        /// has no Auto case. These unchecks run even when no dimensioning object is tracked.
        /// </summary>
        private void BtnAutoDimensioning_Click(object b, System.EventArgs c)
        {
            this.SetAutoDimensioning(this.controlDimensioning.BtnAutoDimensioning.Checked);
            if (this.controlToClear.BtnDeleteByClick.Checked)
            {
                this.controlToClear.BtnDeleteByClick.Checked = false;
            }
            if (this.controlDimensioning.BtnLinearParallelDimensioning.Checked)
            {
                this.controlDimensioning.BtnLinearParallelDimensioning.Checked = false;
            }
            if (this.controlDimensioning.BtnAngularDimensioning.Checked)
            {
                this.controlDimensioning.BtnAngularDimensioning.Checked = false;
            }
            if (this.controlDimensioning.BtnRadialDimensioning.Checked)
            {
                this.controlDimensioning.BtnRadialDimensioning.Checked = false;
            }
        }

        /// <summary>
        /// Clear-all carries no toggle state, so it only sends the Clear action.
        /// </summary>
        private void BtnClearAll_Click(object b, System.EventArgs c)
        {
            this.ClearDimensions();
        }

        private void BtnDeleteByClick_Click(object b, System.EventArgs c)
        {
            this.SetDeleteByClick(this.controlToClear.BtnDeleteByClick.Checked);
        }

        /// <summary>
        /// Only forwards the click to the public event; what the options do is up to the host.
        /// </summary>
        private void BtnOptionsDimensioning_Click(object b, System.EventArgs c)
        {
            this.OnToolbarDimensioninOptionsButtonClicked();
        }

        /// <summary>
        /// Shows or hides the auto-dimensioning button and resizes the layout around it. Parent
        /// must not be null, and its ContainerControl must be a RibbonBar, or the cast throws
        /// InvalidCastException. The container is docked to Fill while sizes are recalculated and
        /// repainted, then set to DockStyle.None, so it ends with no docking whatever it had
        /// before.
        /// </summary>
        public void UpdateButtonAutoDimensioningVisibleProperty(bool visible)
        {
            ((System.Windows.Forms.Control) (RibbonBar) this.Parent.ContainerControl).Dock = System.Windows.Forms.DockStyle.Fill;
            // The visibility change itself is handed to the dimensioning group.
            this.controlDimensioning.UpdateAutoDimensioningButtonVisibleProperty(visible);
            // Sizes are recalculated from the inside out, this toolbar first and then its parent,
            // so the parent lays out with the toolbar's new size.
            this.RecalcSize();
            this.Refresh();
            this.Parent.RecalcSize();
            this.Parent.Refresh();
            ((System.Windows.Forms.Control) (RibbonBar) this.Parent.ContainerControl).Dock = System.Windows.Forms.DockStyle.None;
        }

        /// <summary>
        /// Source of the viewport events. Assigning the same instance does nothing, which avoids
        /// double subscription. Assigning another instance moves both handlers from the old control
        /// to the new one, and null only detaches them. The setter does not reset
        /// m_ActiveDimensioning or the enabled state.
        /// </summary>
        [Browsable(true), Category("Contoso"), Description("Viewport lié.")]
        public GraphicControl GraphicControl
        {
            get
            {
                return this.controlGraphicParent;
            }
            set
            {
                if (this.controlGraphicParent != value)
                {
                    if (this.controlGraphicParent != null)
                    {
                        this.controlGraphicParent.ViewportVisibleChanged -= new ViewportEventHandler(this.OnViewportChanged);
                        this.controlGraphicParent.ViewportGotFocus -= new ViewportEventHandler(this.OnViewportChanged);
                    }
                    this.controlGraphicParent = value;
                    if (this.controlGraphicParent != null)
                    {
                        // Visibility and focus changes share one handler, which separates the
                        // cases itself.
                        this.controlGraphicParent.ViewportVisibleChanged += new ViewportEventHandler(this.OnViewportChanged);
                        this.controlGraphicParent.ViewportGotFocus += new ViewportEventHandler(this.OnViewportChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the options group; the value is stored in buttonAutoDimensioningVisible.
        /// It has no effect on the auto-dimensioning button, which
        /// UpdateButtonAutoDimensioningVisibleProperty handles.
        /// </summary>
        [Browsable(true), Category("Contoso"), Description("Indique si le bouton Option est visible")]
        public bool OptionButtonVisible
        {
            get
            {
                return this.buttonAutoDimensioningVisible;
            }
            set
            {
                // Acts only on a real change, so setting the current value leaves the container's
                // visibility alone even if something else has changed it.
                if (this.buttonAutoDimensioningVisible != value)
                {
                    this.buttonAutoDimensioningVisible = value;
                    if (this.controlToOptions != null)
                    {
                        this.controlToOptions.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the whole clear group, so the clear-all and delete-by-click buttons
        /// always go together. An active Delete action is not cancelled when the group is hidden.
        /// </summary>
        [Browsable(true), Description("Indique si les boutons de suppression sont visibles"), Category("Contoso")]
        public bool DeleteButtonVisible
        {
            get
            {
                return this.buttonDeleteVisible;
            }
            set
            {
                // As with the options group, setting the stored value again does not touch the
                // container.
                if (this.buttonDeleteVisible != value)
                {
                    this.buttonDeleteVisible = value;
                    if (this.controlToClear != null)
                    {
                        this.controlToClear.Visible = value;
                    }
                }
            }
        }
    }
}
