/*
 * Provides a SuperGrid text cell editor that converts typed letters to upper case and accepts at
 * most 64 characters.
 */
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class GridUppercaseTextBoxXEditControl : GridTextBoxXEditControl
    {
        #region    CONSTRUCTORS

        public GridUppercaseTextBoxXEditControl() 
            : base()
        {
            CharacterCasing = CharacterCasing.Upper;
            MaxLength = 64;
        }

        #endregion CONSTRUCTORS
    }
}
