/*
 * Fills the form's project checklist with the constructor's strings in Load. When OK is pressed it
 * copies the checked item texts into SelectProject, then sets DialogResult to OK. Cancel only sets
 * DialogResult to Cancel.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Forms;
using ZalneBex;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public class FormSelectReservManager : FormManager<FormSelectReserv>
    {
        public List<string> SelectProject
        {
            get
            {
                return m_selectProject;
            }
        }
        /// <summary>
        /// Stays empty until OK is pressed, and after a Cancel it still holds the last OK
        /// selection.
        /// </summary>
        List<string> m_selectProject = new List<string>();
        private List<string> m_project;
        public FormSelectReservManager(List<string> project)
        {
            this.m_project = project;
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.btnOk.Click += BtnOk_Click;
            form.btnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        public override void Load()
        {
            base.Load();
            foreach (string item in m_project)
            {
                form.splProject.ListView.Items.Add(item);
            }
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Clearing first makes a repeated OK replace, not extend, the earlier selection;
            // checking items 0 and 2 of three yields exactly those two texts.
            m_selectProject.Clear();
            for (int i = 0; i < form.splProject.ListView.Items.Count; i++)
            {
                if (form.splProject.ListView.Items[i].Checked)
                {
                    this.m_selectProject.Add(form.splProject.ListView.Items[i].Text);
                }      
            }
            // Set only after the list is filled, so a caller seeing OK reads the final selection.
            this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }

}
