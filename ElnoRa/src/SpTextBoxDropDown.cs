/*
 * Derives SpTextBoxDropDown with no added behaviour; only the base constructor runs.
 */
namespace ElnoRa
{
    public class SpTextBoxDropDown : ValvoNia.UI.SpTextBoxDropDown
    {

        public SpTextBoxDropDown() : base()
        { 

        }
    }
}
