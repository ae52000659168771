/*
 * Shows a dialog that loads the current company's projects in the background, lists them with a
 * name filter, and builds one export definition per checked project when OK is pressed. Pressing
 * F5, raising the list's refresh event, or showing the form runs HandleState, which starts the
 * worker; its completion handler builds _projectView and fills the list through RefreshList.
 * RefreshList keeps project ids in _checkedProjects so checks survive filtering. Event handlers
 * are attached in HandleEvents and detached in UnhandleEvents, and the chosen path is read back
 * through selectedPath.
 */
#region references

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using ValvoNia.Base.Tools;

#endregion

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe : Gestion de la boite de dialogue FormSaveProjects
    /// </summary>
    public class FormSaveProjectsManager : FormManager<FormSaveProjects>
    {
        #region attributes

        /// <summary>
        /// Filled only by a successful OK and set to null by Cancel, so callers get null unless OK
        /// completed.
        /// </summary>
        ContractElementDefCollection _conElements;
        /// <summary>
        /// Liste des cotainers a exporter
        /// </summary>
        public ContractElementDefCollection ElementCollection
        {
            get
            {
                return _conElements;
            }
        }

        /// <summary>
        /// COM_ID values of checked projects, kept outside the ListView so checks survive when
        /// filtering removes and re-adds items.
        /// </summary>
        HashSet<int> _checkedProjects = new HashSet<int>();

        /// <summary>
        /// Control that had focus when a reload started, so focus can be restored once loading
        /// ends.
        /// </summary>
        Control _EnterControl;

        /// <summary>
        /// Read straight from the path box on each access, so it reflects the box's current text.
        /// </summary>
        public string selectedPath
        {
            get
            {
                return Form.ptbPath.Text;
            }
        }
        
        /// <summary>
        /// View over the last loaded table, filtered by the search text; null before the first load
        /// completes or after a failed or cancelled load.
        /// </summary>
        NormeLin.View<Project_Row> _projectView;

        #endregion attributes

        #region constructor

        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public FormSaveProjectsManager()
        {
            // Default focus target until a reload records the active control.
            _EnterControl = Form.ptbPath;

            // The phase checkbox appears only when Param.bPhase is set, and OnClickOk honours it
            // only while visible.
            Form.chbPhase.Visible = Param.bPhase;
        }

        #endregion constructor

        #region private methods

        /// <summary>
        /// Ajouter un projet dans la liste
        /// </summary>
        void FillProjectItems(Project_Row r)
        {
            // Builds an item the same way RefreshList does: company name as text, client name as
            // first sub-item, and the row kept in Tag.
            var item = new ListViewItem();

            item.Checked = false;
            item.Text = r.COM_NAM.ToString().Trim();
            item.SubItems.Add(r.CLI_NAM.ToString().Trim());
            item.Tag = r;
            Form.lvProjects.ListView.Items.Add(item);
        }

        void HandleState()
        {
            // A BackgroundWorker refuses to start while running, so a second refresh request
            // during a load is ignored.
            if (Form.bgwLoadProjects.IsBusy)
            {
                return;
            }
            // Saved before the inputs are disabled, because disabling can move focus away from the
            // control that had it.
            _EnterControl = Form.ActiveControl;

            Form.ptbPath.Enabled = false;
            Form.tbFind.Enabled = false;
            Form.lvProjects.BeginUpdate();
            Form.lvProjects.ListView.Items.Clear();
            // A reload forgets all previous checks.
            _checkedProjects = new HashSet<int>();
            // Loading continues in OnLoadProjects on the worker thread, and the list is refilled
            // in OnLoadProjectsComplete.
            Form.bgwLoadProjects.RunWorkerAsync();
        }


        /// <summary>
        /// Rafraichir la liste des projets selon le filtre
        /// </summary>
        void RefreshList()
        {
            // Drops every currently listed project from the set first, so unchecked items lose
            // their mark while projects hidden by the filter keep theirs.
            foreach (var item in Form.lvProjects.ListView.Items)
            {
                var pro = (item as ListViewItem).Tag as Project_Row;
                if (pro != null && _checkedProjects.Contains(pro.COM_ID.ToInt32(0)))
                {
                    _checkedProjects.Remove(pro.COM_ID.ToInt32(0));
                }
            }

            // Re-adds the listed projects that are still checked; together with the loop above,
            // the set then holds hidden checks plus visible ones.
            foreach (ListViewItem item in Form.lvProjects.ListView.CheckedItems)
            {
                var pro = (item.Tag as Project_Row);
                if (pro != null)
                {
                    _checkedProjects.Add(pro.COM_ID.ToInt32(0));
                }
            }
            // On bloque le dessin de la liste pour diminuer le temps de chargement
            Form.lvProjects.BeginUpdate();

            // On crée un tableau d'items pour précharger la liste
            Form.lvProjects.ListView.Items.Clear();

            // Applying the filter changes which rows the view exposes, so Count and the indexer
            // below reflect only matching projects.
            if (_projectView != null)
            {
                _projectView.RowFilter = StringToRowFilter();
            }

            if (_projectView != null)
            {
                // Items are built in an array and added in one AddRange call instead of one Add
                // per row.
                var items = new ListViewItem[_projectView.Count];

                for (int i = 0; i < _projectView.Count; i++)
                {                                        
                    // A project's check state is restored from the set by COM_ID, e.g. id 12
                    // checked before filtering comes back checked.
                    Project_Row r = _projectView[i];
                    ListViewItem item = new ListViewItem()
                    {
                        Checked = _checkedProjects.Contains(r.COM_ID.ToInt32(0)) ? true : false,
                        Text = r.COM_NAM.ToString().Trim(),
                    };
                    item.SubItems.Add(r.CLI_NAM.ToString().Trim());
                    item.Tag = r;
                    items[i] = item;
                }

                // On ajoute ce tableau à la liste
                Form.lvProjects.ListView.Items.AddRange(items);
            }
            // Resumes drawing once the list is rebuilt, including when there is no view and the
            // list stays empty.
            Form.lvProjects.EndUpdate();
        }
        #endregion private methods

        #region event processing

        /// <summary>
        /// Traiter l'evenement de filtre des projets
        /// </summary>
        void OnFilterProjects(object s, EventArgs args)
        {
            RefreshList();
        }

        /// <summary>
        /// Traiter l'evenement de rafraichissement de la liste
        /// </summary>
        void OnRefreshList(object s, EventArgs args)
        {
            HandleState();
        }

        /// <summary>
        /// Traiter l'evenement du bouton "Annuler"
        /// </summary>
        void OnClickCancel(object s, EventArgs args)
        {
            // Clearing the result means a cancelled dialog never returns a stale selection from an
            // earlier OK.
            _conElements = null;
            Form.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Traiter l'evenement du bouton "Ok"
        /// </summary>
        void OnClickOk(object s, EventArgs args)
        {
            // Clearing the search text raises TextChanged if the text changes, which runs
            // RefreshList and re-lists every project with its remembered check, so CheckedItems
            // below also covers projects that the filter had hidden.
            Form.tbFind.Text = string.Empty;
            // Nothing happens unless validation passes, a path is entered and at least one project
            // is checked; in any other case the dialog stays open.
            if (Form.Validate())
            {
                if (!string.IsNullOrEmpty(Form.ptbPath.Text))
                {
                    // Ajouter les items sélectionnés
                    if (Form.lvProjects.ListView.CheckedItems.Count > 0)
                    {
                        // A new collection per OK, so definitions from an earlier attempt are not
                        // kept.
                        _conElements = new ContractElementDefCollection();

                        foreach (ListViewItem item in Form.lvProjects.ListView.CheckedItems)
                        {
                            var pro = item.Tag as Project_Row;

                            if (pro != null)
                            {
                                // Only the company element carries data (its id, name and a null
                                // project guid); the phase, calendar, project and task elements
                                // are default-constructed.
                                ContractElement
                                        cPhase = new ContractElement(),
                                        cCompany = new ContractElement(ValvoNia.Base.Enums.Level.COMPANY,
                                        pro.COM_ID.ToInt32(-1),
                                        ProjectGuid.Null,
                                        pro.COM_NAM.ToString().Trim()),
                                        cCalendar = new ContractElement(),
                                        cProject = new ContractElement(),
                                        cTask = new ContractElement();
                                ContractElementDef cDefinition;

                                // Zero is used unless the phase option is both shown and checked,
                                // in which case the definition is topped at Phase.
                                ValvoNia.Base.Enums.TopLevel topLevelOfDef = 0;

                                if (Form.chbPhase.Visible)
                                {
                                    if (Form.chbPhase.Checked)
                                    {
                                        topLevelOfDef = ValvoNia.Base.Enums.TopLevel.Phase;
                                    }
                                }

                                // Each definition is built at company level, with one definition
                                // added per checked project.
                                cDefinition = new ContractElementDef(cPhase,
                                cCompany,
                                cCalendar,
                                cProject,
                                cTask,
                                ValvoNia.Base.Enums.Level.COMPANY,
                                topLevelOfDef);

                                _conElements.Add(cDefinition);
                            }
                        }

                        // Setting DialogResult on a modal form closes it, so the caller reads
                        // ElementCollection afterwards.
                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Create conditon to find
        /// </summary>
        /// <returns></returns>
        string StringToRowFilter()
        {
            // The search text is passed through StringFunctions before being put inside the quoted
            // LIKE pattern.
            string strFilter = StringFunctions.StringToRowFilter(Form.tbFind.Text);

            if (!string.IsNullOrWhiteSpace(StringFunctions.StringToRowFilter(strFilter)))
            {
                // Matches names containing the text anywhere, e.g. a search of abc gives COM_NAM
                // Like '%abc%'.
                return string.Format("COM_NAM Like '%{0}%'", strFilter);
            }
            // Null is returned for blank search text and is passed as the view's filter in that
            // case.
            return null;
        }

        /// <summary>
        /// Traiter l'evenement de chargement de la liste des projets
        /// </summary>
        void OnLoadProjects(object s, DoWorkEventArgs args)
        {
            // Runs on the worker thread; the table goes through args.Result to the completion
            // handler on the UI side.
            args.Result = Project_Factory.GetByCntIdAndCpyId(CurrentCompany.ID, -1, false, false, null);
        }

        /// <summary>
        /// Publier dans la liste apres chargement de la liste des projets
        /// </summary>
        void OnLoadProjectsComplete(object s, RunWorkerCompletedEventArgs args)
        {
           // A failed or cancelled load leaves no table, which clears the view and empties the
           // list.
           var projectTable = args.Error == null && !args.Cancelled ? args.Result as Project_Table : null;

            if (projectTable != null)
            {
                // Ascending sort direction.
                _projectView = projectTable.GetView(StringToRowFilter(), null, ListSortDirection.Ascending);
            }
            else
            {
                _projectView = null;
            }
            
            // Refilling through RefreshList applies the current filter and the check set in the
            // same way a filter change does.
            RefreshList();

            // Inputs disabled in HandleState are re-enabled only here, after the load has
            // finished.
            Form.ptbPath.Enabled = true;
            Form.tbFind.Enabled = true;
            // Focus goes back to the list or the search box if one of them had it before the
            // reload, and to the path box otherwise.
            if (_EnterControl == Form.lvProjects)
            {
                Form.ActiveControl = Form.lvProjects;
            }
            else if (_EnterControl == Form.tbFind)
                Form.ActiveControl = Form.tbFind;
            else
                Form.ActiveControl = Form.ptbPath;
        }

        /// <summary>
        /// Traiter l'evenement d'affichage de la boite de dialogue
        /// </summary>
        void OnFormShown(object s, EventArgs args)
        {
            // On met le contrôle en haut
            Form.pnlPath.Select();
            // Focus is put on the path box before the first load, so HandleState records it as the
            // control to restore.
            Form.ActiveControl = Form.ptbPath;
            Form.ptbPath.Select();
            Form.ptbPath.Focus();
            HandleState();
        }

        /// <summary>
        /// Traiter l'evenement de touche
        /// </summary>
        void OnKeyDown(object s, KeyEventArgs args)
        {
            // Escape, Enter and F5 run the same handlers as Cancel, OK and the refresh request;
            // other keys are ignored.
            if (args.KeyData == Keys.Escape)
            {// Si Echap
                OnClickCancel(Form.btnCancel, new EventArgs());
            }
            
            else if (args.KeyData == Keys.Return)
            {// Si Entrée
                OnClickOk(Form.btnOk, new EventArgs());
            }

            else if (args.KeyData == Keys.F5)
            {// Si F5
                HandleState();
            }            
        }

        #endregion event processing

        #region
        /// <summary>
        /// Traduire la boite de dialogue
        /// </summary>
        protected override void Trad()
        {
            // Translates the window title after the base translation.
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        #endregion

        /// <summary>
        /// Ajouter des gestionnaires d'evenement
        /// </summary>
        protected override void HandleEvents()
        {
            // Each handler attached here is removed in UnhandleEvents, so the two lists must stay
            // in step.
            base.HandleEvents();
            Form.Shown += OnFormShown;

            Form.lvProjects.RefreshList += OnRefreshList;
            Form.tbFind.TextChanged += OnFilterProjects;

            Form.btnOk.Click += OnClickOk;
            Form.btnCancel.Click += OnClickCancel;

            Form.bgwLoadProjects.DoWork += OnLoadProjects;
            Form.bgwLoadProjects.RunWorkerCompleted += OnLoadProjectsComplete;

            Form.KeyDown += OnKeyDown;
        }

        /// <summary>
        /// Supprimer des gestionnaires d'evenement
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Detaches the same handlers HandleEvents attached, so none of them runs after the
            // manager is unhooked.
            base.UnhandleEvents();
            Form.Shown -= OnFormShown;

            Form.lvProjects.RefreshList -= OnRefreshList;
            Form.tbFind.TextChanged -= OnFilterProjects;

            Form.btnOk.Click -= OnClickOk;
            Form.btnCancel.Click -= OnClickCancel;

            Form.bgwLoadProjects.DoWork -= OnLoadProjects;
            Form.bgwLoadProjects.RunWorkerCompleted -= OnLoadProjectsComplete;

            Form.KeyDown -= OnKeyDown;
        }
    }
}
