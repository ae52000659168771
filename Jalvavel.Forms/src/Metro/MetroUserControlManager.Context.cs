/*
 * Manages showing and closing a MetroUserControl as a panel on the main form held by the context,
 * optionally sliding it in from a side. Show asks the main form manager to display the panel and
 * then, in a callback run through _MultiThreading, focuses it, marks it shown, raises Shown and
 * marks it visible. Close raises Closing, removes the panel and raises Closed with the result. A
 * Close that arrives after the panel is marked shown but before it is marked visible is held in
 * _DialogResult and replayed once Show's callback finishes. ShowModal builds on Show by pumping
 * messages until Closed reports a result.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Metro
{
    public class MetroUserControlManager<T, U> : UserControlManager<T>, IMetroUserControlManager
        where T : MetroUserControl
        where U : IFormContext
    {

        #region Properties

        public U Context { get { return _Context; } }
        public bool IsShowned { get { return _IsShowned; } }

        #endregion

        #region Fields

        private U _Context;
        /// <summary>
        /// Side remembered from Show; Close prefers it over its own argument.
        /// </summary>
        private eSlideSide? _SlideSide;
        private MultiThreading _MultiThreading;
        /// <summary>
        /// Set inside Show's callback just before Shown is raised, while _IsVisible is set only
        /// after the handlers return, so Close can tell when it is called from a Shown handler.
        /// </summary>
        private bool _IsShowned;
        private bool _IsVisible = false;
        /// <summary>
        /// Pending result of a Close requested before the panel became visible; while it is set,
        /// further Close calls are ignored.
        /// </summary>
        private DialogResult? _DialogResult;

        #endregion

        #region Ctr

        public MetroUserControlManager(U context)
        {
            this._Context = context;
            this._MultiThreading = new MultiThreading(Context.FormMainManager.Form);
            if (form == null)
                throw new ArgumentNullException("MetroUserControlManager needs an Windows form user control to manage.");
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Blocks on EndInvoke while the invoked delegate calls Application.DoEvents until the
        /// Closed handler stores a result or the main form is disposed. If the form is disposed
        /// first, result stays null and Abort is returned. The finally block unsubscribes the
        /// handler, so repeated calls do not accumulate handlers.
        /// </summary>
        public DialogResult ShowModal(eSlideSide? slideSide = (eSlideSide?)null)
        {
            DialogResult? result = null;
            var ev = new ClosedEventHandler((sender, e) => { result = e.Result; });
            try
            {
                this.Closed += ev;
                this.Form.CreateControl();
                this.Show(slideSide);
                var test = this.Form.BeginInvoke(new Func<bool>(() => {
                    while (result == null && !this.Context.FormMainManager.Form.IsDisposed)
                        Application.DoEvents();
                    return true;
            }));

                this.Form.EndInvoke(test);
                return result == null ? DialogResult.Abort : result.Value;
            }
            finally
            {
                this.Closed -= ev;
            }
        }

        public void Show(eSlideSide? slideSide = (eSlideSide?)null)
        {
            // Show is ignored while the panel is shown; Close resets _IsShowned.
            if (!this._IsShowned)
            {
                this._SlideSide = slideSide;
                if (this._SlideSide != null)
                {
                    this.Context.FormMainManager.ShowPanel(this, new eSlideSide?(this._SlideSide.Value));
                }
                else
                {
                    this.Context.FormMainManager.ShowPanel(this);
                }
                this._MultiThreading.InvokeMethod(() => 
                { 
                    Application.DoEvents(); 
                    // If Focus returns false, the panel is made the main form's active control and
                    // selected instead.
                    if (!this.Form.Focus())
                    {
                        ((ContainerControl)this.Context.FormMainManager.Form).ActiveControl = this.Form;
                        this.Form.Select();
                    }
                    this._IsShowned = true;
                    this.OnShown();
                    this._IsVisible = true;
                    // Replays a Close deferred during the Shown handlers, now that _IsVisible is
                    // true, so it takes the normal closing path.
                    if (this._DialogResult != null)
                    {
                        DialogResult result = this._DialogResult.Value;
                        this._DialogResult = null;
                        this.Close(result);
                    }
                });
            }
        }

        /// <summary>
        /// Does nothing when a close is already pending or the panel was never shown. A Closing
        /// handler can cancel, leaving the panel and flags unchanged.
        /// </summary>
        public void Close(DialogResult result = DialogResult.None, eSlideSide? slideSide = (eSlideSide?)null)
        {
            if (this._DialogResult == null)
            {
                if (this._IsShowned)
                {
                    if (this._IsVisible)
                    {
                        var ev = new ClosingEventArgs(result);
                        this.OnClosing(ev);
                        if (!ev.Cancel)
                        {
                            var side = this._SlideSide;
                            // Example: Show() with no side followed by Close(OK, Left) slides out
                            // to the Left side; had Show been given a side, that side would win.
                            if (side == null && slideSide != null)
                            {
                                side = slideSide;
                            }
                            if (side != null)
                            {
                                this.Context.FormMainManager.ClosePanel(this, new eSlideSide?(side.Value));
                            }
                            else
                            {
                                this.Context.FormMainManager.ClosePanel(this);
                            }
                            this._IsVisible = false;
                            this._IsShowned = false;
                            this.OnClosed(result);
                        }
                    }
                    else
                    {
                        // Deferred; Show's callback passes this to Close once the panel is
                        // visible.
                        this._DialogResult = result;
                    }
                }
            }
        }

        /// <summary>
        /// Each raiser checks its event for null so nothing is raised without subscribers.
        /// </summary>
        protected virtual void OnShown()
        {
            if (Shown != null)
                Shown(this, new EventArgs());
        }

        protected virtual void OnClosed(DialogResult result)
        {
            if (Closed != null)
                Closed(this, new ClosedEventArgs(result));
        }

        protected virtual void OnClosing(ClosingEventArgs e)
        {
            if (Closing != null)
                Closing(this, e);
        }

        #region Virtuals

        public virtual void ManageKeyDown(Keys keyCode) { }

        /// <summary>
        /// Default reports the bar code as not processed; derived managers override to handle it.
        /// </summary>
        public virtual bool ProcessBarCode(string barCode) { return false; }

        public virtual void BtnMessageClick(object sender, EventArgs e)
        {
            if (MessageClickedEvent != null)
                MessageClickedEvent(this, new EventArgs());
        }

        #endregion

        #endregion

        #endregion

        #region Events

        public event ClosedEventHandler Closed;
        public event ClosingEventHandler Closing;
        public event EventHandler Shown;
        public event EventHandler MessageClickedEvent;

        #endregion

        #region IMetroUserControlManager implement

        /// <summary>
        /// The explicit members expose the typed context and control through the non-generic
        /// interface.
        /// </summary>
        IFormContext IMetroUserControlManager.Context { get => this.Context; }
        MetroUserControl IMetroUserControlManager.Form => this.Form;

        #endregion

    }
}
