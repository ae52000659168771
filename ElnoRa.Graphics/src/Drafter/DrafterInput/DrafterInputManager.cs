/*
 * A collapsible panel that shows one drafting input control at a time, chosen by draft mode. The
 * constructor styles the panel and fills a dictionary that maps 15 draft modes to input controls,
 * each given the same drafting-point list, selected-entity list and unite. LoadInput unloads and
 * removes the shown control, then shows the one for the requested mode and sizes the panel around
 * it, or hides the panel when the mode has no entry. The value properties read a number from the
 * shown control when it is of the matching type, and return 0 otherwise.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ElnoRa.Graphics.Drafter;
using devDept.Geometry;
using ElnoRa.Graphics.Tools;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using CommonResources = Jalvavel.Resources.CommonResources;
using ValvoNia.Base.Enums;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
#pragma warning disable CS1591

    public class DrafterInputManager : ExpandablePanel
    {
        /// <summary>
        /// Shared by reference with every input control built in UnloadInputs, so all inputs work
        /// on the same point list.
        /// </summary>
        protected BindingList<Point3D> draftingPoints;
        protected BindingEntityList selectedEntities;

        /// <summary>
        /// Keyed by draft mode; a mode missing here makes LoadInput hide the panel.
        /// </summary>
        Dictionary<DraftMode, DrafterInputBase> inputs;
        /// <summary>
        /// Set by LoadInput; null until a mode with an entry has been loaded.
        /// </summary>
        DrafterInputBase currentInput;
      

        public DrafterInputManager(BindingList<Point3D> draftingPoints, BindingEntityList selectedEntities, Unite unite)
            : base()
        {
            // Paired with ResumeLayout at the end, so the many style settings below are laid out
            // once.
            SuspendLayout();

            Location = new System.Drawing.Point(5, 5);
            BackColor = System.Drawing.Color.Transparent;
            CanvasColor = System.Drawing.SystemColors.Control;
            ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            DisabledBackColor = System.Drawing.Color.Empty;

            // Must exist before UnloadInputs runs, since that method iterates and then fills it.
            inputs = new Dictionary<DraftMode, DrafterInputBase>();

            AutoSize = true;
            HideControlsWhenCollapsed = true;
            TabIndex = 5;
            Style.Alignment = System.Drawing.StringAlignment.Center;
            Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            Style.GradientAngle = 90;
            Style.Border = eBorderType.SingleLine;
            Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;

            // The panel stays hidden until LoadInput finds an input for a mode.
            Visible = false;

            TitleText = CommonResources.Drafter;
            TitleStyle.Alignment = StringAlignment.Center;
            TitleStyle.Border = eBorderType.SingleLine;
            TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
            TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            TitleStyle.GradientAngle = 90; 
            

            // Assigned before UnloadInputs because every input control is constructed with these
            // two fields.
            this.draftingPoints = draftingPoints;
            this.selectedEntities = selectedEntities;

            // On this first call the dictionary is empty, so nothing is unloaded and the call only
            // builds the inputs.
            UnloadInputs(unite);

            // Both the expand button and the title panel reset the cursor when the pointer enters
            // them.
            this.ExpandButton.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
            this.TitlePanel.MouseEnter += new System.EventHandler(this.HandleMouseEnter);

            ResumeLayout();
        }

        /// <summary>
        /// Unloads every input already in the dictionary, clears it and builds a fresh set; the
        /// Clear is required because Add throws on a key that is already present.
        /// </summary>
        private void UnloadInputs(Unite unite)
        {
            foreach (var input in inputs.Values)
                input.UnloadInput();

            inputs.Clear();

            // Six point-driven modes share DrafterInputPoint and four corner modes share
            // DrafterInputCorner, with each instance given its own mode.
            inputs.Add(DraftMode.Origin, new DrafterInputPoint(DraftMode.Origin, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Line, new DrafterInputPoint(DraftMode.Line, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.ArcCenterStartEnd, new DrafterInputPoint(DraftMode.ArcCenterStartEnd, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Arc3Points, new DrafterInputPoint(DraftMode.Arc3Points, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Circle3Points, new DrafterInputPoint(DraftMode.Circle3Points, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Rectangle, new DrafterInputPoint(DraftMode.Rectangle, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Perpendicular, new DrafterInputPerpendicular(DraftMode.Perpendicular, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.CircleCenterRadius, new DrafterInputCircleCenterRadius(DraftMode.CircleCenterRadius, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.CornerRounded, new DrafterInputCorner(DraftMode.CornerRounded, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.CornerIndent, new DrafterInputCorner(DraftMode.CornerIndent, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.CornerAngle, new DrafterInputCorner(DraftMode.CornerAngle, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.CornerTangent, new DrafterInputCorner(DraftMode.CornerTangent, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Offset, new DrafterInputOffset(DraftMode.Offset, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Copy, new DrafterInputCopy(DraftMode.Copy, this.draftingPoints, this.selectedEntities, unite));
            inputs.Add(DraftMode.Rotate, new DrafterInputRotate(DraftMode.Rotate, this.draftingPoints, this.selectedEntities, unite));
        }

        #region HandleMouseEnter


        private void HandleMouseEnter(object sender, EventArgs e)
        {
            // Gives the arrow cursor over the title area, whatever cursor was in use before.
            Cursor = Cursors.Arrow;
        }

        #endregion

        /// <summary>
        /// Swaps the shown input control for the one registered under mode, or hides the panel if
        /// there is none.
        /// </summary>
        public void LoadInput(DraftMode mode)
        {
            SuspendLayout();

            // The previous control is unloaded and removed first, so the panel holds at most one
            // input control.
            if (currentInput != null)
            {
                currentInput.UnloadInput();
                Controls.Remove(currentInput);
            }

            if (inputs.ContainsKey(mode))
            {
                Visible = true;
                // The control added to the panel is the one returned by LoadInput on the
                // dictionary entry.
                currentInput = inputs[mode].LoadInput();

                // Fits the panel to the input plus its title bar; an input of 200 by 120 with a
                // TitleHeight of 26 gives a panel of 200 by 146.
                Size = new Size(currentInput.Width, currentInput.Height + TitleHeight);

                Controls.Add(currentInput);

                TitleText = currentInput.Title;
                Expanded = true;
            }
            else
            {
                TitleText = "";
                Visible = false;
            }

            ResumeLayout();
            Refresh();
        }

        #region Property

        /// <summary>
        /// Yields the offset only while an offset input is shown; with any other input, or none, it
        /// yields 0.
        /// </summary>
        public double OffsetValue
        {
            get
            {
                if (currentInput is DrafterInputOffset)
                    return ((DrafterInputOffset)currentInput).OffsetValue;

                return 0;
            }
        }

        public double CircleRadiusValue
        {
            get
            {
                if (currentInput is DrafterInputCircleCenterRadius)
                    return ((DrafterInputCircleCenterRadius)currentInput).Radius;

                return 0;
            }
        }

        /// <summary>
        /// Serves all four corner modes, since each is a DrafterInputCorner; with a rotate input
        /// shown it yields 0.
        /// </summary>
        public double CornerValue
        {
            get
            {
                if (currentInput is DrafterInputCorner)
                    return ((DrafterInputCorner)currentInput).Value;

                return 0;
            }
        }

        public double AngleValue
        {
            get
            {
                if (currentInput is DrafterInputRotate)
                    return ((DrafterInputRotate)currentInput).AngleValue;

                return 0;
            }
        }

        #endregion

        #region Overrides

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            // Hands focus on to the parent control, so the panel itself does not keep it.
            Parent.Focus();
        }

        public override void Refresh()
        {
            base.Refresh();

            // Refreshes the shown input as well as the panel, then the parent, so all three
            // repaint together.
            if (currentInput != null)
                currentInput.Refresh();

            Parent.Refresh();
        }

        #endregion


    }

}
