/*
 * An internal class with only an empty constructor; it inherits nothing and holds no state.
 */
using ValvoNia.UI.Cad.Managers;

namespace ValvoNia.UI.Cad.Preview
{
    internal class ModelPreviewManager
    {
        public ModelPreviewManager()
        {

        }
    }
}
