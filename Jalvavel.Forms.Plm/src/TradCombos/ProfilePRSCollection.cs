using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using System.Drawing;
using ProfilePRS_ = NormeLin.Plm.Enums.ProfilePRS;

namespace Jalvavel.Forms.Plm.TradCombos
{

    /// <summary>
    /// Un type de profil de PRS.
    /// </summary>
    public class ProfilePRS : TradComboListItem
    {
        #region Membres

        /// <summary>
        /// The field and part arrays are stored as given, not copied, so a change made to the
        /// caller's array later shows through this item.
        /// </summary>
        private ChampsPRS[] champsPRS;
        private PartsOfPRS[] partsOfPRS;
        private Image imagePRS;
        private Profile_Category profileCategory;

        #endregion


        #region Proriétés

        /// <summary>
        /// Valeur du profile PRS droit
        /// </summary>
        public ProfilePRS_ ProfilePRSValue { get { return (ProfilePRS_) base.Value; } }

        /// <summary>
        /// obtient ou définit les champs pour le profil PRS.
        /// </summary>
        public ChampsPRS[] ChampsPRS { get => champsPRS; set => champsPRS = value; }

        /// <summary>
        /// Obtient ou définit les PartsOfPRS
        /// </summary>
        public PartsOfPRS[] PartsOfPRS { get => partsOfPRS; set => partsOfPRS = value; }

        /// <summary>
        /// obtient ou définit le fichier d'image du profil prs.
        /// </summary>
        public Image ImagePRS { get => imagePRS; set => imagePRS = value; }

        /// <summary>
        /// Obtient ou définit le type de profile de PRS
        /// </summary>
        public Profile_Category ProfileCategory { get => profileCategory; set => profileCategory = value; }

        #endregion

    }

    /// <summary>
    /// Collection des types de profiles PRS.
    /// </summary>
    public partial class ProfilePRSCollection : TradComboList<ProfilePRS>
    {
        #region Propriétés

        /// <summary>
        /// Obtient l'élément associé à une valeur donnée.
        /// </summary>
        public ProfilePRS this[ProfilePRS_ profilPRS] { get { return base.GetByValue((int)profilPRS); } }

        #endregion

        #region Méthodes

        /// <summary>
        /// Ajoute un nouvel élément de liste.
        /// </summary>
        /// <param name="value">Valeur de l'élément.</param>
        /// <param name="text">Texte de l'élément.</param>
        /// <param name="champsPRS">Champs pour le profil PRS.</param>
        /// <param name="partsOfPRS">PartsOfPRS</param>
        /// <param name="image">Image du PRS.</param>
        /// <param name="profileCategory">Type de profil de PRS.</param>
        protected ProfilePRS AddNewItem(ProfilePRS_ value, string text, Image image
            , Profile_Category profileCategory
            , ChampsPRS[] champsPRS
            , PartsOfPRS[] partsOfPRS)
        {
            // The base list assigns the value and text and creates the item; the remaining
            // properties are filled in afterwards, so a caller of the base overload alone gets an
            // item with no image, category, fields or parts.
            ProfilePRS item = base.AddNewItem((int)value, text);

            item.ImagePRS = image;
            item.ChampsPRS = champsPRS;
            item.PartsOfPRS = partsOfPRS;
            item.ProfileCategory = profileCategory;
            return item;
        }

        /// <summary>
        /// Returns only the visible entries, so a hidden profile type is never offered in the
        /// drop-down even though it may still be held in the list.
        /// </summary>
        public static ProfilePRSCollection GetAll()
        {
            return GetAllVisible();
        }

        #endregion

    }

}
