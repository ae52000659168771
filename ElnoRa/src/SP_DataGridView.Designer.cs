using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalneBex.Enums;
using ValvoNia.Cad;
using ZalneBex;
using ValvoNia.Base;
using Jalvavel.Processes.Api.Model;
using ValvoNia.UI;

namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, System.ComponentModel.ISupportInitialize, IDisposable, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Evenement déclenché lorsque la grille doit être rechargé et quand le mode de chargement auto est utilisé
        /// </summary>
        [System.ComponentModel.Category("SelbeRel - Chargement automatique")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Evenement déclenché lorsque la grille doit être rechargé et quand le mode de chargement auto est utilisé.")]
        public event LoadingDataAutoEventHandler LoadingDataAuto;

        /// <summary>
        /// Evénement déclenché avant le début du chargement automatique de la grille
        /// </summary>
        [System.ComponentModel.Category("SelbeRel - Chargement automatique")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Evénement déclenché avant le début du chargement automatique de la grille.")]
        public event BeginLoadDataAutoEventHandler BeginLoadDataAuto;

        /// <summary>
        /// Evénement déclenché après la fin du chargement automatique de la grille
        /// </summary>
        [System.ComponentModel.Category("SelbeRel - Chargement automatique")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Evénement déclenché après la fin du chargement automatique de la grille.")]
        public event LoadDataAutoCompletedEventHandler LoadDataAutoCompleted;

        /// <summary>
        /// Evenement déclenché lorsque la propriété ShowToolBar a été modifiée
        /// </summary>
        [System.ComponentModel.Category("SelbeRel")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Evenement déclenché lorsque la propriété ShowToolBar a été modifiée.")]
        public event EventHandler ShowToolBarChanged;

        public bool ShowToolBar { get { return showToolBar; } set { SetShowToolBar(value); } }

        #region INotifyPropertyChanged Membres
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

    }
}
