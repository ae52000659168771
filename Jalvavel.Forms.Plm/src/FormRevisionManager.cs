using System;

using System.ComponentModel;
using DevComponents.DotNetBar;


using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Revision;
using NormeLin.Base.Project;

using SpProcessusPlm = Jalvavel.Processes.Plm;

using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public class FormRevisionManager : FormStandardManager<FormRevision>
    {
        Revision_Table revisionTable;
        Revision_Row revisionRow;

        Project_Table projectTable;      // conservé pour faire une connexion unique et en mise à jour lock - utilisé dans le BeforeSave
        Project_Row projectRow;        // conservé pour faire une connexion unique et en mise à jour lock - utilisé dans le BeforeSave

        int projectKey;            // Key Projet


        public FormRevisionManager()
        {
        }
        public FormRevisionManager(Project_Table projectTable)
        {
            this.projectTable = projectTable;
        }

        protected override void New(string Key1, string Nom)
        {
            // Project key and revision number that fail to parse become -1.
            revisionTable = Revision_Factory.GetForProjectAndNumeroRevision(Key1.ToInt32(-1), Nom.ToInt32(-1));

            revisionRow = new Revision_Row(revisionTable.GetTable());

            revisionRow.COM_ID = Key1.ToInt32(-1);
            revisionRow.REV_NUM = Nom.ToInt32(-1);
            revisionRow.REV_DAT = System.DateTime.Now;

            revisionTable.NewRow(revisionRow);

            projectKey = Key1.ToInt32(-1);

        }



        protected override void Open(string Key1, string Key2)
        {
            revisionTable = Revision_Factory.GetForProjectAndNumeroRevision(Key1.ToInt32(-1), Key2.ToInt32(-1));

            revisionRow = revisionTable.GetFirst();
            projectKey = Key1.ToInt32(-1);
            // An opened revision cannot be deleted from this manager.
            base.DisableBtnDelete = true;
        }

        protected override void AfterOpenAndNew()
        {
            Form.bsRevisionRow.DataSource = revisionRow;

            SpDatabase.Add(revisionTable);

            // The description field accepts at most 31 characters.
            Form.tbREV_DES.MaxLength = 31;

        }


        protected override void BeforeSave(CancelEventArgs e)
        {
            // Only the creation of a new revision is checked for locks and bumps the project's
            // revision counter; an edit skips both.
            if (bEnCreation)
            {

                // 2015.07.09 : Lock des éléments 

                if (Project_Factory.ProjectElementHaveLock(projectKey))
                {

                    ElnoRa.MessageBox.Show(Traduction.TradWord(526), Traduction.TradWord(310), ValvoNia.Base.Enums.SP_Message_Image.Error);

                    // Cancelling stops the whole save, so neither the revision nor the project
                    // counter is written.
                    e.Cancel = true;
                    return;
                }




                // Fin traitement du Lock / Unlock 


                if (projectTable == null) projectTable = NormeLin.Base.Project.Project_Factory.GetById(projectKey, null, false, false);

                // The project row is read only after the lock check passes, so a locked project is
                // never touched; the counter increment below needs this row to exist.
                projectRow = projectTable.FindPrimaryKey(projectKey);

                // C'est ici que se porte la modification de la revision 
                /*
Compteur revision : 
Un compteur de revision est intégré dans l’entête de la nomenclature du projet.
A chaque ajout de révision ce compteur est incrémenté.                 
                 */

                projectRow.COM_NB_REV = Convert.ToInt32(projectRow.COM_NB_REV) + 1;

                // Registering the project table with the same SpDatabase as the revision table
                // lets both be written in one save.
                SpDatabase.Add(projectTable);

            }
        }


        #region HandleEventsDeclaration

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.ecCle0.Enter += ecCle0_Enter;
            this.Form.ecCle1.Enter += ecCle1_Enter;
        }


        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.ecCle0.Enter -= ecCle0_Enter;
            this.Form.ecCle1.Enter -= ecCle1_Enter;
        }

        #endregion


        void ecCle0_Enter(object sender, EventArgs e)
        {
            // The project list is limited to the current company and rebuilt on each entry.
            Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);


        }



        void ecCle1_Enter(object sender, EventArgs e)
        {
            // The revision list depends on the project chosen in ecCle0, so the query is rebuilt
            // each time ecCle1 is entered.
            Form.ecCle1.Requete = Revision_Factory.sRequeteNumeroRevisionForProject(Convert.ToInt32(Form.ecCle0.ValeurCle));

        }

    }
}
