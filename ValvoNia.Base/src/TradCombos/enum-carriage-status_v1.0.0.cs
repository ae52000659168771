/*
 * Builds lists of carriage statuses for combo boxes, pairing each status value with a French
 * label. GetAll returns the general labels plus a closed entry. GetForCarriage() returns the same
 * four statuses with preparation labels. GetForCarriage(status) keeps only the entries listed for
 * one package status.
 */
namespace ValvoNia.Base.TradCombos
{

    public class CarriageStatus : TradComboListItem
    {
    }

    public class CarriageStatusCollection : TradComboList<CarriageStatus>
    {

        /// <summary>
        /// Hides the inherited GetAll; the closed entry is added with the literal value 8 rather
        /// than a CarriageStatus member.
        /// </summary>
        public static new CarriageStatusCollection GetAll()
        {

            CarriageStatusCollection tmpCol = new CarriageStatusCollection();

            tmpCol.AddNewItem((int)Enums.CarriageStatus.Pending, "En attente");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Checked, "Validé");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Sent, "Envoyé");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Delivered, "Livré");
            tmpCol.AddNewItem(8, "Clôturé");

            return tmpCol;
        }

        public static CarriageStatusCollection GetForCarriage()
        {
            CarriageStatusCollection tmpCol = new CarriageStatusCollection();
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Pending, "Non préparé");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Checked, "En préparation");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Sent, "Préparé");
            tmpCol.AddNewItem((int)Enums.CarriageStatus.Delivered, "Téléchargé");

            return tmpCol;
        }

        /// <summary>
        /// Each case adds the carriage status matching the package status and, for Checked and
        /// Sent, the entries that follow it in GetForCarriage(); for example, Sent yields "Préparé"
        /// and "Téléchargé". A package status with no case returns an empty collection, not null.
        /// </summary>
        public static CarriageStatusCollection GetForCarriage(Base.Enums.PackageStatus status)
        {
            CarriageStatusCollection tmpCol = new CarriageStatusCollection();
            switch (status)
            {
                case Enums.PackageStatus.Pending:
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Pending, "Non préparé");
                    break;
                case Enums.PackageStatus.Checked:
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Checked, "En préparation");
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Sent, "Préparé");
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Delivered, "Téléchargé");
                    break;
                case Enums.PackageStatus.Sent:
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Sent, "Préparé");
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Delivered, "Téléchargé");
                    break;
                case Enums.PackageStatus.Delivered:
                    tmpCol.AddNewItem((int)Base.Enums.CarriageStatus.Delivered, "Téléchargé");
                    break;
            }
            return tmpCol;
        }

    }

}
