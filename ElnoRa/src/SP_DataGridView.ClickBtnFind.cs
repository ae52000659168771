/*
 * Declares five public events of the grid user control: a Find button click, Enter and Delete key
 * presses, cell validation and sort completion. Each event is backed by a delegate field of the
 * same class. Every add and remove accessor follows one pattern. It reads the field, builds a new
 * combined or reduced delegate, and publishes it with Interlocked.CompareExchange, retrying until
 * no other thread changed the field in between. The Description, Category and Browsable attributes
 * list the events in the designer's property grid under the given categories.
 */
#region

using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
#endregion

namespace ElnoRa
{
    #region Partial Class: SP_DataGridView

    public partial class SP_DataGridView 
        : SpUserControl,
            INotifyPropertyChanged,
            ISupportInitialize,
            SOLVEVANReadOnly
    {
        #region SelbeRel BtnFind

        /// <summary>
        ///  SelbeRel BtnFind
        /// </summary>
        [Description("Click sur le bouton Find")]
        [Category("SelbeRel")]
        [Browsable(true)]
        public event BtnFindClickEventHandler ClickBtnFind
        {
            // Lock-free subscribe. Delegates are immutable, so a new multicast delegate is built
            // from a snapshot and stored only if the field still holds that snapshot.
            add
            {
                BtnFindClickEventHandler handler;
                BtnFindClickEventHandler c;

                // This is the first snapshot of the current invocation list. Later passes reuse
                // the value CompareExchange returned instead of reading the field again.
                handler = clickBtnFind;
                do
                {
                    c = handler;
                    // Delegate.Combine returns value alone when c is null and c alone when value
                    // is null, so the first subscriber needs no special case.
                    var b = (BtnFindClickEventHandler) Delegate.Combine(c, value);
                    // CompareExchange writes b only if the field still equals c, and returns what
                    // it found. Example: the snapshot holds A, and another thread stores A+C in
                    // the meantime. The call returns A+C, which differs from c, so the loop runs
                    // again and stores A+C+value, losing neither handler.
                    handler = Interlocked.CompareExchange(ref clickBtnFind, b, c);
                } while (handler != c);
            }
            // Unsubscribe uses the same retry loop as add, so a concurrent add or remove is never
            // overwritten.
            remove
            {
                BtnFindClickEventHandler handler;
                BtnFindClickEventHandler c;

                handler = clickBtnFind;
                do
                {
                    c = handler;
                    // Delegate.Remove drops the last occurrence of value from the list. If value
                    // is not subscribed, c comes back unchanged. Removing the only handler leaves
                    // null, so code raising the event must allow for a null field.
                    var b = (BtnFindClickEventHandler) Delegate.Remove(c, value);
                    handler = Interlocked.CompareExchange(ref clickBtnFind, b, c);
                } while (handler != c);
            }
        }

        #endregion

        #region SelbeRel - DataGridViewKeyPressEnter

        /// <summary>
        /// Enter key subscriptions go to their own field, separate from the Delete event below,
        /// although both use the same handler type.
        /// </summary>
        [Description("KeyPress sur enter")]
        [Category("SelbeRel")]
        [Browsable(true)]
        public event DataGridViewKeyPressEnterEventHandler DataGridViewKeyPressEnter
        {
            add
            {
                DataGridViewKeyPressEnterEventHandler handler;
                DataGridViewKeyPressEnterEventHandler c;

                handler = dataGridViewKeyPressEnter;
                do
                {
                    c = handler;
                    var b = (DataGridViewKeyPressEnterEventHandler) Delegate.Combine(c, value);
                    handler = Interlocked.CompareExchange(ref dataGridViewKeyPressEnter, b, c);
                } while (handler != c);
            }
            remove
            {
                DataGridViewKeyPressEnterEventHandler handler;
                DataGridViewKeyPressEnterEventHandler c;

                handler = dataGridViewKeyPressEnter;
                do
                {
                    c = handler;
                    DataGridViewKeyPressEnterEventHandler b = (DataGridViewKeyPressEnterEventHandler)
                        Delegate.Remove(c, value);
                    handler = Interlocked.CompareExchange(ref dataGridViewKeyPressEnter, b, c);
                } while (handler != c);
            }
        }
        #endregion

        #region SelbeRel - DataGridViewKeyPressDelete

        /// <summary>
        /// This event shares the Enter event's delegate type, so one handler method can serve both
        /// keys. Which field stores a handler decides which key it answers.
        /// </summary>
        [Description("KeyPress sur suppr")]
        [Category("SelbeRel")]
        [Browsable(true)]
        public event DataGridViewKeyPressEnterEventHandler DataGridViewKeyPressDelete
        {
            add
            {
                DataGridViewKeyPressEnterEventHandler handler;
                DataGridViewKeyPressEnterEventHandler c;

                handler = dataGridViewKeyPressDelete;
                do
                {
                    c = handler;
                    var b = (DataGridViewKeyPressEnterEventHandler) Delegate.Combine(c, value);
                    handler = Interlocked.CompareExchange(ref dataGridViewKeyPressDelete, b, c);
                } while (handler != c);
            }
            remove
            {
                DataGridViewKeyPressEnterEventHandler handler;
                DataGridViewKeyPressEnterEventHandler c;

                handler = dataGridViewKeyPressDelete;
                do
                {
                    c = handler;
                    DataGridViewKeyPressEnterEventHandler b = (DataGridViewKeyPressEnterEventHandler)
                        Delegate.Remove(c, value);
                    handler = Interlocked.CompareExchange(ref dataGridViewKeyPressDelete, b, c);
                } while (handler != c);
            }
        }
        #endregion

        #region SelbeRel - CellValidating

        /// <summary>
        /// Handlers are stored in this control's own field. These accessors do not pass them on to
        /// any other object.
        /// </summary>
        [Description("Se produit lorsqu'une cellule perd le focus d'entrée, activant ainsi la validation du contenu")]
        [Category("SP_Focus")]
        [Browsable(true)]
        public event DataGridViewCellValidatingEventHandler CellValidating
        {
            add
            {
                DataGridViewCellValidatingEventHandler handler;
                DataGridViewCellValidatingEventHandler c;

                handler = cellValidating;
                do
                {
                    c = handler;
                    var b = (DataGridViewCellValidatingEventHandler) Delegate.Combine(c, value);
                    handler = Interlocked.CompareExchange(ref cellValidating, b, c);
                } while (handler != c);
            }
            remove
            {
                DataGridViewCellValidatingEventHandler handler;
                DataGridViewCellValidatingEventHandler c;

                handler = cellValidating;
                do
                {
                    c = handler;
                    DataGridViewCellValidatingEventHandler b = (DataGridViewCellValidatingEventHandler)
                        Delegate.Remove(c, value);
                    handler = Interlocked.CompareExchange(ref cellValidating, b, c);
                } while (handler != c);
            }
        }
        #endregion

        /// <summary>
        /// SelbeRel - Evenement Sorted
        /// </summary>
        [Description("Se produit lorsque le contrôle DataGridView termine une opération de tri")]
        [Category("SP_Données")]
        [Browsable(true)]
        public event EventHandler Sorted
        {
            // This is the same compare-and-swap loop on the sorted field, using the plain
            // EventHandler type.
            add
            {
                EventHandler handler;
                EventHandler c;

                handler = sorted;
                do
                {
                    c = handler;
                    var b = (EventHandler) Delegate.Combine(c, value);
                    handler = Interlocked.CompareExchange(ref sorted, b, c);
                } while (handler != c);
            }
            remove
            {
                EventHandler handler;
                EventHandler c;

                handler = sorted;
                do
                {
                    c = handler;
                    // Removing a handler that was never added leaves the field unchanged, so the
                    // loop ends on its first pass unless another thread changed the field.
                    var b = (EventHandler) Delegate.Remove(c, value);
                    handler = Interlocked.CompareExchange(ref sorted, b, c);
                } while (handler != c);
            }
        }
    }
}

#endregion
