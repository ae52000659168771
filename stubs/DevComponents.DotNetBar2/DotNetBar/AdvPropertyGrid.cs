// Stand-in for DevComponents.DotNetBar.AdvPropertyGrid of the DevComponents DotNetBar control library (not
// served by any registry): the property grid, shown through the Windows Forms PropertyGrid. A changed value
// is offered to ValidatePropertyValue first; when a handler cancels it, the old value is put back and the
// handler's message is shown.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class AdvPropertyGrid : UserControl, ISupportInitialize
    {
        private readonly PropertyGrid _grid = new PropertyGrid();

        public AdvPropertyGrid()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ToolbarVisible = false;
            _grid.PropertyValueChanged += GridPropertyValueChanged;
            Controls.Add(_grid);
        }

        public void BeginInit() { }

        public void EndInit() { }

        public event ValidatePropertyValueEventHandler ValidatePropertyValue;

        /// <summary>Raised for each property name and category the grid shows, so that it can be translated.</summary>
        public event AdvPropertyGridLocalizeEventHandler Localize;

        /// <summary>The search box over the grid (the stand-in shows none).</summary>
        public TextBoxItem SearchTextBoxItem { get; } = new TextBoxItem();

        public bool SearchBoxVisible { get; set; } = true;

        public bool ToolbarVisible
        {
            get { return _grid.ToolbarVisible; }
            set { _grid.ToolbarVisible = value; }
        }

        public Color GridLinesColor
        {
            get { return _grid.LineColor; }
            set { _grid.LineColor = value; }
        }

        public ePropertySort SubPropertiesDefaultSort { get; set; }

        /// <summary>The rows of the grid; the stand-in keeps the row of the selected property here.</summary>
        public AdvTree.AdvTree PropertyTree { get; } = new AdvTree.AdvTree();

        public object SelectedObject
        {
            get { return _grid.SelectedObject; }
            set { _grid.SelectedObject = value; }
        }

        public object[] SelectedObjects
        {
            get { return _grid.SelectedObjects ?? new object[0]; }
            set { _grid.SelectedObjects = value; }
        }

        protected virtual void OnValidatePropertyValue(ValidatePropertyValueEventArgs e)
        {
            ValidatePropertyValue?.Invoke(this, e);
        }

        protected virtual void OnLocalize(AdvPropertyGridLocalizeEventArgs e)
        {
            Localize?.Invoke(this, e);
        }

        /// <summary>Prepares the tooltip that tells why a value was refused.</summary>
        protected virtual void OnPrepareErrorSuperTooltip(PropertyErrorTooltipEventArgs e)
        {
        }

        private void GridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor descriptor = e.ChangedItem?.PropertyDescriptor;
            if (descriptor == null)
                return;
            foreach (object target in SelectedObjects)
            {
                var args = new ValidatePropertyValueEventArgs(descriptor.Name, e.ChangedItem.Value, target);
                OnValidatePropertyValue(args);
                if (args.Cancel)
                {
                    descriptor.SetValue(target, e.OldValue);
                    var tooltip = new PropertyErrorTooltipEventArgs(descriptor.Name, e.ChangedItem.Value,
                        new SuperTooltipInfo("", "", args.Message ?? "", null, null, eTooltipColor.Default), new InvalidOperationException(args.Message));
                    OnPrepareErrorSuperTooltip(tooltip);
                    if (!string.IsNullOrEmpty(tooltip.TooltipInfo.BodyText))
                        System.Windows.Forms.MessageBox.Show(this, tooltip.TooltipInfo.BodyText);
                    _grid.Refresh();
                    return;
                }
            }
        }
    }
}
