using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NormeLin;
using ValvoNia.Base.Collections;

namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Gestionnaire de chargement des propriétés du type IsLateLoading des objets de base de données Jalvavel situés dans une liste
    /// en fonction de divers critères passés en paramètres dans StartLoading.
    /// A l'issue du chargement (si le contrôle associé est en cours d'affichage)
    /// un appel de Application.Invoke est appliqué avec le tri et la recherche en cours pour mettre à jour.
    /// Cela permet de ne plus charger en bloc les informations longues à charger (exemple : Poids)
    /// </summary>
    public class LateLoadingManager : IDisposable
    {
        private Dictionary<IList, Thread> mTable = new Dictionary<IList, Thread>();
        private Control mControl;
        private bool mAbort;
        private bool mRaiseEndLoad;

        public event LateLoadingDataRequiredEventHandler DataRequired;
        public event LateLoadingDataRequiredEventHandler EndLoad;

        /// <summary>
        /// Construit le gestionnaire associé au contrôle fournit en paramètre
        /// </summary>
        /// <param name="control">Contrôle auquel est associé le gestionnaire</param>
        public LateLoadingManager(Control control, bool raiseEndLoad = false)
        {
            mControl = control;
            mRaiseEndLoad = raiseEndLoad;
        }

        /// <summary>
        /// Créé et configure l'objet thread utilisé pour charger les données;
        /// </summary>
        private Thread NewThread()
        {
            return new Thread(Thread_Executing) { Priority = ThreadPriority.Lowest };
        }

        /// <summary>
        /// Thread du gestionnaire. Récupère les données de chargement par l'appel de l'événement DataRequired et réalise 
        /// le chargement en mettant directement à jour les pointeurs (référence mémoire étant partagée avec la liste fournit
        /// lors du StartLoading). Est la chargé de mettre à jour l'interface par le biais d'un appel invoqué du contrôle associé.
        /// </summary>
        private void Thread_Executing(object a)
        {
            // The argument is the list passed to Thread.Start in StartLoading, which is also the
            // key of this thread's entry in mTable.
            IList lTable = a as IList;
            ConnectionMsSql connection = null;
            try
            {
                // Each loading thread opens its own connection, so the handlers of DataRequired
                // receive a connection that belongs only to this run; it is closed in the finally
                // block.
                connection = new ConnectionMsSql();
                connection.Connect();
                LateLoadingDataRequiredEventArgs e = new LateLoadingDataRequiredEventArgs(lTable, connection);
                try
                {
                    this.OnDataRequired(e);
                }
                catch { }
                foreach (KeyValuePair<DataView, List<string>> pair in e.Data.DataList)
                {
                    LoadData(lTable, pair);
                }
            }
            finally
            {
                if (connection != null)
                    connection.CloseConnection();

                // mTable is set to null by Dispose, so the thread may finish after the manager has
                // been disposed.
                if (mTable != null)
                {
                    // The same lock is taken by AbortLoading when it copies the threads, so
                    // removal cannot overlap that copy.
                    lock (mTable)
                    {
                        mTable.Remove(lTable);
                    }
                }
                if (mControl != null)
                {
                    if (!mControl.IsDisposed)
                    {
                        // EndLoad is raised on the control's UI thread and only when raiseEndLoad
                        // was passed to the constructor; its arguments carry the list but no
                        // connection.
                        if (mRaiseEndLoad)
                        {
                            try
                            {
                                mControl.Invoke(new Action<LateLoadingDataRequiredEventArgs>(OnEndLoad), new LateLoadingDataRequiredEventArgs(lTable, null));
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Charge pour un objet Jalvavel donnée les champs retournés par la fonction DataRequired. La jointure entre les lignes de la DataView
        /// retourné par DataRequired et l'objet Jalvavel est réalisé par la propriété SOLVEVAN_LateLoading.LateLoadingJoinExpression.
        /// </summary>
        /// <param name="sp_lateloading">Objet SOLVEVAN_LateLoading à mettre à jour par l'intermédiaire des propriétés retournés par DataRequired</param>
        /// <param name="data">Data view associé aux champs retournés</param>
        /// <param name="propertyNames">données retournées par DataRequired correspondantes à des noms de propriété de l'objet SOLVEVAN_LateLoading.</param>
        private void LoadData(NormeLin.SOLVEVAN_LateLoading sp_lateloading, DataView data, List<string> propertyNames)
        {
            try
            {
                // Setting RowFilter on the shared DataView narrows it to the rows joined to this
                // object, so every object reuses the same view one after another.
                data.RowFilter = sp_lateloading.LateLoadingJoinExpression;

                // The join filter must match exactly one row; zero or several matches leave the
                // object's properties unchanged, yet the row is still refreshed on screen below.
                if (data.Count == 1)
                {
                    // Properties are looked up through TypeDescriptor by name; a name the type
                    // does not expose is skipped rather than raising an error.
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(sp_lateloading.GetType());

                    foreach (var propertyName in propertyNames)
                    {
                        PropertyDescriptor editor = properties[propertyName];
                        if (editor != null)
                        {
                            // Values are written from the background thread straight into objects
                            // held by the displayed list; only the screen refresh below is
                            // marshalled to the UI thread.
                            editor.SetValue(sp_lateloading, data[0][propertyName]);
                        }
                    }
                }
                if (mControl != null)
                {
                    // Control.Invoke blocks this thread until the UI thread has run
                    // UpdateLateLoading, so each row is refreshed before the next one is loaded.
                    if (!mControl.Disposing)
                    {
                        try
                        {
                            mControl.Invoke(new System.Action(sp_lateloading.UpdateLateLoading));
                        }
                        catch { }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Charge pour un objet de type SOLVEVAN_SortableBindingList ou un IList, les champs relatifs au KeyValuePair de la datalist retourné par la fonction DataRequired.
        /// Pour les objets IList qui ne sont pas de type SOLVEVAN_SortableBindingList, charge les enfants il y en a.
        /// </summary>
        private void LoadData(IList table, KeyValuePair<DataView, List<string>> pair)
        {
            DataView dv = null;
            List<string> propertyNames = null;

            dv = pair.Key;
            propertyNames = pair.Value;

            if (dv != null)
            {
                SOLVEVAN_Table solvevan_table = table as SOLVEVAN_Table;
                if (solvevan_table != null)
                {
                    // Select() with no filter returns a snapshot array of the table's rows, which
                    // is why the loop runs over rows rather than over the live table.
                    var rows = ((DataTable)solvevan_table.GetTable()).Select();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // mAbort is checked before every row, so AbortLoading stops the loop at
                        // the next row without waiting for the whole list.
                        if (mAbort)
                            break;
                        var spRow = rows[i].ToSpRow() as SOLVEVAN_LateLoading;
                        if (spRow != null)
                            LoadData(spRow, dv, propertyNames);
                    }
                }
                else
                {
                    SOLVEVAN_SortableBindingList lisp_SortableBindingList = table as SOLVEVAN_SortableBindingList;

                    if (lisp_SortableBindingList != null)
                    {
                        var lBindingList = lisp_SortableBindingList.GetBindingList();
                        for (int i = 0; i < lBindingList.Count; i++)
                        {
                            if (mAbort)
                                break;
                            var spRow = lBindingList[i] as SOLVEVAN_LateLoading;
                            if (spRow != null)
                                LoadData(spRow, dv, propertyNames);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < table.Count; i++)
                        {
                            if (mAbort)
                                break;
                            var spRow = table[i] as SOLVEVAN_LateLoading;
                            if (spRow != null)
                                LoadData(spRow, dv, propertyNames);

                            // Only plain lists reach this branch, and here the child rows of an
                            // expanded parent are loaded right after that parent.
                            var lTable = table[i] as IExpandParentObject;
                            if (lTable != null)
                            {
                                if (lTable.ChildRowBindingList != null)
                                {
                                    foreach (var row in lTable.ChildRowBindingList)
                                    {
                                        if (mAbort)
                                            break;
                                        spRow = row as SOLVEVAN_LateLoading;
                                        if (spRow != null)
                                            LoadData(spRow, dv, propertyNames);
                                    }
                                }
                            }
                        }
                    }
                }

                // The sort is reapplied only when a sort key is one of the loaded property names;
                // otherwise the current order cannot have changed.
                var sortableBindingList = table as IBindingListView;
                if (sortableBindingList != null)
                {
                    if (!mAbort)
                    {
                        if (mControl != null)
                        {
                            if (!mControl.IsDisposed)
                            {
                                if (sortableBindingList.SortProperty != null)
                                {
                                    // Sort columns are matched by DisplayName, so a property whose
                                    // display name differs from its name will not trigger a new
                                    // sort.
                                    if (propertyNames.Contains(sortableBindingList.SortProperty.DisplayName))
                                    {
                                        mControl.Invoke(new System.Action(() => sortableBindingList.ApplySort(sortableBindingList.SortProperty, sortableBindingList.SortDirection)));
                                    }
                                }
                                else if (sortableBindingList.SortDescriptions != null)
                                {
                                    bool lUpdate = false;
                                    foreach (ListSortDescription sortDescription in sortableBindingList.SortDescriptions)
                                    {
                                        if (sortDescription.PropertyDescriptor != null)
                                        {
                                            if (propertyNames.Contains(sortDescription.PropertyDescriptor.DisplayName))
                                            {
                                                lUpdate = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (lUpdate)
                                        mControl.Invoke(new System.Action(() =>
                                        {
                                            // The existing sort is removed first and the same
                                            // descriptions are then applied again, forcing the
                                            // list to reorder with the new values.
                                            var lDescriptions = new ListSortDescriptionCollection(sortableBindingList.SortDescriptions.Cast<ListSortDescription>().ToArray());
                                            sortableBindingList.RemoveSort();
                                            sortableBindingList.ApplySort(lDescriptions);
                                        }));
                                }
                            }
                        }
                    }
                }

                var SOLVEVAN_Table2 = table as SOLVEVAN_Table;
                if (SOLVEVAN_Table2 != null)
                {
                    if (!mAbort)
                    {
                        if (mControl != null)
                        {
                            if (!mControl.IsDisposed)
                            {
                                // The filter text is searched for each loaded property name, and
                                // DoFilterAndSort runs at most once because of the break.
                                mControl.Invoke(new System.Action(() =>
                                {
                                    foreach (var propertyName in propertyNames)
                                    {
                                        if (SOLVEVAN_Table2.Filter != null)
                                        {
                                            if (SOLVEVAN_Table2.Filter.Contains(propertyName))
                                            {
                                                SOLVEVAN_Table2.DoFilterAndSort();
                                                break;
                                            }
                                        }
                                    }
                                }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Arrête le chargement de tous les éléments. Si un élément n'est pas chargé il sera ignoré par contre les éléments enfants ne seront pas chargé.
        /// </summary>
        public void AbortLoading()
        {
            if (!mAbort)
            {
                try
                {
                    // mAbort is shared with the loading threads, which read it between rows and
                    // stop early while it is true.
                    mAbort = true;
                    if (mTable != null)
                    {
                        if (mTable.Count > 0)
                        {
                            // The threads are copied under the lock, so the wait loop below does
                            // not hold the lock that a finishing thread takes to remove itself.
                            Dictionary<IList, Thread> dictionnary = mTable;
                            List<Thread> memos;
                            lock (dictionnary)
                            {
                                memos = mTable.Values.ToList();
                            }
                            foreach (Thread thread in memos)
                            {
                                if (thread == null)
                                    continue;
                                if (!thread.IsAlive)
                                    continue;
                                // The running database command of the thread is cancelled first,
                                // so the wait does not last until a long query ends by itself.
                                NormeLin.ConnexionManager.PlmMain.CancelThreadCommand(thread);
                                while (thread.IsAlive)
                                {
                                    // DoEvents keeps the message loop running while waiting, which
                                    // lets the thread's pending Control.Invoke calls complete
                                    // instead of blocking forever.
                                    Application.DoEvents();
                                    Thread.Sleep(100);
                                }
                            }
                            mTable.Clear();
                        }
                    }
                }
                finally
                {
                    // The flag is cleared even if the wait fails, so a later StartLoading is not
                    // stopped at once.
                    mAbort = false;
                }
            }
        }

        /// <summary>
        /// Démarre le chargement pour la liste d'objet en fonction du gestionnaire instancié (booléen de contrôle d'affichage mission) pour lequel
        /// l'événement DataRequired est gérer.
        /// </summary>
        /// <param name="table">Liste des objets à charger</param>
        public void StartLoading(IList table)
        {
            Thread thread;
            // Any load in progress is stopped before a new one begins, so at most one list is
            // loaded at a time.
            AbortLoading();
            if (table != null)
            {
                if (mTable != null)
                {
                    // The list is the dictionary key, so the same list instance is never given a
                    // second thread.
                    if (!mTable.ContainsKey(table))
                    {
                        thread = NewThread();
                        mTable.Add(table, thread);
                        thread.Start(table);
                    }
                }
            }
        }

        /// <summary>
        /// Détruit le contrôle et abort si nécessaire les chargements en cours
        /// </summary>
        public void Dispose()
        {
            // Loading is aborted before the references are cleared, so that threads can still
            // reach the control and mTable while they finish.
            AbortLoading();
            mControl = null;
            mTable = null;
        }

        protected virtual void OnDataRequired(LateLoadingDataRequiredEventArgs e)
        {
            if (DataRequired != null)
                DataRequired(this, e);
        }

        protected virtual void OnEndLoad(LateLoadingDataRequiredEventArgs e)
        {
            if (EndLoad != null)
                EndLoad(this, e);
        }
    }
}
