// GuiHandle and EventArgsPass: in no part; written from their one caller (FormServicesManager's search end, of another
// version), which hands a form and steps to run on the form's thread, in order.
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    /// <summary>A value and the steps to run with it.</summary>
    internal sealed class EventArgsPass<T> : EventArgs
    {
        public EventArgsPass(T value, params Func<T>[] steps)
        {
            Value = value;
            Steps = steps ?? new Func<T>[0];
        }

        public T Value { get; }

        public Func<T>[] Steps { get; }
    }

    internal static class GuiHandle<TForm, T> where TForm : Control
    {
        /// <summary>Runs the steps in order on the form's thread (at once when already on it); returns the last step's result.</summary>
        public static T ExecAction(TForm form, EventArgsPass<T> args)
        {
            Func<T> run = () =>
            {
                T result = args.Value;
                foreach (Func<T> step in args.Steps)
                {
                    result = step();
                }
                return result;
            };
            if (form.InvokeRequired)
            {
                return (T)form.Invoke(run);
            }
            return run();
        }
    }
}
