using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace ElnoRa.NormeLinGridView.Filters.ProgressBarFilter {
  /// <summary>
  /// Filters a column to rows whose value is greater than or equal to an integer picked in an
  /// IntegerInput spinner inside the filter menu. BuildEditors creates the spinner and hooks
  /// ValueChanged to TextBoxTextChanged, which writes the value as text to stringValue and raises
  /// OnFilterChanged. StringFilter then builds the "&gt;=" comparison. SerializedFilterValue reads
  /// and writes the spinner, so it needs BuildEditors to have run.
  /// </summary>
  public class ProgressSupOrEqualFilter : BaseFilter {
    private IntegerInput _inputSup;

    public override string Name => "IntegerInputSupOrEqual";

    /// <summary>
    /// For a column "Progress" at value 50 this gives "Progress &gt;= 50", so 50 itself is kept,
    /// unlike the strict "&gt;" filter.
    /// </summary>
    public override string StringFilter => DataPropertyName + " >= " + stringValue;

    /// <summary>
    /// Serializes/Deserializes the filter's value into a string.
    /// </summary>
    public override string SerializedFilterValue {
      get {
        // Returns null before the editor exists.
        return _inputSup?.Value.ToString();
      }

      set {
        if (_inputSup != null) {
          int i = 0;
          if (int.TryParse(value, out i)) {
            _inputSup.Value = i;
          } else {
            // Text that does not parse as an int puts the spinner back at 0.
            _inputSup.Value = 0;
          }
        }
      }
    }

    public ProgressSupOrEqualFilter(DataGridViewColumn column)
      : base(column) {
    }

    protected override void BuildEditors() {
      // The range is 0 to 100. At 0, any row whose value is 0 or more passes.
      _inputSup = new IntegerInput {
        Name = "InputInf",
        Size = new System.Drawing.Size(180, 20),
        MaxValue = 100,
        Width = 180,
        MinValue = 0
      };

      _inputSup.BackgroundStyle.CornerType = eCornerType.Square;
      _inputSup.BackgroundStyle.Class = "DataGridViewFilterTextBox";
      _inputSup.ButtonFreeText.Shortcut = eShortcut.F2;
      _inputSup.ShowUpDown = true;
      _inputSup.ValueChanged += new EventHandler(TextBoxTextChanged);
      _inputSup.Click += new EventHandler(TextBoxClick);

      ControlContainerItem containerItem = new ControlContainerItem {
        Control = _inputSup,
        Name = "TxtContainer",
        Size = new System.Drawing.Size(180, 20),
        MenuVisibility = eMenuVisibility.VisibleAlways,
        AllowItemResize = false,
      };

      Editor = containerItem;
      ControlEditor = _inputSup;
    }

    private void TextBoxTextChanged(object sender, EventArgs e) {
      IntegerInput txt = sender as IntegerInput;
      if (txt != null) stringValue = txt.Value.ToString();
      else stringValue = null;
      // Signals the grid that the filter text has changed.
      OnFilterChanged();
    }

    private void TextBoxClick(object sender, EventArgs e) {
      Control txt = sender as Control;
      if (txt != null) txt.Focus();
    }
  }
}
