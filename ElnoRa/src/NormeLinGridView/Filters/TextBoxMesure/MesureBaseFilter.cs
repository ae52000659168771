/*
 * Abstract base for numeric comparisons on an SPTextBoxMesureColumn. BuildEditors creates a single
 * TexteBoxMesure configured with the column's unit, type and decimal count. ManageValueChanged
 * copies the editor's value into stringValue as invariant text and raises OnFilterChanged only
 * when that text changes. Subclasses supply Name and a StringFilter that puts an operator between
 * DataPropertyName and stringValue.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Extensions;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public abstract class MesureBaseFilter : BaseFilter<SPTextBoxMesureColumn>
    {
        #region abstract members
        /// <summary>
        /// Re-declared abstract so that every concrete measure filter must provide its own label.
        /// </summary>
        public abstract override string Name { get; }
        #endregion

        #region private members
        private TexteBoxMesure mNumericEditor;
        #endregion

        #region public methods

        public override string StringFilter
        {
            // The base form has no operator, only a space; each shown subclass overrides it.
            get { return DataPropertyName + " " + stringValue; }
        }

        public override string SerializedFilterValue
        {
            get
            {
                return (mNumericEditor != null) ? (mNumericEditor.SP_Val.ToString()) : null;
            }
            set
            {
                if (mNumericEditor == null)
                    return;
                // A null value resets the editor to 0; with no editor built yet, the assignment is
                // dropped.
                if (value != null)
                    mNumericEditor.SP_Val = value.ToDouble(0);
                else
                    mNumericEditor.SP_Val = 0;
            }
        }
        #endregion

        #region constructor
        public MesureBaseFilter(SPTextBoxMesureColumn column) : base(column)
        {
        }
        #endregion

        #region protected methods
        protected override void BuildEditors() {
          DevComponents.DotNetBar.ControlContainerItem controlItem;
          // The editor is created only once, so later calls keep the same control and its value.
          if (mNumericEditor == null) {
            mNumericEditor = new TexteBoxMesure();
            mNumericEditor.ValueChanged += new System.EventHandler(ManageValueChanged);
            mNumericEditor.Width = 180;
            mNumericEditor.SP_Unite = Column.Unite;
            mNumericEditor.SP_Type = Column.Type;
            mNumericEditor.SP_Nb_Decimale = Column.NbDecimale;
            mNumericEditor.Size = new System.Drawing.Size(180, 20);
            mNumericEditor.Name = "TexteBoxMesureFilter";
            controlItem = new DevComponents.DotNetBar.ControlContainerItem();
            controlItem.AllowItemResize = false;
            controlItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            controlItem.Name = "ControlContainerTexteBoxMesureFilter";
            controlItem.Size = new System.Drawing.Size(180, 20);
            controlItem.Control = mNumericEditor;
            Editor = controlItem;
          }
          // Runs on every call, even when the editor is reused. The placeholder keeps the
          // expression from having an empty right side, and it guarantees that the next value,
          // even an unchanged one, is seen as a change.
          stringValue = "(UNDEFINED)";
        }

        private void ManageValueChanged(object value, EventArgs e)
        {
            // ToString uses the invariant culture, so the filter expression always gets a decimal
            // point.
            string v = mNumericEditor.SP_Val.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Comparing the text means a repeated identical value does not raise OnFilterChanged
            // again.
            if (stringValue != v) {
                stringValue = v;
                OnFilterChanged();
            }
        }
        #endregion
  }
}
