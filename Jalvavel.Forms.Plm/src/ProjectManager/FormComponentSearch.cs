/*
 * Constructs the component search form, whose controls are all built by InitializeComponent.
 */
using System.Windows.Forms;

using Jalvavel.Forms.Base;


namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormComponentSearch : FormBase
    {
        public FormComponentSearch() 
        {
            // Creates the search text boxes that OnShown reads; without this call they stay null.
            InitializeComponent();
        }        
    }
}
