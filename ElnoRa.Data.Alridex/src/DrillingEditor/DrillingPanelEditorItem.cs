/*
 * Wraps a DrillingPanelEditor in a DotNetBar item so a drilling value can be edited inside a bar
 * or popup. The constructor builds and configures the editor. Paint places the editor into the
 * host container the first time the item is drawn. The editor's SelectionValidated event is passed
 * on to ButtonOkClick subscribers with this item as sender.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Cad;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam.ToolingValue;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    public class DrillingPanelEditorItem: BaseItem
    {
        DrillingPanelEditor ed;
        /// <summary>
        /// Reads the editor's Value on each access; this item keeps no separate copy.
        /// </summary>
        public DrillingValue Value { get => ed.Value; }
        EventHandler ButtonOk;
        /// <summary>
        /// Add and remove use a compare-exchange retry loop. The new combined delegate is stored
        /// only if ButtonOk still equals the snapshot just taken; otherwise the loop retries with
        /// the newer value, so concurrent subscribers are not lost.
        /// </summary>
        public event EventHandler ButtonOkClick
        {
            add
            {
                EventHandler handlerStock;
                EventHandler current = ButtonOk;
                do
                {
                    handlerStock = current;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(handlerStock, value);
                    current = Interlocked.CompareExchange(ref ButtonOk, newHandler, handlerStock);
                }
                while (current != handlerStock);
            }
            remove
            {
                EventHandler handlerStock;
                EventHandler current = ButtonOk;
                do
                {
                    handlerStock = current;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(handlerStock, value);
                    current = Interlocked.CompareExchange(ref ButtonOk, newHandler, handlerStock);
                }
                while (current != handlerStock);
            }
        }

        /// <summary>
        /// Raises ButtonOkClick with this item as sender and empty arguments when the editor
        /// validates a selection; with no subscriber nothing happens.
        /// </summary>
        void onValidated(object o, EventArgs e)
        {
            if (ButtonOk != null)
                ButtonOk(this, new EventArgs());
        }

        public DrillingPanelEditorItem(DrillingValue value)
        {
            ed = new DrillingPanelEditor(new DrillingEditor());
            ed.SelectionValidated += onValidated;
            ed.Value = value;
            // The editor's controls are translated first; the drilling type collection is assigned
            // afterwards and translated separately with DoTrad.
            ElnoRa.SP_Traduction.TradControl(ed);
            ed.DrillingTypeCollection = DrillingTypeCollection.GetAll(false, false);
            ed.DrillingTypeCollection.DoTrad();
            ed.Dock = DockStyle.Fill;
        }

        public override void Paint(ItemPaintArgs p)
        {
            // The editor is added only while the container is still empty, so later repaints do
            // not add it again.
            if (p.ContainerControl.Controls.Count == 0)
            {
                p.ContainerControl.Dock = DockStyle.Fill;
                p.ContainerControl.Size = ed.Size;
                p.ContainerControl.Controls.Add(ed);
            }
        }

        /// <summary>
        /// Any caller that tries to clone this item through Copy gets a NotSupportedException.
        /// </summary>
        public override BaseItem Copy()
        {
            throw new NotSupportedException();
        }
    }
}
