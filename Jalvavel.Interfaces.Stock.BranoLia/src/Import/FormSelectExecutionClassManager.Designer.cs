using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Base.ExecutionClass;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Classe de gestion des événements ainsi que de l'affichage de la fiche de sélection des classes d'exécution.
    /// </summary>
    public class FormSelectExecutionClassManager : FormManager<FormSelectExecutionClass>
    {
        private List<int> _bradavanExeClass;

        public List<int> BradavanExeClass
        {
            get { return _bradavanExeClass; }
        }

        public FormSelectExecutionClassManager(List<int> bradavanExeClass) : base()
        {
            _bradavanExeClass = bradavanExeClass;
        }

        protected override void Trad()
        {
            form.Text = Traduction.TradWord(form.Text);

            base.Trad();
        }

        protected override void HandleEvents()//Gestion des événements sur la fiche
        {
            base.HandleEvents();

            form.Shown += FormShown;
            form.btnOk.Click += ApprobtnOkClick;
            form.btnCancel.Click += BtnCancelClick;
        }
        protected override void UnhandleEvents()//Efface la gestion des événements sur la fiche
        {
            base.UnhandleEvents();

            form.Shown -= FormShown;
        }

        private void FormShown(object s, EventArgs e)//Récupère les classes d'exécution pour les afficher dans la liste
        {
            foreach (ExecutionClass_Row item in ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID))
            {
                ListViewItem itemList = new ListViewItem(new string[] {item.EXC_CLS_NAM.ToString(),
                                                                       item.EXC_CLS_ID.ToString()});

                itemList.SubItems[1].Name = "EXC_CLS";
                itemList.Checked = _bradavanExeClass.IndexOf(item.EXC_CLS_ID.ToInt32()) >= 0;

                form.splExeClass.ListView.Items.Add(itemList);
            }
        }
        private void BtnCancelClick(object s, EventArgs e)//Evènement sur le bouton Annulation
        {
            Form.DialogResult = DialogResult.Cancel;
        }
        private void ApprobtnOkClick(object s, EventArgs e)//Evènement sur le bouton OK
        {
            _bradavanExeClass.Clear();

            foreach (ListViewItem item in form.splExeClass.ListView.Items)
            {
                if (item.Checked)
                    _bradavanExeClass.Add(item.SubItems["EXC_CLS"].Text.ToInt32());
            }

            form.DialogResult = DialogResult.OK;
        }
    }
}
