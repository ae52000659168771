using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;

namespace ElnoRa.Data.Alridex.Stock.ViewModels
{
    /// <summary>
    /// Liste de ViewModel de Coulée
    /// </summary>
    public class HeatViewModelList : ViewModelObjectList<HeatViewModel, IHeatDto>
    {
        #region champs

        bool _readOnly;
        #endregion
        #region PROPRIÉTÉS

        /// <summary>
        /// Indique si au moins un HeatViewModel de la liste possède une erreur.
        /// </summary>
        public bool HasError => this.Any(vm => vm.HasError);

        /// <summary>
        /// Indique si la liste de coulées est en lecture seul.
        /// </summary>
        public bool IsReadOnly => _readOnly;
        #endregion

        #region TOSTRING
        /// <summary>
        /// Affichage simple pour le moment.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            String displayedNumber = String.Empty;

            // An empty list yields an empty string rather than null, so the editor text is simply
            // cleared.
            if(this.Count > 0)
            {

                // Numbers are joined in list order, for example "A12, B7"; duplicate numbers
                // appear twice because nothing here filters them.
                displayedNumber = String.Join(", ",this.Select(heat => heat.Number));

            }

            return displayedNumber;

        }
        #endregion

        #region CONSTRUCTEUR
        /// <summary>
        /// The read-only flag is fixed at construction; every item consults it through
        /// IsReadOnlyProperty, so it cannot be toggled afterwards.
        /// </summary>
        public HeatViewModelList(bool readOnly = false)
        {
            _readOnly = readOnly;
            AllowNew = true;
            AllowRemove = true;
            AllowEdit = true;
        }
        #endregion

        #region surcharge

        protected override void InsertItem(int index, HeatViewModel item)
        {

            // Each item is given a back-reference to this list before insertion; the
            // duplicate-number check and the read-only lookup depend on it.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }
        #endregion

        #region externe

        /// <summary>
        /// Convertit une liste d'IHeatDto en HeatViewModelList.
        /// </summary>
        /// <param name="dtoList"> une liste d'IHeatDto que l'on souhaite<br />
        /// convertir en HeatViewModelList.</param>
        /// <param name="readOnly"> indique si la liste est en lecture seule ou non.</param>
        /// <returns> une HeatViewModelList contenant les IHeatDto de la liste en paramètre.</returns>
        internal static HeatViewModelList ToViewModelObjectList(IEnumerable<IHeatDto> dtoList, bool readOnly = false)
        {

            HeatViewModelList vmlist = null;

            // A null input returns null, not an empty list, so callers must handle both cases.
            if(dtoList != null)
            {

                vmlist = new HeatViewModelList(readOnly);

                foreach (IHeatDto heat in dtoList)
                {

                    // Each DTO is wrapped by reference, so edits made through the view model write
                    // to the DTO that was passed in.
                    vmlist.Add(new HeatViewModel(heat));
                }
            }

            return vmlist;

        }
        #endregion
    }
}
