/*
 * Defines the grid column that creates DataGridViewSPTextBoxCell cells and holds the editing
 * settings those cells copy into their editor: maximum length, character casing and forbidden
 * characters. It also holds the TradValue flag that turns on translation of displayed values. The
 * properties are plain field-backed values shown in the designer, and CellTemplate rejects
 * templates of an incompatible type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false), ComVisible(false)]
    public class SP_TextBoxDataGridViewColumn : DataGridViewColumn
    {
        /// <summary>
        /// Defaults to int.MaxValue, matching its DefaultValue attribute, so the editor gets no
        /// practical length limit unless this is set.
        /// </summary>
        private int maxLength = int.MaxValue;
        private System.Windows.Forms.CharacterCasing characterCasing;
        private bool tradValue;
        /// <summary>
        /// Null by default; InitializeEditingControl passes it to the editor as it is.
        /// </summary>
        private char[] forbiddenChar;

        [DefaultValue(CharacterCasing.Normal)]
        [Description("Permet de modifier la casse de la TextBox.")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; }
        }

        /// <summary>
        /// Valeur MaxLength de la TextBoxX
        /// </summary>
        [DefaultValue(int.MaxValue)]
        [Description("Longueur maximum du texte.")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        [DefaultValue(false)]
        [Description("Booléen indiquant si on doit effectuer une opération de Traduction sur la valeur.")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool TradValue
        {
            get { return tradValue; }
            set { tradValue = value; }
        }

        /// <summary>
        /// Caractères interdits 
        /// </summary>
        [Description("Caractères interdit.")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public char[] ForbiddenChar
        {
            get { return forbiddenChar; }
            set { forbiddenChar = value; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null passes. Otherwise DataGridViewSPTextBoxCell must be assignable to the
                // template's runtime type, which holds for a DataGridViewSPTextBoxCell itself or a
                // base type of it. Any other type throws InvalidCastException before the base
                // template changes.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewSPTextBoxCell)))
                    throw new InvalidCastException(cp.eab(16));

                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SP_TextBoxDataGridViewColumn() : base(new DataGridViewSPTextBoxCell())
        { }
    }
}
