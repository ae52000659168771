/*
 * Lists the five carriage modes with French labels as combo items. GetAll hides the inherited
 * GetAll, builds a new collection on each call and adds the modes in a fixed order, from
 * dispatching to return.
 */
namespace ValvoNia.Base.TradCombos
{
    public class CarriageMode : TradComboListItem
    {
    }
    public class CarriageModeCollection : TradComboList<TradCombos.CarriageMode>
    {

        public static new CarriageModeCollection GetAll()
        {

            CarriageModeCollection tmpCol = new CarriageModeCollection();
            tmpCol.AddNewItem((int)Base.Enums.CarriageMode.Dispatching, "Expédition");
            tmpCol.AddNewItem((int)Base.Enums.CarriageMode.Reception, "Réception");
            tmpCol.AddNewItem((int)Base.Enums.CarriageMode.Workshop, "Atelier");
            tmpCol.AddNewItem((int)Base.Enums.CarriageMode.Transfer, "Tv.Interne");
            tmpCol.AddNewItem((int)Base.Enums.CarriageMode.Return, "Retour");
            return tmpCol;
        }
    }
}
