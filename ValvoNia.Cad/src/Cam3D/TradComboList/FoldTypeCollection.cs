/*
 * Supplies three fold type choices with fixed integer values 0, 1 and 2.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class FoldType : TradComboListItem
    {
        #region Constructors

        public FoldType(): base()
        {
        }

        #endregion
    }

    public class FoldTypeCollection : TradComboList<FoldType>
    {
        public static FoldTypeCollection GetAll()
        {
            FoldTypeCollection collection = new FoldTypeCollection();
            // The first two texts start with @DraftingFoldText/, while the third is the bare word
            // Forward.
            collection.AddNewItem(0, "@DraftingFoldText/Automatic");
            collection.AddNewItem(1, "@DraftingFoldText/Backward");
            collection.AddNewItem(2, "Forward");
            return collection;
        }
    }
}
