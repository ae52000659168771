using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.Production
{
    /// <summary>
    /// Permet de sélectionner un filtre sur le status de MEF
    /// </summary>
    [Description("Permet de sélectionner un filtre sur le status de MEF.")]
    partial class FabjobStateFilterSelector : EnumSelectorItem<MefStatusFilter>
    {
        #region Public Constructors

        public FabjobStateFilterSelector()
        {
            // -1 is the value of the "Tout" button added in ButtonNeeded, so the selector starts
            // on showing every status.
            Value = (MefStatusFilter)(-1);
            MultiSelection = true;
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Recupère l'ensemble des boutons à afficher dans le popup du selecteur
        /// </summary>
        protected override void ButtonNeeded()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FabjobStateFilterSelector));

            // The "Tout" entry must keep the same -1 value as the constructor default so that the
            // initial selection matches a button.
            AddNewButton((MefStatusFilter)(-1), "Tout", (System.Drawing.Icon)resources.GetObject("optionB5.Icon"), eShortcut.CtrlShiftF2, true, true);
            AddNewButton(MefStatusFilter.Planified, "Planifié", (System.Drawing.Icon)resources.GetObject("optionB8.Icon"), eShortcut.CtrlShiftF4);
            AddNewButton(MefStatusFilter.Start, "Démarrée", (System.Drawing.Icon)resources.GetObject("optionB9.Icon"), eShortcut.CtrlShiftF5);
            AddNewButton(MefStatusFilter.Active, "En cours", (System.Drawing.Icon)resources.GetObject("optionB2.Icon"), eShortcut.CtrlShiftF6);
            AddNewButton(MefStatusFilter.Delivered, "Livrée", (System.Drawing.Icon)resources.GetObject("optionB1.Icon"), eShortcut.CtrlShiftF7);
            AddNewButton(MefStatusFilter.Closed, "Cloturé", (System.Drawing.Icon)resources.GetObject("optionB3.Icon"), eShortcut.CtrlShiftF8);
            AddNewButton(MefStatusFilter.Ready, "Pret", (System.Drawing.Icon)resources.GetObject("optionB1.Icon"), eShortcut.CtrlShiftF9);
        }

        protected override string GetTitle()
        {
            return "Affichage des états...";
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Permet de récupérer la valeur sauvegardée en dernier lieu par l'utilisateur.
        /// </summary>
        /// <param name="filterSelectorName">Nom du selector. Permet de générer la clef en bdd</param>
        /// <returns>Valeur sélectionnée par défaut. S'il n'existe pas ou n'a pas de sens alors on retourne l'énumération sélectionnée par défaut.</returns>
        /// <seealso cref="SaveLastSelectionUser"/>
        public MefStatusFilter[] GetLastSelectionUser(string filterSelectorName)
        {
            // Null means there is no usable saved choice, so the caller has to fall back to its
            // own default.
            MefStatusFilter[] result = null;

            string attValue = SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!String.IsNullOrWhiteSpace(attValue))
            {
                try
                {
                    if (!String.IsNullOrWhiteSpace(attValue))
                    {
                        // Values are stored as enum integers joined by KEYWORD_SIGN, so the
                        // presence of the sign separates a multi-status save from a single one;
                        // this format must match SaveLastSelectionUser.
                        if (attValue.IndexOf(KEYWORD_SIGN) >= 0)
                        {
                            //si il y a plusieurs filtres
                            string[] filters = attValue.Split(new string[] { KEYWORD_SIGN }, StringSplitOptions.RemoveEmptyEntries);
                            var filtersTodisplay = new System.Collections.Generic.List<MefStatusFilter>();
                            for (int i = 0; i < filters.Length; i++)
                            {
                                string filterIndex = filters[i];
                                // The cast does not check that the integer is a defined
                                // MefStatusFilter member, so a stored -1 or any other number comes
                                // back as is.
                                filtersTodisplay.Add((MefStatusFilter)Convert.ToInt32(filterIndex));
                            }
                            result = filtersTodisplay.ToArray();
                        }
                        else
                        {
                            //si il n'y en a q'un
                            result = new MefStatusFilter[] { (MefStatusFilter)Convert.ToInt32(attValue) };
                        }
                    }

                    // Unless Param.DrawingStatus is set, a parsed selection is discarded and the
                    // caller gets null, as if nothing had been saved.
                    if (!Param.DrawingStatus)
                    {                        
                        if (!(result.IsNull()))
                        {
                            result = null;
                        }
                    }
                }
                catch
                {
                    // A non-numeric or out-of-range token makes Convert.ToInt32 throw; the whole
                    // saved value is then ignored rather than partly restored.
                    result = null;
                }
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Permet de sauvegarder un filtre.
        /// </summary>
        /// <param name="filterSelectorName">Nom du selector. Permet de généré la clef en bdd</param>
        public void SaveLastSelectionUser(string filterSelectorName)
        {
            // Two picked statuses are written as their two integers joined by KEYWORD_SIGN, while
            // a single pick is written with no sign; GetLastSelectionUser reads both forms back.
            SpConfiguration.SetAttribute(filterSelectorName, String.Join(KEYWORD_SIGN, GetSelectedValues().Select(val => (int)val)), true);
        }

        #endregion
    }
}
