/*
 * Wraps a balloon form so callers show it as a non-modal alert that closes itself, anchored to the
 * bottom-right of the screen, and re-exposes the form's close as the manager's own FormClosed
 * event. HandleEvents wires the balloon's close button to CloseBalloon and the form's FormClosed
 * to OnForm_FormClosed, which raises FormClosed with the manager as sender. UnhandleEvents
 * detaches both. ShowDialog is rejected, so Show is the only display path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;

namespace Jalvavel.Forms
{
    public class FormInfoBalloonManager<T> : FormManager<T> where T : FormInfoBalloon
    {
        public FormInfoBalloonManager() : base()
        {

        }

        /// <summary>
        /// 关闭气泡窗口
        /// </summary>
        public void CloseBalloon()
        {
            // Hiding first takes the balloon off screen before Close runs. Close then raises the
            // form's FormClosed, which reaches subscribers through OnForm_FormClosed while the
            // handlers are attached.
            Form.Hide();
            Form.Close();
        }

        /// <summary>
        /// 显示气球窗口
        /// </summary>
        public override void Show()
        {
            Rectangle screen = Screen.GetWorkingArea(Form);
            // Puts the form's bottom-right corner on the working area's bottom-right corner, which
            // excludes the taskbar. For example, a working area ending at 1920 by 1040 and a 261
            // by 135 form give location 1659, 905.
            Form.Location = new Point(screen.Right - Form.Width, screen.Bottom - Form.Height);
            // With AutoClose set, the balloon closes itself after the timeout of 15, so FormClosed
            // can fire without the user clicking close.
            Form.AutoClose = true;
            Form.AutoCloseTimeOut = 15;
            // The alert animates bottom to top, matching the bottom-edge position set above.
            Form.AlertAnimation = eAlertAnimation.BottomToTop;
            Form.AlertAnimationDuration = 400;
            Form.Show(false);
        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialog()
        {
            // A balloon is only shown modeless, so any ShowDialog call fails instead of blocking.
            throw new InvalidOperationException();
        }

        #region FormClosed Event

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private event FormClosedEventHandler _OnFormClosed;

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        public event FormClosedEventHandler FormClosed
        {
            add
            {
                FormClosedEventHandler handle = _OnFormClosed;
                FormClosedEventHandler currentHandle;
                FormClosedEventHandler newHandle;
                
                // Lock-free add: combine the new handler with the snapshot and swap it in only if
                // the field still holds that snapshot. If another thread changed it meanwhile,
                // CompareExchange returns the newer value and the loop retries with it.
                do
                {
                    currentHandle = handle;
                    newHandle = (FormClosedEventHandler)System.Delegate.Combine(currentHandle, value);
                    handle = System.Threading.Interlocked.CompareExchange<FormClosedEventHandler>(ref _OnFormClosed, newHandle, currentHandle);
                }
                while (handle != currentHandle);
            }
            remove
            {
                FormClosedEventHandler handle = _OnFormClosed;
                FormClosedEventHandler currentHandle;
                FormClosedEventHandler newHandle;

                // Same retry loop as add, using Delegate.Remove. Removing a handler that was never
                // added leaves the list unchanged.
                do
                {
                    currentHandle = handle;
                    newHandle = (FormClosedEventHandler)System.Delegate.Remove(currentHandle, value);
                    handle = System.Threading.Interlocked.CompareExchange<FormClosedEventHandler>(ref _OnFormClosed, newHandle, currentHandle);
                }
                while (handle != currentHandle);
            }
        }

        #endregion FormClosed Event

        #region Base method overrides

        /// <summary>
        /// HandleEvents
        /// </summary>
        protected override void HandleEvents()
        {
            // Base wiring runs first, then the close button and the form's close are attached.
            // UnhandleEvents must detach the same pair so these handlers don't stay attached.
            base.HandleEvents();
            Form.btnClose.Click += OnbtnClose_Click;
            Form.FormClosed += OnForm_FormClosed;
        }

        /// <summary>
        /// UnhandleEvents
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnClose.Click -= OnbtnClose_Click;
            Form.FormClosed -= OnForm_FormClosed;
        }
        #endregion Base method overrides
        
        #region Runtime event handlers

        /// <summary>
        /// OnFormClosed Event Method
        /// </summary>
        protected virtual void OnFormClosed(FormClosedEventArgs e)
        {
            // The sender is the manager, not the form. With no subscribers, nothing is raised.
            if (_OnFormClosed != null) _OnFormClosed(this, e);    // event
        }

        #endregion Runtime event handlers

        #region Form event handlers

        /// <summary>
        /// btnClose_Click
        /// </summary>
        private void OnbtnClose_Click(object sender, EventArgs e)
        {
            CloseBalloon();
        }

        /// <summary>
        /// Form_FormClosed
        /// </summary>
        private void OnForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Relays the form's close arguments, including the close reason, through the manager's
            // event.
            OnFormClosed(e);
        }

        #endregion Form event handlers
    }
}
