/*
 * BindingSource that always binds to the ValidatorBinder type. It hides DataSource and Position
 * from the property grid and from designer serialization, so the designer neither shows them nor
 * writes them into generated code.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElnoRa
{
    public class ValidatorBindingSource : BindingSource
    {
        #region member variables

        #endregion

        #region public properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                base.DataSource = value;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }

        #endregion

        #region constructors

        public ValidatorBindingSource()
        {
            
            // Given a Type, BindingSource exposes that type's properties, such as Value, as
            // binding targets without needing an instance.
            DataSource = typeof(ValidatorBinder);
        }
        #endregion
    }
}
