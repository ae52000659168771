using System;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using ValvoNia.Base.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ElnoRa.Data.Alridex.Stock.ViewModels
{
    /// <summary>
    /// Modèle de vue pour Coulée/Heat.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Number}")]
    public class HeatViewModel : ViewModelObjectBase<IHeatDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo
    {
        #region VM list

        /// <summary>
        /// La liste de coulée contenant cette coulée.
        /// </summary>
        HeatViewModelList _HeatViewModelList;

        /// <summary>
        /// Coulée associée.
        /// </summary>
        IHeatDto m_heat;

        internal HeatViewModelList ViewModelList
        {
            get { return _HeatViewModelList; }
            set { _HeatViewModelList = value; }
        }
        #endregion

        #region HAS ERROR

        /// <summary>
        /// Indique si le ViewModel de coulée possède une erreur dans depuis son DataError.
        /// </summary>
        public bool HasError => !String.IsNullOrWhiteSpace(Error);
        #endregion

        #region PROPRIÉTÉS

        /// <summary>
        /// Retourne l'id de la Coulée.
        /// </summary>
        public override int Id => ModelObject.Id;

        #region PROPRIÉTÉS SIMPLES
        /// <summary>
        /// Indique le numéro de la Coulée.
        /// </summary>
        public string Number
        {
            get
            {
                return ModelObject.Number;
            }
            set
            {
                // The final true argument is passed on to SetPropertyValue; a changed number can
                // make this item and its siblings report a duplicate.
                SetPropertyValue(() => new PropertySetter<IHeatDto>(this, "Number"), value, "Number",true);
            }
        }

        /// <summary>
        /// Indique le numéro du certificat tôlé associée à cette coulée.
        /// </summary>
        public String CheckNumber
        {
            get { return ModelObject.CheckNumber; }
            set
            {
                SetPropertyValue(() => new PropertySetter<IHeatDto>(this, "CheckNumber"), value, "CheckNumber",true);
            }
        }

        /// <summary>
        /// Indique le numéro du panier dans le LR
        /// </summary>
        public int TrackingId => ModelObject.TrackingId;
        #endregion
        #endregion

        /// <summary>
        /// Coulée associée à cette IHeatViewModel.
        /// </summary>
        public override IHeatDto ModelObject => m_heat;

        #region AFFICHAGE
        /// <summary>
        /// Retourne le nom traduit de la Coulée (actuellement le numéro de la Coulée)<br />
        /// </summary>
        [TradKeyWord("Coulee")]
        public override string DisplayName => Number;
        #endregion

        #region CONSTRUCTEUR

        /// <summary>
        /// Contructeur d'une HeatViewModel avec une nouvelle coulée vide.
        /// </summary>
        public HeatViewModel()
        {
            // A fresh DTO, so an item added from the grid starts with an empty number.
            this.m_heat = new HeatDto();

        }

        /// <summary>
        /// Contructeur d'une HeatViewModel à partir d'un IHeatDto
        /// </summary>
        /// <param name="heat"> La coulée associée à ce modèle de vue. </param>
        public HeatViewModel(IHeatDto heat)
        {

            // A null DTO is refused because every property reads through ModelObject.
            if(heat == null)
            {
                throw new ArgumentNullException("heat");
            }

            this.m_heat = heat;
        }

        #endregion

        #region DataErrorInfo

        /// <summary>
        /// Indique si l'enregistrement est autorisé même si la donnée possède une erreur.
        /// </summary>
        public bool AllowSavingIfError => true;

        /// <summary>
        /// Récupère un message d'erreur indiquant qu'une donnée possède une erreur de validation.<br />
        /// Si la donnée ne possède pas d'erreur alors retourne null.
        /// </summary>
        public string Error => this["Number"];

        /// <summary>
        /// Récupère un message d'erreur indiquant qu'une valeur de propriété possède une erreur de validation.
        /// </summary>
        /// <param name="columnName"> Nom de la propriété de la valeur à valider. </param>
        /// <returns> </returns>
        public string this[string columnName]
        {
            get
            {

                // Only "Number" is validated; any other column always returns null.
                if (columnName == "Number" && NumberAlreadyPresentInList())
                {

                    return Traduction.TradWord("Le numero de la coulee est deja presente dans la liste.");

                }

                return null;
            }
        }

        /// <summary>
        /// Indique si le numéro de coulée saisi est déjà présent dans la liste des numéro de coulée.
        /// </summary>
        /// <returns></returns>
        private bool NumberAlreadyPresentInList()
        {

            // An item with no list, or a list that does not contain it, has nothing to compare
            // against and reports no duplicate.
            if (ViewModelList != null && ViewModelList.Count > 0)
            {

                // The index is used to skip the item itself, so two items with equal numbers both
                // report the error. An item not in the list gets -1, so any match counts.
                int currentViewModelIndex = ViewModelList.IndexOf(this);

                for (int i = 0; i < ViewModelList.Count; i++)
                {

                    // SI on trouve une valeur égale à celle en paramètre qui ne soit pas le VM en cours :
                    if (ViewModelList[i].Number == this.Number && i != currentViewModelIndex)
                    {

                        return true;

                    }

                }
            }

            return false;
        }
        #endregion

        #region MÉTHODE

        /// <summary>
        /// Détermine si objet peut être supprimé.
        /// </summary>
        /// <returns>true si l'objet peut être supprimé sinon false.</returns>
        public bool CanDeleteObject() => true;
        #endregion

        #region AFFICHAGE

        /// <summary>
        /// Indique si la propriété en paramètre doit être affichée (read only)
        /// </summary>
        /// <param name="propertyName"> le nom de la propriété que l'on souhaite savoir si elle est read only ou non.</param>
        /// <returns> true si la propriété est read only, sinon false.</returns>
        public bool IsReadOnlyProperty(string propertyName)
        {

            // A read-only list overrides the per-property rules below.
            if (ViewModelList != null && ViewModelList.IsReadOnly)
            {

                return true;
            }

            // Only Number and CheckNumber are editable; Id, TrackingId and any other property stay
            // read-only.
            switch (propertyName)
            {
                case "Number":
                case "CheckNumber":
                    return false;
                default:

                    return true;
            }
        }
        #endregion

        #region surcharge

        /// <summary>
        /// Informe que la propriété en paramètre vient de changer.
        /// </summary>
        /// <param name="propertyName">  </param>
        public override void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            // While the list has RaiseListChangedEvents off, for example during a bulk load, item
            // notifications are suppressed as well; items outside a list always notify.
            if (ViewModelList == null || ViewModelList.RaiseListChangedEvents)
            {

                base.RaisePropertyChanged(propertyName);

            }

        }
        #endregion
    }
}
