/*
 * Drives the revision-selection dialog. The constructor stores the project table and the list of
 * project names, and HandleEvents wires the form's Load, its buttons and clicks on the tree. On
 * load, each name becomes a RevisionCheckNode at the tree's top level, and the buttons and tree
 * clicks change check states. OK looks up each checked name in the table, marks the matching rows
 * as revised with the node's date, and saves only when at least one row matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin.Plm.Import.Bridador_Project;

namespace Jalvavel.Forms.Plm.Import
{
    public class FormSelectRevisionManager : FormManager<FormSelectRevision>
    {

        #region propriétés
        /// <summary>
        /// Project table whose rows OnOk updates and saves.
        /// </summary>
        Bridador_Project_Table m_Table;
        /// <summary>
        /// Project names shown in the tree, one node per entry.
        /// </summary>
        List<String> m_BradavanProject;
		#endregion

		#region Constructeurs
		/// <summary>
		/// Permet d'afficher la fenêtre de sélection des révisions de projets
		/// </summary>
		public FormSelectRevisionManager(Bridador_Project_Table table, List<String> bradavanProject)
		{

			this.m_Table = table;

			this.m_BradavanProject = bradavanProject;

			// Form is already usable here, so the designer title is translated before the dialog
			// is shown.
			this.Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);

		}
		#endregion

		#region Evènements
		/// <summary>
		/// Each handler added here is removed in UnhandleEvents; removal with a new delegate works
		/// because delegates compare equal by target and method.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.Load += new System.EventHandler(this.OnLoad);
			this.Form.btnOK.Click += new System.EventHandler(this.OnOk);
			this.Form.btnCancel.Click += new System.EventHandler(this.OnCancel);
            this.Form.btnAllRevision.Click += new System.EventHandler(this.OnAllRevision);
			this.Form.tvSelect.Click +=new EventHandler(this.OnClickTree);
			this.Form.btnNoneRevision.Click += new EventHandler(this.OnNoneRevision);
			this.Form.btnInversRevision.Click += new EventHandler(this.OnInvert);
        }

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.Load -= new System.EventHandler(this.OnLoad);
			this.Form.btnOK.Click -= new System.EventHandler(this.OnOk);
			this.Form.btnCancel.Click -= new System.EventHandler(this.OnCancel);
            this.Form.btnAllRevision.Click -= new System.EventHandler(this.OnAllRevision);
            this.Form.tvSelect.Click -= new EventHandler(this.OnClickTree);
            this.Form.btnInversRevision.Click -= new EventHandler(this.OnInvert);
            this.Form.btnNoneRevision.Click -= new EventHandler(this.OnNoneRevision);

		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			FillForm();
		}


		/// <summary>
		/// Marque les projets cochés comme révisés et enregistre la table
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOk(object sender, System.EventArgs e)
		{
			
			Bridador_Project_Row pjr = null;		
			bool blExistRev = false;
			// Only top-level nodes are visited, and the typed foreach casts each one, which holds
			// because FillForm adds only RevisionCheckNode.
			foreach (RevisionCheckNode item in Form.tvSelect.Nodes)
			{
				if (item.IsCheck())
				{
					// A name with no matching primary key returns null, and that node is then
					// ignored.
					pjr = this.m_Table.FindPrimaryKey(item.prjName);

					if (pjr != null)
					{
						blExistRev = true;
						pjr.BOO_REV = 1;
						pjr.COM_REV_DAT = item.revDate;
					}
				}
		}

			// For example, two checked names that are both absent from the table leave blExistRev
			// false, so nothing is saved and the result is Cancel.
			if (blExistRev)
			{
				this.m_Table.BeginSave();

				this.m_Table.EndSave();

				Bridador_Project_Factory.Save(m_Table);

				Form.DialogResult = DialogResult.OK;
			}
			else
				Form.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Annule la sélection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCancel(object sender, System.EventArgs e)
		{
			this.Form.DialogResult = DialogResult.Cancel;
		}

		private void OnNoneRevision(object sender, System.EventArgs e)
		{
			foreach (RevisionCheckNode item in Form.tvSelect.Nodes)
			{
				// SetCheck takes 0 here, 1 in OnAllRevision and -1 in OnInvert and OnClickTree, so
				// the argument picks the new state.
				item.SetCheck(0);
			}
		}

		private void OnAllRevision(object sender, System.EventArgs e)
		{
			foreach (RevisionCheckNode item in Form.tvSelect.Nodes)
			{
				item.SetCheck(1);
			}
		}

		private void OnInvert(object sender, System.EventArgs e)
		{
			foreach (RevisionCheckNode item in Form.tvSelect.Nodes)
			{
				item.SetCheck(-1);
			}
		}

		private void OnClickTree(object sender, System.EventArgs e)
		{
			// Nothing happens when no node is selected or the selected node is not a
			// RevisionCheckNode.
			if(Form.tvSelect.SelectedNode is RevisionCheckNode node)
			{
				node.SetCheck(-1);
			}
		}
		#endregion

		#region Fonction privée

		private void FillForm()
		{
			// Redrawing is suspended until EndUpdate so the tree repaints once after all nodes are
			// added.
			Form.tvSelect.BeginUpdate();

			// Removes the two nodes the designer code adds, together with any nodes left from an
			// earlier load.
			Form.tvSelect.Nodes.Clear();

			foreach(string s in m_BradavanProject)
            {
                RevisionCheckNode node = new RevisionCheckNode(s);

                Form.tvSelect.Nodes.Add(node);
			}

			Form.tvSelect.EndUpdate();
		}

		#endregion

	}
}
