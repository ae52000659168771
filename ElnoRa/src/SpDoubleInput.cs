/*
 * Derives SpDoubleInput with no added behaviour; only the base constructor runs.
 */
namespace ElnoRa
{
    public class SpDoubleInput : ValvoNia.UI.SpDoubleInput
    {

        public SpDoubleInput()
            : base()
        { 

        }
    }
}
