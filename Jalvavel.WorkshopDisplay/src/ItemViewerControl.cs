/*
 * A Windows Forms control that plays a looping slideshow of display items described by a workshop
 * display row. LoadConf reads the options from the row, and BuildList turns each workshop object
 * into items: documents expand into their own items, balances and 3D projects give one item per
 * filtered ID, and each gadget gives one item. The first control is built on a background task,
 * and a one-shot timer then drives RefreshViewer, which shows the control BuildNextControl
 * prepared, starts preparing the following one and sets the next delay. When a pass ends and the
 * stored row has a newer DATM, the whole configuration is reloaded; title, comment, counter and
 * progress events report what is on screen.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Enums;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Plm.WorkshopDisplay.Options;
using Jalvavel.WorkshopDisplay.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace Jalvavel.WorkshopDisplay
{
    public class ItemViewerControl : UserControl
    {
        /// <summary>
        /// Position in displayItems of the item on screen; the counter text and progress percentage
        /// are derived from it.
        /// </summary>
        private int index;
        /// <summary>
        /// currentControl is the control now on screen; nextControl is the one prepared in the
        /// background, and is null when none could be built or once RefreshViewer has taken it.
        /// </summary>
        Control currentControl;
        Control nextControl;

        BaseDisplayItem currentItem;
        BaseDisplayItem nextItem;
        /// <summary>
        /// Index of nextItem, used by RefreshViewer to decide whether the slideshow advances or
        /// wraps.
        /// </summary>
        int nextIndex;

        List<BaseDisplayItem> displayItems = new List<BaseDisplayItem>();

        /// <summary>
        /// AutoReset is false, so each Elapsed fires once and RefreshViewer restarts the timer
        /// after choosing the next interval.
        /// </summary>
        System.Timers.Timer timer;
        Param param;
        MultiThreading invoker;
        /// <summary>
        /// wdRow is the row the current configuration came from; newRow holds the latest copy
        /// fetched by TestRowChanged and becomes the source of the reloaded Config.
        /// </summary>
        WorkshopDisplay_Row wdRow;
        WorkshopDisplay_Row newRow;

        DashboardGadget_Table dashBoardGadgetTable;

        /// <summary>
        /// Maps a gadget's DgaId to the title shown for it, so that gadgets sharing a title get
        /// numbered suffixes; it is cleared whenever the slideshow wraps.
        /// </summary>
        Dictionary<int, string> nameGadgetsCollection;
        /// <summary>
        /// Task running BuildNextControl; RefreshViewer waits on it before reading nextControl,
        /// nextItem and nextIndex.
        /// </summary>
        Task thread;
        WaitAnim waitAnim;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The setter raises TitleChanged only when the value actually differs; Comment and Counter
        /// follow the same pattern.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if(title != value)
                {
                    title = value;
                    OnTitleChanged();
                }
            }          
        }

        public event EventHandler TitleChanged;

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                if(comment != value)
                {
                    comment = value;
                    OnCommentChanged();
                }
            }
        }

        public event EventHandler CommentChanged;

        public string Counter
        {
            get
            {
                return counter;
            }
            set
            {
                if(counter != value)
                {
                    counter = value;
                    OnCounterChanged();
                }
            }
        }

        public event EventHandler CounterChanged;

        public event ProgressChangedEventHandler ProgressChanged;

        string title;
        string comment;
        string counter;

        /// <summary>
        /// The invoker and wait animation are bound to this control so background code can marshal
        /// work onto its UI thread.
        /// </summary>
        public ItemViewerControl()
        {
            InitializeComponent();
            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(RefreshViewer);
            timer.AutoReset = false;
            nameGadgetsCollection = new Dictionary<int, string>();

            invoker = new MultiThreading(this);
            waitAnim = new WaitAnim(this);
        }
        /// <summary>
        /// Rebuilds displayItems from param.List in list order. IdList starts empty for each
        /// object, so a balance or 3D project whose filter is neither a project filter nor a status
        /// filter adds no items. A project filter yields IDs from the chosen project IDs; a status
        /// filter yields IDs for the chosen statuses and this row's CPY_ID.
        /// </summary>
        void BuildList()
        {
            displayItems.Clear();

            foreach(WorkshopObject wo in param.List)
            {
                // Document
                WorkshopDocument wd = wo as WorkshopDocument;
                if(wd != null)
                    displayItems.AddRange(wd.GetItems());

                // Balance
                List<int> IdList = new List<int>();
                WorkshopBalance wb = wo as WorkshopBalance;
                if(wb != null)
                {
                    // первый фильтр
                    WorkshopProjectFilter wpf = (wb as WorkshopObjectWithFilter).FilterParam as WorkshopProjectFilter;
                    if(wpf != null)
                    {
                        HashSet<int> set = new HashSet<int>();
                        foreach(Project prj in wpf.ProjectList)
                            set.Add(prj.Id);

                        IdList = Project_Factory.GetComIdsForWorkshopDisplay(set);
                    }

                    // второй фильтр
                    WorkshopStatusFilter wsf = (wb as WorkshopObjectWithFilter).FilterParam as WorkshopStatusFilter;
                    if(wsf != null)
                    {
                        HashSet<int> set = new HashSet<int>();
                        foreach(DrawingStatus status in wsf.List)
                            set.Add((int)status);

                        IdList = Project_Factory.GetComIdsForWDisplayByStatus(set, wdRow.CPY_ID.ToInt32());
                    }

                    // формируем
                    foreach(int comID in IdList)
                    {
                        // Each generated item copies the display time and comment of the workshop
                        // object it came from.
                        BalanceDisplayItem bal = new BalanceDisplayItem(comID, wb.TypeBalance.ToString());
                        bal.Time = wo.Time;
                        bal.Comment = wo.Comment;
                        displayItems.Add(bal);
                    }
                }

                // Project3D
                WorkshopProject3D wproject3d = wo as WorkshopProject3D;
                if(wproject3d != null)
                {
                    // первый фильтр
                    WorkshopProjectFilter wpf = (wproject3d as WorkshopObjectWithFilter).FilterParam as WorkshopProjectFilter;
                    if(wpf != null)
                    {
                        HashSet<int> set = new HashSet<int>();
                        foreach(Project prj in wpf.ProjectList)
                            set.Add(prj.Id);

                        IdList = Project_Factory.GetComIdsForWorkshopDisplay(set);
                    }

                    // второй фильтр
                    WorkshopStatusFilter wsf = (wproject3d as WorkshopObjectWithFilter).FilterParam as WorkshopStatusFilter;
                    if(wsf != null)
                    {
                        HashSet<int> set = new HashSet<int>();
                        foreach(int status in wsf.List)
                        {
                            set.Add(status);
                        }

                        IdList = Project_Factory.GetComIdsForWDisplayByStatus(set, wdRow.CPY_ID.ToInt32());
                    }

                    // формируем
                    foreach(int comID in IdList)
                    {
                        Project3DDisplayItem proj = new Project3DDisplayItem(comID);
                        proj.Time = wo.Time;
                        proj.Feedback = wproject3d.Feedback;
                        proj.Comment = wo.Comment;
                        displayItems.Add(proj);
                    }
                }

                // Gadget
                WorkshopGadget wgadg = wo as WorkshopGadget;
                if(wgadg != null)
                {
                    GadgetDisplayItem gadg = new GadgetDisplayItem(wgadg.DGA_ID);
                    gadg.Time = wo.Time;
                    gadg.Comment = wo.Comment;
                    displayItems.Add(gadg);
                }
            }
        }

        /// <summary>
        /// Builds the control for the current index and returns that item through the out
        /// parameter; the control can be null for a gadget with no dashboard row.
        /// </summary>
        private System.Windows.Forms.Control BuildFirstControl(out BaseDisplayItem item)
        {
            Control control = BuildControl(index);
            item = displayItems[index];

            return control;
        }
        /// <summary>
        /// Runs on a background task. The precondition is that displayItems is not empty, since the
        /// final indexing uses it even when no control was built. Example: with 3 items and index
        /// 2, the first candidate is item 0, then 1, then 2.
        /// </summary>
        private void BuildNextControl()
        {
            invoker.InvokeMethod(() => waitAnim.Enabled = false);

            int ind = index;
            int tries = 0;
            // Items whose control comes back null (a gadget without a dashboard row) are skipped
            // by moving on, wrapping to 0 after the last. If every item yields null, the loop
            // stops after one full pass and leaves nextControl null.
            while(nextControl == null && tries < displayItems.Count)
            {
                tries++;
                if(ind + 1 < displayItems.Count)
                    ind += 1;
                else
                    ind = 0;

                nextControl = BuildControl(ind);
            }

            // nextItem is set even when nextControl stays null; RefreshViewer checks both before
            // showing anything.
            nextItem = displayItems[ind];
            nextIndex = ind;
        }

        /// <summary>
        /// Chooses the control by the item's runtime type inside an invoke, so the control is
        /// created on the UI thread. Items of any other type return null.
        /// </summary>
        private Control BuildControl(int index)
        {
            Control control = null;

            invoker.InvokeMethod(() =>
            {
                DocumentDisplayItem docItem = displayItems[index] as DocumentDisplayItem;
                if(docItem != null)
                    control = new DocumentItemControl(docItem);

                BalanceDisplayItem balItem = displayItems[index] as BalanceDisplayItem;
                if(balItem != null)
                    control = new BalanceItemControl(balItem, wdRow.CPY_ID.ToInt32());

                Project3DDisplayItem projItem3D = displayItems[index] as Project3DDisplayItem;
                if(projItem3D != null)
                    control = new Project3DItemControl(projItem3D, invoker);

                GadgetDisplayItem gadgItem = displayItems[index] as GadgetDisplayItem;
                if(gadgItem != null)
                {

                    // The gadget's dashboard row is looked up in the table loaded by LoadConf,
                    // using a DGA_ID filter expression; the control is kept only if that lookup
                    // produced a row.
                    var gadg = new GadgetItemControl(gadgItem, wdRow.CPY_ID.ToInt32(), dashBoardGadgetTable.SelectFirst($"DGA_ID={gadgItem.DGA_ID}"));

                    if(gadg.GadgetControl.DashboardGadgetRow != null)
                        control = gadg;
                }
            });

            if(control != null)
                control.Dock = DockStyle.Fill;

            // LoadControl runs on the calling thread, outside the invoke, after docking is set;
            // the 3D control also received the invoker to marshal its own UI work.
            Project3DItemControl itemControl = control as Project3DItemControl;
            if(itemControl != null)
                itemControl.LoadControl();

            return control;
        }

        /// <summary>
        /// Timer callback; no SynchronizingObject is set, so it runs on a thread-pool thread and
        /// reaches the UI only through the invoker.
        /// </summary>
        private void RefreshViewer(object sender, ElapsedEventArgs e)
        {
            Config configuration = null;

            // дожидаемся завершенмя потока создания нового компонента
            timer.Stop();
            // Joining the build task ensures the next* fields are final before they are read.
            if(thread != null && !thread.IsCompleted)
                thread.Wait();

            // обновляем счетчик
            int ind = (nextControl != null && nextItem != null) ? nextIndex : index + 1;
            // Only a forward move that stays in range counts as a normal step; anything else
            // restarts at item 0.
            if(ind > index && ind < displayItems.Count)
                index = ind;
            else
            {
                index = 0;
                nameGadgetsCollection.Clear();

                // прогоняем сборщик мусора
                GC.Collect();

                // обновляемся, если в конце цикла
                if(index == 0 && TestRowChanged())
                {
                    // обнулим - обновим глобальный грид и все пересчитаем
                    if(nextControl != null)
                        invoker.InvokeMethod(() => nextControl.Dispose());
                    nextControl = null;

                    // правим объект настроек
                    configuration = new Config(newRow);
                    LoadConf(configuration);
                    return;
                }

                // Without a reload the slideshow continues from ind, e.g. a prepared item 0; if
                // ind equals Count, index stays 0.
                if(ind < displayItems.Count)
                    index = ind;
            }     

            // показывваем готовый - если он есть
            Control controlToShow = null;

            // currentItem changes only when a prepared control exists, so otherwise the previous
            // item's Time is used below.
            if(nextControl != null && nextItem != null)
            {
                controlToShow = nextControl;
                nextControl = null;
                currentItem = nextItem;
            }

            // делаем новый
            if(controlToShow == null)
                timer.Interval = 100;
            else
                timer.Interval = 3000;

            // The next control starts building before the current one is added; the wait at the
            // top of the next tick joins this task.
            thread = Task.Run(() => BuildNextControl());

            // Time is in seconds and overrides the default only above 3, whether or not a control
            // is shown: Time 10 gives 10000 ms.
            if(currentItem.Time > 3)
                timer.Interval = (currentItem.Time * 1000);

            // Passing null only removes the old control.
            AddControl(controlToShow);

            currentControl = controlToShow;
            timer.Start();
        }

        /// <summary>
        /// In one UI-thread invoke, removes the old control, adds the new one, copies its title and
        /// comment, and updates the counter and progress. Callers assign currentControl only after
        /// this returns, so the field still refers to the old control here.
        /// </summary>
        private void AddControl(Control control)
        {
            invoker.InvokeMethod(() =>
            {
                SuspendLayout();

                // удаляем старую
                if(currentControl != null)
                {
                    currentControl.Dispose();
                    Controls.Remove(currentControl);
                }

                // добавляем новую
                if(control != null)
                    Controls.Add(control);

                // заголовок
                BalanceItemControl balControl = control as BalanceItemControl;
                if(balControl != null)
                {
                    Title = balControl.Title;
                    Comment = balControl.Comment;
                }
                else
                {
                    GadgetItemControl gadgControl = control as GadgetItemControl;
                    if(gadgControl != null)
                    {
                        string title = gadgControl.Title;
                        // A gadget seen before reuses its stored title. Otherwise each stored
                        // title equal to the current candidate bumps the suffix: if the collection
                        // holds 5 → "Sales", a new gadget 7 titled "Sales" becomes "Sales (1)".
                        if(nameGadgetsCollection.ContainsKey(gadgControl.DgaId))
                            nameGadgetsCollection.TryGetValue(gadgControl.DgaId, out title);
                        else
                        {
                            int count = 1;

                            foreach(var el in nameGadgetsCollection)
                            {
                                if(el.Value == title)
                                {
                                    title = gadgControl.Title + " (" + count.ToString() + ")";
                                    ++count;
                                }
                            }

                            nameGadgetsCollection.Add(gadgControl.DgaId, title);
                        }

                        Title = title;
                        Comment = gadgControl.Comment;
                    }
                    else
                    {
                        Project3DItemControl proj3DControl = control as Project3DItemControl;
                        if(proj3DControl != null)
                        {
                            Title = proj3DControl.Title;
                            Comment = proj3DControl.Comment;
                        }
                        else
                        {
                            DocumentItemControl docControl = control as DocumentItemControl;
                            if(docControl != null)
                            {
                                Title = docControl.Title;
                                Comment = docControl.Comment;
                            }
                        }
                    }
                }

                // Счетчик и название
                Counter = (index + 1) + "/" + displayItems.Count;

                ResumeLayout();

                // прогресс
                ProgressChangedEventArgs args = new ProgressChangedEventArgs((index + 1) * 100 / displayItems.Count, this);
                OnProgressChanged(args);
            });
        }
        /// <summary>
        /// Fetches the row again by WKD_ID and reports a change only when its DATM is strictly
        /// later than the loaded row's; a null result means no change. newRow is kept for
        /// RefreshViewer to build the new Config.
        /// </summary>
        private bool TestRowChanged()
        {
            bool result = false;

            newRow = WorkshopDisplay_Factory.GetById(wdRow.WKD_ID.ToInt32()).GetFirst();
            if(newRow != null && DateTime.Compare(newRow.DATM.ToDateTime(true), wdRow.DATM.ToDateTime(true)) > 0)
                result = true;

            return result;
        }
        /// <summary>
        /// The wait animation is drawn after the base paint, so it appears over the control's own
        /// background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            waitAnim.Draw(e.Graphics);
        }
        protected virtual void OnTitleChanged()
        {
            if(TitleChanged != null)
                this.TitleChanged(this, new EventArgs());
        }
        protected virtual void OnCommentChanged()
        {
            if(CommentChanged != null)
                this.CommentChanged(this, new EventArgs());
        }
        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            if(ProgressChanged != null)
                ProgressChanged?.Invoke(this, args);
        }
        protected virtual void OnCounterChanged()
        {
            if(CounterChanged != null)
                this.CounterChanged(this, new EventArgs());
        }
        /// <summary>
        /// Entry point for showing a configuration, also used for reloads. The item list and the
        /// gadget table are loaded on the caller's thread before any control is built. If the list
        /// is empty, nothing is shown, the timer is not started and the wait animation stays
        /// enabled.
        /// </summary>
        public void LoadConf(Config configuration)
        {
            param = new Param();

            wdRow = configuration.Row;
            param = Param.Deserialize(wdRow.WKD_OPT.ToString());

            Control control = null;
            invoker.InvokeMethod(() => waitAnim.Enabled = true);

            BuildList();
            dashBoardGadgetTable = DashboardGadget_Factory.GetAllWithNames();

            if(displayItems.Count > 0)
            {
                // The continuation runs after the first control is built; a fault is reported in a
                // message box on the UI thread, and the timer is then never started.
                Task.Run(() => control = BuildFirstControl(out currentItem)).ContinueWith(task =>
                {
                    if(task.IsFaulted)
                    {
                        invoker.InvokeMethod(() => MessageBox.Show(this, task.Exception.GetBaseException().Message));
                        return;
                    }

                    // Preparation of the second control starts before the first is added, matching
                    // the order used in RefreshViewer.
                    thread = Task.Run(() => BuildNextControl());

                    AddControl(control);
                    currentControl = control;

                    // Same delay rule as RefreshViewer: 3000 ms unless the item's Time exceeds 3
                    // seconds.
                    timer.Interval = 3000;
                    if(currentItem.Time > 3)
                        timer.Interval = (currentItem.Time * 1000);

                    timer.Start();
                });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Stopping the timer first prevents another RefreshViewer tick from running
                // against a disposed control.
                timer.Stop();
                timer.Dispose();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ItemViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ItemViewerControl";
            this.Size = new System.Drawing.Size(666, 402);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
