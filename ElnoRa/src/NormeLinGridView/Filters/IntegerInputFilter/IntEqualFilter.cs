/*
 * Filters a column to rows equal to an integer chosen in a spinner shown inside the filter menu.
 * BuildEditors creates the spinner and hooks its ValueChanged to TextBoxTextChanged, which copies
 * the value into stringValue and raises OnFilterChanged. StringFilter then joins the column's
 * DataPropertyName, " = " and that text. SerializedFilterValue reads and writes the spinner
 * directly, so it only works after BuildEditors has run.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.IntegerInputFilter {
  public class IntEqualFilter : BaseFilter {
    private SpIntegerInput _intInput;

    public override string Name => "IntegerInputEqual";

    /// <summary>
    /// For a column "Count" at value 7 this gives "Count = 7".
    /// </summary>
    public override string StringFilter => DataPropertyName + " = " + stringValue;

    /// <summary>
    /// Serializes/Deserializes the filter's value into a string.
    /// </summary>
    public override string SerializedFilterValue {
      get {
        // Returns null while the editor has not been built yet.
        return _intInput?.Value.ToString();
      }

      set {
        // A value assigned before BuildEditors is dropped, not stored for later.
        if (_intInput != null) {
          int i = 0;
          if (int.TryParse(value, out i)) {
            _intInput.Value = i;
          } else {
            // Text that is not an integer, such as "abc", resets the spinner to 0.
            _intInput.Value = 0;
          }
        }
      }
    }

    public IntEqualFilter(DataGridViewColumn column)
      : base(column) {
    }

    /// <summary>
    /// Initializes the editor.
    /// </summary>
    protected override void BuildEditors() {
      // The spinner accepts only 0 to 100.
      _intInput = new SpIntegerInput {
        Name = "InputNumber",
        Size = new System.Drawing.Size(180, 20),
        MaxValue = 100,
        Width = 180,
        MinValue = 0
      };
      _intInput.Value = 0;
      _intInput.BackgroundStyle.CornerType = eCornerType.Square;
      _intInput.BackgroundStyle.Class = "DataGridViewFilterTextBox";
      _intInput.ButtonFreeText.Shortcut = eShortcut.F2;
      _intInput.ShowUpDown = true;
      // This handler is what keeps stringValue, and so StringFilter, in step with the spinner.
      _intInput.ValueChanged += new EventHandler(TextBoxTextChanged);
      _intInput.Click += new EventHandler(TextBoxClick);

      ControlContainerItem containerItem = new ControlContainerItem {
        Control = _intInput,
        Name = "IntEqualContainer",
        Size = new System.Drawing.Size(180, 20),
        MenuVisibility = eMenuVisibility.VisibleAlways,
        AllowItemResize = false,
      };

      Editor = containerItem;
      ControlEditor = _intInput;
    }

    private void TextBoxTextChanged(object sender, EventArgs e) {
      SpIntegerInput txt = sender as SpIntegerInput;
      // txt is null only if this handler is attached to a control of another type.
      if (txt != null) stringValue = txt.Value.ToString();
      else stringValue = null;
      OnFilterChanged();
    }

    private void TextBoxClick(object sender, EventArgs e) {
      Control txt = sender as Control;
      if (txt != null) txt.Focus();
    }
  }
}
