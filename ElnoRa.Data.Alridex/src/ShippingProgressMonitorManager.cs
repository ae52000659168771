/*
 * Loads progress-bar data for the rows of a bound list on a low-priority background thread and
 * posts each result to the UI thread of the control given to the constructor. SetProgress(IList)
 * records the list and its new thread in tables under m_tablesLock, then starts LoadAllValues.
 * That method raises DataReqired so subscribers fill the args with named LoadView delegates and
 * per-name display options. It runs each delegate to get a DataView, and OnBind matches every
 * row's JoinExpression against it to build a ProgressMonitorData. AbordLoading, Suspend and
 * Dispose cancel work by removing entries from tables, and the worker checks IsOwner before each
 * step, so a thread that lost its entry stops writing to rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using NormeLin;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.ProgressMonitor;
using StockType = ValvoNia.Base.TradCombos.StockType;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Class de gestion d'affichage de progression de chargement d'un table.<br />
    /// Méthodes :   SetProgress, IsInProgress, AbordLoading, Dispose
    /// </summary>
    public partial class ShippingProgressMonitorManager : IDisposable
    {
        /// <summary>
        /// Delegate d'appel de Marquee
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="values">ProgressMonitorValues</param>
        /// <param name="progressDataPropertyName">Nom de la colonne d'affichage du contrôle</param>
        private delegate void appelMarqueeDelegate(SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName);

        /// <summary>
        /// Table de [IList sur laquelle est effectué la recherche, Thread ouvert par cette class]
        /// </summary>
        private Dictionary<IList, Thread> tables = new Dictionary<IList, Thread>();

        /// <summary>
        /// Verrou d'accès à tables
        /// </summary>
        private readonly object m_tablesLock = new object();

        /// <summary>
        /// Boolean d'abord du thread actif
        /// </summary>
        private bool m_abord = false;

        /// <summary>
        /// Delegate d'appel de Marquee
        /// </summary>
        private ShippingProgressMonitorManager.appelMarqueeDelegate appelMarquee = null;

        /// <summary>
        /// Form du chargement en cours 
        /// </summary>
        private Control m_form = null;

        /// <summary>
        /// Boolean de suspension d'affichage des progressMonitor...
        /// </summary>
        private bool m_suspend = false;

        /// <summary>
        /// Boolean de suspension d'affichage des progressMonitor...
        /// </summary>
        public bool Suspend
        {
            get { return m_suspend; }
            set
            {
                // Setting true aborts every running load at once, and while it stays true
                // SetProgress(IList) starts nothing; setting it back to false does not restart the
                // loads that were aborted.
                m_suspend = value;
                if (m_suspend)
                    AbordLoading();
            }
        }

        /// <summary>
        /// Evennement DataReqired
        /// </summary>
        private DataReqiredEventHandler m_DataReqired = null;

        /// <summary>
        /// Evennement DataReqired
        /// </summary>
        public event DataReqiredEventHandler DataReqired
        {
            add
            {
                // Compare-exchange loop: the current delegate is read and combined with the new
                // handler, and the result is stored only if the field still holds what was read;
                // otherwise the loop retries with the newer value, so handlers added at the same
                // time from different threads are not lost.
                DataReqiredEventHandler handler = m_DataReqired;
                DataReqiredEventHandler obj2;
                do
                {
                    obj2 = handler;
                    DataReqiredEventHandler private_Action = (DataReqiredEventHandler)Delegate.Combine(obj2, value);
                    // CompareExchange returns the value the field held before the call; it equals
                    // obj2 only when the swap took place, which ends the loop.
                    handler = System.Threading.Interlocked.CompareExchange(ref m_DataReqired, private_Action, obj2);
                }
                while (handler != obj2);
            }
            remove
            {
                // Mirror of the add accessor, with Delegate.Remove in the same retry loop.
                DataReqiredEventHandler handler = m_DataReqired;
                DataReqiredEventHandler obj2;
                do
                {
                    obj2 = handler;
                    DataReqiredEventHandler private_Action = (DataReqiredEventHandler)Delegate.Remove(obj2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref m_DataReqired, private_Action, obj2);
                }
                while (handler != obj2);
            }
        }

        /// <summary>
        /// Evennement ProgressCompleted
        /// </summary>
        private ProgressCompleted m_ProgressCompleted = null;

        /// <summary>
        /// Evennement ProgressCompleted
        /// </summary>
        public event ProgressCompleted ProgressCompleted
        {
            add
            {
                // Same lock-free subscription pattern as DataReqired, applied to the
                // ProgressCompleted field.
                ProgressCompleted handler = m_ProgressCompleted;
                ProgressCompleted obj2;
                do
                {
                    obj2 = handler;
                    ProgressCompleted private_Action = (ProgressCompleted)Delegate.Combine(obj2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref m_ProgressCompleted, private_Action, obj2);
                }
                while (handler != obj2);
            }
            remove
            {
                ProgressCompleted handler = m_ProgressCompleted;
                ProgressCompleted obj2;
                do
                {
                    obj2 = handler;
                    ProgressCompleted private_Action = (ProgressCompleted)Delegate.Remove(obj2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref m_ProgressCompleted, private_Action, obj2);
                }
                while (handler != obj2);
            }
        }

        /// <summary>
        /// Constructeur principal
        /// </summary>
        public ShippingProgressMonitorManager(Control control)
        {
            // Every row update is marshalled to this control's thread. The delegate is built once
            // here so that every SetProgress call reuses it with BeginInvoke.
            m_form = control;
            appelMarquee = new ShippingProgressMonitorManager.appelMarqueeDelegate(SetProgressValue);
        }

        /// <summary>
        /// Retourne l'instance d'un nouveau thread
        /// </summary>
        private Thread LoadingThread()
        {
            // Lowest priority lets the UI thread run ahead of the loading work. The list reaches
            // LoadAllValues as the ParameterizedThreadStart argument. The thread is not started
            // here, because the caller must register it in tables first.
            return new Thread(new ParameterizedThreadStart(this.LoadAllValues)) { Priority = ThreadPriority.Lowest };
        }

        /// <summary>
        /// True only when the list is registered and mapped to the calling thread. Example: after
        /// AbordLoading removes the entry, or after a new SetProgress registers a second thread for
        /// the same list, the old worker gets false and skips its remaining writes.
        /// </summary>
        private bool IsOwner(IList list)
        {
            lock (m_tablesLock)
            {
                Thread owner;
                // After Dispose sets tables to null, this returns false for every list.
                return (tables != null) && tables.TryGetValue(list, out owner) && owner == System.Threading.Thread.CurrentThread;
            }
        }

        /// <summary>
        /// Charge tous les valeurs de binding que contient la liste et l'affiche dans les listes
        /// </summary>
        /// <param name="obj">Liste à parcourir</param>
        private void LoadAllValues(object obj)
        {
            // If Dispose has already cleared tables, the whole body is skipped, and neither the
            // connection nor ProgressCompleted is touched.
            if (tables != null)
            {
                IList list = obj as IList;

                ConnectionMsSql cnx = null;
                try
                {
                    // One connection is opened for each run and handed to the handlers through the
                    // args; the finally block closes it.
                    cnx = new ConnectionMsSql();

                    DataReqiredEventArgs args = new DataReqiredEventArgs(list, cnx);
                    try
                    {
                        // Exceptions from DataReqired handlers are logged. Loading continues
                        // with whatever entries the handlers had put into args.Data before the
                        // failure.
                        OnDataRequired(args);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "Plm.ShippingProgressMonitorManager.LoadAllValues", "", false);
                    }

                    // First pass: before any data is fetched, every row gets an empty
                    // ProgressMonitorData under each requested property name.
                    foreach (KeyValuePair<string, LoadView> data in args.Data)
                    {
                        VerifLoadView(list, data.Key);
                    }

                    // Second pass: each LoadView is run with (null, null, false), and all views
                    // are fetched before any binding starts. An exception thrown by a view leaves
                    // this try, but the finally block still runs.
                    Dictionary<string, DataView> args2data = new Dictionary<string, DataView>();
                    foreach (KeyValuePair<string, LoadView> data in args.Data)
                    {
                        args2data.Add(data.Key, data.Value(null, null, false));
                    }

                    foreach (KeyValuePair<string, DataView> data in args2data)
                    {
                        // These are the defaults when the handlers set no entry for this name:
                        // ProgressNbr, no superposition and no sub-row check.
                        bool subRow = false;
                        Jalvavel.Processes.Plm.ProgressMonitor.ProgressType type = Jalvavel.Processes.Plm.ProgressMonitor.ProgressType.ProgressNbr;
                        bool superpose = false;

                        if (args.ProgressType.ContainsKey(data.Key))
                            type = args.ProgressType[data.Key];
                        if (args.Superpose.ContainsKey(data.Key))
                            superpose = args.Superpose[data.Key];
                        if (args.CheckSubRow.ContainsKey(data.Key))
                            subRow = args.CheckSubRow[data.Key];

                        // A null tables means Dispose ran during the load. Returning here still
                        // runs the finally block.
                        if (tables == null)
                            return;

                        // The rows are bound only while this thread still owns the list.
                        if (IsOwner(list))
                            OnBind(list, data.Value, data.Key, type, superpose, subRow);
                    }
                }
                finally
                {
                    // The entry is removed only when no abort is running and this thread still
                    // owns it. During an abort, AbordLoading removes the entries itself, and a
                    // newer thread registered for the same list keeps its entry. IsOwner takes the
                    // same lock again, which is allowed because C# locks are reentrant.
                    lock (m_tablesLock)
                        if (tables != null)
                            if (!m_abord && IsOwner(list))
                                tables.Remove(list);

                    // Raised on the worker thread, not on the control's thread, whether loading
                    // finished, failed or had its entry removed.
                    OnProgressCompleted(list);
                    // cnx is null only when the ConnectionMsSql constructor threw.
                    if (cnx != null)
                        cnx.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Charge toutes les valeurs de binding que contient la liste 
        /// </summary>
        /// <param name="list">Liste à scanner</param>
        /// <param name="dataView">Données</param>
        /// <param name="propertyName">Propriété sur laquel peut être affiché</param>
        /// <param name="superpose">Permet de savoir si l'on superpose les données ou non</param>
        private void OnBind(IList list, DataView dataView, string propertyName, Jalvavel.Processes.Plm.ProgressMonitor.ProgressType type, bool superpose, bool subRow)
        {
            // A null view leaves each row with the empty data set by VerifLoadView.
            if (dataView == null)
                return;
            if (!IsOwner(list))
                return;
            // The converter formats the total-time labels of the time branches in the unit read
            // from Param.Unite.
            UnitConverter uc = new ValvoNia.Base.Tools.UnitConverter();
            uc.SP_Unite = Param.Unite;
            uc.SP_Type = MeasurementType.M;
            // Ownership is checked before each row, so a cancelled load stops within one row.
            // list.Count is read again on every pass.
            for (int k = 0; k < list.Count; k++)
            {
                if (!IsOwner(list))
                    return;

                // Items that are not SOLVEVAN_ProgressMonitorRow are skipped and get no update.
                SOLVEVAN_ProgressMonitorRow row = list[k] as SOLVEVAN_ProgressMonitorRow;
                if (row == null)
                    continue;
                // A row with no join expression or no name gets null data for this property, which
                // replaces the empty placeholder.
                if (row.JoinExpression == null)
                {
                    SetProgress(row, null, propertyName);
                    continue;
                }
                if (row.Name == null)
                {
                    SetProgress(row, null, propertyName);
                    continue;
                }

                DataRow[] foundRows = null;
                try
                {
                    //Voir si il exite la colonne ProgressMonitor

                    List<string> cols = new List<string>();
                    // The sort column is the first of IndexTemp_E and IndexTemp_P that the table
                    // contains. If it has neither, orderBy stays null and Select applies no sort.
                    // The order matters to the Progress branch, which treats the first matched row
                    // differently.
                    cols.Add(ProgressMonitorData.IndexTemp_E);
                    cols.Add(ProgressMonitorData.IndexTemp_P);
                    string orderBy = null;

                    foreach (string col in cols)
                    {
                        if (dataView.Table.Columns.Contains(col))
                        {
                            orderBy = col;
                            break;
                        }
                    }

                    // The filter runs on the underlying table, so the DataView's own RowFilter and
                    // Sort do not apply here.
                    foundRows = dataView.Table.Select(row.JoinExpression, orderBy);
                }
                catch
                {
                    //Si erreur de "Filter expression", approximativement la colonne de recherche n'existe pas
                    return;
                }

                // When no row matches, null data is posted for this property.
                if (foundRows.Length == 0)
                {
                    SetProgress(row, null, propertyName);
                    continue;
                }

                // The data is labelled with the row's name, and the branch chosen by type adds
                // value sets to it.
                ProgressMonitorData data = new ProgressMonitorData(row.Name.ToString());

                //Barre de progression en colonne
                if (type == ProgressType.Col)
                {
                    // The stock types are loaded and translated again for every list row that has
                    // matches.
                    StockTypeCollection stocksTypes = StockTypeCollection.GetAll();
                    stocksTypes.DoTrad();

                    int totQty = 0;
                    ProgressMonitorValues values = null;

                    // Each matched row adds one segment coloured by its stock type. Example:
                    // Tot_Qty_EP 200 and currQty 50 give 100*50/200 = 25%, and a total of 0 gives
                    // 0%. The label shows the total of the first matched row only, because values
                    // is created once.
                    foreach (DataRow row2 in foundRows)
                    {
                        totQty = row2[ProgressMonitorData.Tot_Qty_EP].ToInt32(0);
                        int achvQty = row2[ProgressMonitorData.currQty].ToInt32(0);

                        if (values == null)
                            values = new ProgressMonitorValues(string.Format("{0} : {1}", Traduction.TradWord("stockage"), totQty.ToString()));

                        // The stock id falls back to -1 when the cell cannot be converted.
                        StockType stock = stocksTypes.GetByItem(row2[ProgressMonitorData.Stock].ToInt32(-1));

                        values.Values.Add(new ProgressMonitorValue(stock.Color.ToArgb(),
                                                              (float)(totQty != 0 ? 100d * (double)achvQty / (double)totQty : 0d),
                                                              stock.TradText,
                                                              null));
                    }
                    if (values != null)
                        data.AddValues(values);
                }
                //Barre de progression multi-couleure Avance cumule en heure
                else if (type == ProgressType.AchvWork || type == ProgressType.AchvNbr || type == ProgressType.AchvNbrWork)
                {
                    // The time bar is built only if at least one matched row has a TotWork_CCONTR
                    // above 0; otherwise these two types add no time set.
                    if (type == ProgressType.AchvWork || type == ProgressType.AchvNbrWork)
                    {
                        bool hasToWork = false;
                        foreach (DataRow row2 in foundRows)
                            if (row2[ProgressMonitorData.TotWork_CCONTR].ToDouble(0) > 0)
                            {
                                hasToWork = true;
                                break;
                            }

                        if (hasToWork)
                        {
                            ProgressMonitorValues values = null;
                            foreach (DataRow row2 in foundRows)
                            {
                                // Each segment is 100*TotWork_CCONTR/TimeToSpent_E, so 3 against
                                // 12 gives 25%. The label uses the first row's TimeToSpent_E,
                                // formatted by the converter, and the Superpose flag from the
                                // handlers applies to this set.
                                double totWork = row2[ProgressMonitorData.TimeToSpent_E].ToDouble(0);
                                double actualWork = row2[ProgressMonitorData.TotWork_CCONTR].ToDouble(0);
                                int typeID = row2[ProgressMonitorData.TypeProd_E].ToInt32(0);
                                string tradText = row2[ProgressMonitorData.TypeProdTrad_T].ToString();

                                if (values == null)
                                {
                                    values = new ProgressMonitorValues(string.Format("{0} : {1}{2}", Traduction.TradWord("temps"), uc.SetVal(totWork), uc.sLibUnit()));
                                    values.Superpose = superpose;
                                }

                                values.Values.Add(new ProgressMonitorValue(typeID,
                                                                 (float)(100d * (double)actualWork / (double)totWork),
                                                                 tradText,
                                                                 null));
                            }
                            if (values != null)
                                data.AddValues(values);
                        }
                    }
                    // AchvNbrWork reaches this block as well, so it can carry two sets: time
                    // first, then quantity. This set keeps the default Superpose. Example: currQty
                    // 30 of Tot_Qty_EP 120 gives 25%.
                    if (type == ProgressType.AchvNbrWork || type == ProgressType.AchvNbr)
                    {
                        ProgressMonitorValues values = null;
                        foreach (DataRow row2 in foundRows)
                        {
                            int totQty = row2[ProgressMonitorData.Tot_Qty_EP].ToInt32(0);
                            int actualQty = row2[ProgressMonitorData.currQty].ToInt32(0);
                            int typeID = row2[ProgressMonitorData.TypeProd_E].ToInt32(0);
                            string tradText = row2[ProgressMonitorData.TypeProdTrad_T].ToString();

                            if (values == null)
                            {
                                values = new ProgressMonitorValues(string.Format("{0} : {1}", Traduction.TradWord("stockage"), totQty.ToString()));
                            }

                            values.Values.Add(new ProgressMonitorValue(typeID,
                                                             (float)(100d * (double)actualQty / (double)totQty),
                                                             tradText,
                                                             null));
                        }
                        if (values != null)
                            data.AddValues(values);
                    }
                }
                //Barre de progression deleted Qty
                else if (type == ProgressType.ProgressTime || type == ProgressType.ProgressNbr || type == ProgressType.ProgressNbrTime)
                {
                    // In these types the first accepted row opens a set with a base percentage,
                    // and each later row adds a segment scaled from that base.
                    ProgressMonitorValues values_Time = null;
                    ProgressMonitorValues values_Nbr = null;

                    int nbr = 0;
                    double delTime = 0;
                    foreach (DataRow dataRow in foundRows)
                    {
                        // The loop stops at a row whose IndexTemp_E is not 1 as long as no count
                        // set exists yet. For ProgressNbr types this check applies only to the
                        // first row. For ProgressTime, values_Nbr is never created, so the check
                        // applies to every row.
                        if ((values_Nbr == null) && dataRow[ProgressMonitorData.IndexTemp_E].ToInt32(0) != 1)//ne pas calculer les tege si c'est le cas avec index egale 1. 
                            break;
                        //Nombre de tege
                        if (type == ProgressType.ProgressNbr || type == ProgressType.ProgressNbrTime)
                        {
                            int totQty = 0;
                            // A Qty_Tege that is negative or cannot be converted (read as -1)
                            // falls back to the row's MaxQty.
                            if (dataRow["Qty_Tege"].ToInt32(-1) < 0)
                                totQty = row.MaxQty;
                            else
                                totQty = dataRow["Qty_Tege"].ToInt32(-1);

                            float percentage = 0f;
                            if (values_Nbr == null)
                            {
                                // The first row sets the base: DELETED_MAND_INCOM_ALL over the
                                // total. Example: 30 of 120 gives 25%. nbr keeps this count for
                                // the later rows.
                                nbr = dataRow["DELETED_MAND_INCOM_ALL"].ToInt32(0);
                                percentage = totQty != 0 ? ((float)nbr / (float)totQty) * 100f : 0f;
                                values_Nbr = new ProgressMonitorValues(string.Format("{0} : {1}", Traduction.TradWord("stockage"), totQty.ToString()), percentage, dataRow["TypeProgMon"].ToInt32(0), dataRow["TypeProgMonTrad"].ToString());
                                values_Nbr.Superpose = true;
                                data.AddValues(values_Nbr);
                            }
                            else
                            {
                                int deleted = dataRow["DELETED_MAND_INCOM_ALL"].ToInt32(0);
                                // Later rows scale the base ratio by PTG over their own
                                // DELETED_MAND_INCOM_ALL. Example: base 30/120 = 0.25, with PTG 10
                                // and deleted 40, gives 0.25*0.25*100 = 6.25%. A zero total or
                                // zero deleted gives 0.
                                percentage = (totQty != 0 && deleted != 0) ? (((float)nbr / (float)totQty)) * ((float)dataRow["PTG"].ToInt32(0) / ((float)deleted)) * 100f : 0f;
                                values_Nbr.Values.Add(new ProgressMonitorValue(dataRow["TypeProgMon"].ToInt32(0), percentage, dataRow["TypeProgMonTrad"].ToString(), null));
                            }
                        }

                        //Barre de progression deleted temps
                        if (type == ProgressType.ProgressTime || type == ProgressType.ProgressNbrTime)
                        {
                            // M is read from the current row, so later segments divide by their
                            // own M rather than by the first row's.
                            double totTime = dataRow["M"].ToDouble(0);
                            float percentage = 0f;

                            if (values_Time == null)
                            {
                                // Base for the time set: Z over M of the first row. Example: Z 6
                                // and M 24 give 25%. delTime keeps that Z for the later rows.
                                delTime = dataRow["Z"].ToDouble(0);
                                percentage = ((float)delTime / (float)totTime) * 100f;
                                values_Time = new ProgressMonitorValues(string.Format("{0} : {1}{2}", Traduction.TradWord("temps"), uc.SetVal(totTime), uc.sLibUnit()), percentage, dataRow["TypeProgMon"].ToInt32(0), dataRow["TypeProgMonTrad"].ToString());
                                values_Time.Superpose = true;
                                data.AddValues(values_Time);
                            }
                            else
                            {
                                // Example: delTime 6, with this row's M 24, Y 2 and Z 8, gives
                                // (6/24)*(2/8)*100 = 6.25%.
                                percentage = (((float)delTime / (float)totTime)) * ((float)dataRow["Y"].ToDouble(0) / (float)dataRow["Z"].ToDouble(0)) * 100f;
                                values_Time.Values.Add(new ProgressMonitorValue(dataRow["TypeProgMon"].ToInt32(0), percentage, dataRow["TypeProgMonTrad"].ToString(), null));
                            }
                        }
                    }
                }
                // The data is posted even when no branch added any values, and that data then
                // replaces the placeholder.
                SetProgress(row, data, propertyName);
            }
        }

        private void VerifLoadView(IList list, string propertyName)
        {
            // Posts a fresh empty ProgressMonitorData under the property name to every row, so
            // earlier results are replaced before the new data arrives.
            if (!IsOwner(list))
                return;
            int i = 0;

            while (i < list.Count)
            {
                SOLVEVAN_ProgressMonitorRow row = list[i] as SOLVEVAN_ProgressMonitorRow;
                //Si c'est la colonne du contrôle
                if (row != null)
                    SetProgressVerifLoad(row, propertyName);

                i++;
            }
        }

        private void SetProgressVerifLoad(SOLVEVAN_ProgressMonitorRow row, string propertyName)
        {
            if (row != null)
            {
                // A new instance is created for each row, so no two rows share the same
                // placeholder object.
                ProgressMonitorData data = new ProgressMonitorData();
                SetProgress(row, data, propertyName);
            }
        }

        /// <summary>
        /// Permet de settre la barre de progression
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="values">Valeurs de mise à jour</param>
        /// <param name="progressDataPropertyName">Nom de la colonne d'affichage du contrôle</param>
        private void SetProgressValue(SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName)
        {
            // A null name is turned into an empty string because a Dictionary key cannot be null.
            if (string.IsNullOrEmpty(progressDataPropertyName))
                progressDataPropertyName = string.Empty;

            // Runs on the control's thread through BeginInvoke. The dictionary is created lazily,
            // then the entry is added or replaced, so each row holds one entry per property name.
            if (row.ProgressMonitor == null)
                row.ProgressMonitor = new Dictionary<string, ProgressMonitorData>();

            if (!row.ProgressMonitor.ContainsKey(progressDataPropertyName))
                row.ProgressMonitor.Add(progressDataPropertyName, values);
            else
                row.ProgressMonitor[progressDataPropertyName] = values;

            // The row is refreshed only after its dictionary holds the new value.
            row.UpdateProgressMonitor();
        }

        /// <summary>
        /// Permet de settre la barre de progression
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="values">Valeurs de mise à jour</param>
        /// <param name="progressDataPropertyName">Nom de la colonne d'affichage du contrôle</param>
        private void SetProgress(SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName)
        {
            // Nothing is posted when the control is null (after Dispose) or its handle is not
            // created yet, and such updates are not kept for later.
            if (m_form != null)
            {
                if (m_form.Created)
                {
                    try
                    {
                        // BeginInvoke returns at once, so the worker keeps going while the updates
                        // queue on the control's thread in the order they were posted.
                        m_form.BeginInvoke(appelMarquee, new object[] { row, values, progressDataPropertyName });
                    }
                    catch (ObjectDisposedException)
                    {
                        //La form est déjà détruite
                    }
                }
            }
        }

        /// <summary>
        /// Abort toutes les loadings
        /// </summary>
        public void AbordLoading()
        {
            // The flag stops nested calls. While it is set, IsInProgress returns false and
            // SetProgress(IList) starts no thread.
            if (!m_abord)
            {
                m_abord = true;
                try
                {
                    if (tables != null)
                        if (tables.Count > 0)
                            while (tables.Count > 0)
                            {
                                IList list;
                                Thread thread;
                                // The entries are taken one at a time under the lock, and the lock
                                // is released before aborting. Removing the entry first makes the
                                // worker's IsOwner return false, and its finally sees m_abord set
                                // and does not remove anything.
                                lock (m_tablesLock)
                                {
                                    if (tables.Count == 0)
                                        break;
                                    list = tables.Keys.First();
                                    //first key
                                    if (list == null)
                                        continue;
                                    thread = tables[list];
                                    tables.Remove(list);
                                }
                                if (thread == null)
                                    continue;
                                // Threads that have already ended are just dropped from the table.
                                if (!thread.IsAlive)
                                    continue;
                                //Abord
                                Console.WriteLine("Abord Thread : " + thread.Name);
                                // CancelThreadCommand is called with the thread before
                                // Thread.Abort raises ThreadAbortException in it, and the worker's
                                // finally block then runs.
                                ConnexionManager.PlmMain.CancelThreadCommand(thread);
                                thread.Abort();
                            }
                }
                catch (Exception ex)
                {
                    // The error is logged, and the flag is cleared whatever happened, so new loads
                    // can start afterwards.
                    Log.WriteLog(ex, "Plm.ShippingProgressMonitorManager.AbordLoading", "", false);
                }
                m_abord = false;
            }
        }

        /// <summary>
        /// Permet de settre une valeur du monitor
        /// </summary>
        public void SetProgress(IList table)
        {
            //Si encore le thread d'abord est en cours en attend
            while (m_abord) { }
            // A null list, an active suspension or a list that is already loading is ignored. A
            // second request for a list being loaded is dropped, not queued.
            if (table != null)
            {
                if (!m_suspend)
                {
                    if (!IsInProgress(table))
                    {
                        if (!m_abord)
                        {
                            // The thread name includes the list's runtime type and is printed by
                            // AbordLoading when that thread is aborted.
                            Thread loadingThread = this.LoadingThread();
                            loadingThread.Name = "Affichage de progression pour la row : " + table.GetType().FullName;
                            // The list is registered before Start so that the worker's first
                            // IsOwner check finds its own thread. After Dispose nothing is
                            // registered, and the started worker returns at once because tables is
                            // null.
                            lock (m_tablesLock)
                                if (tables != null)
                                    tables.Add(table, loadingThread);
                            loadingThread.Start(table);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicite votre désir de libérer cet objet.
        /// </summary>
        public void Dispose()
        {
            // Running loads are aborted before the fields are cleared. tables is set to null under
            // the lock so that workers see it consistently, and with m_form null no later update
            // is posted.
            this.AbordLoading();
            appelMarquee = null;
            lock (m_tablesLock)
                tables = null;
            m_form = null;
        }

        /// <summary>
        /// Retourne true si IList en cours de chargement
        /// </summary>
        /// <param name="table">IList cible à verifier is en cours de chargement</param>
        public bool IsInProgress(IList table)
        {
            // While an abort runs this reports false, even for lists still in the table.
            if (m_abord)
                return false;

            // The lookup uses the list's own Equals and GetHashCode through the dictionary's
            // default comparer.
            lock (m_tablesLock)
                return (tables != null) && tables.ContainsKey(table);
        }

        /// <summary>
        /// Retourne true si IList en cours de chargement
        /// </summary>
        public bool IsInProgress()
        {
            // True when any list is registered, unless an abort is running.
            if (m_abord)
                return false;

            lock (m_tablesLock)
                return (tables != null) && (tables.Count > 0);
        }

        /// <summary>
        /// Evennement DataReqired
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDataRequired(DataReqiredEventArgs e)
        {
            // Called on the worker thread, and the handlers fill e with the views and display
            // options for each property name.
            if (m_DataReqired != null)
                m_DataReqired(this, e);
        }

        /// <summary>
        /// Evennement ProgressCompleted
        /// </summary>
        /// <param name="table"></param>
        protected virtual void OnProgressCompleted(IList table)
        {
            // Handlers receive the finished list and run on the worker thread, so they must
            // marshal any UI work themselves.
            if (m_ProgressCompleted != null)
                m_ProgressCompleted(this, table);
        }

        /// <summary>
        /// Permet de demplacer une progressMonitor
        /// </summary>
        /// <param name="progressMonitor">Liste des progressMonitor</param>
        /// <param name="oldKey">Ancienne clef à remplacer</param>
        /// <param name="newKey">Nouvelle clef de remplacement</param>
        public static Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> Copy(Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> progressMonitor, string oldKey, string newKey)
        {
            // Returns a new dictionary with oldKey renamed to newKey. Example: keys A and B with
            // oldKey A and newKey C give C and B. A null oldKey renames every key, so Add throws
            // ArgumentException once there are two entries. A null newKey gives a plain copy, and
            // a null input returns null.
            Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> d = null;
            if (progressMonitor != null)
            {
                d = new Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData>();
                foreach (string key in progressMonitor.Keys)
                {
                    string k = key;
                    if (newKey != null)
                        if ((k == oldKey) || (oldKey == null))
                            k = newKey;
                    // The value stored under each key is the one from the source dictionary; only
                    // the key can change.
                    d.Add(k, progressMonitor[key]);
                }
            }
            return d;
        }
    }
}
