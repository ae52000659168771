using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The employee's functions (in no part; written from the employee screen that holds it): one check box a function
    /// of the EmployeeFunction flags, bound to the employee row's EmployeeFunctions.
    /// </summary>
    public class EmployeeFunctionsList : UserControl
    {
        private readonly CheckedListBox list = new CheckedListBox();
        private bool filling;

        public event EventHandler EmployeeFunctionsChanged;

        public EmployeeFunctionsList()
        {
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            foreach (EmployeeFunction function in Enum.GetValues(typeof(EmployeeFunction)))
            {
                // Undefined is no function; Stocker is another name of StockManager.
                if (function != EmployeeFunction.Undefined && !list.Items.Contains(function))
                    list.Items.Add(function);
            }
            list.Format += (s, e) => e.Value = ((EmployeeFunction)e.ListItem).GetTrad();
            list.ItemCheck += List_ItemCheck;
            Controls.Add(list);
        }

        /// <summary>
        /// The checked functions, as one set of flags.
        /// </summary>
        [Bindable(true)]
        public EmployeeFunction EmployeeFunctions
        {
            get
            {
                EmployeeFunction functions = EmployeeFunction.Undefined;
                foreach (EmployeeFunction function in list.CheckedItems)
                    functions |= function;
                return functions;
            }
            set
            {
                filling = true;
                try
                {
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        EmployeeFunction function = (EmployeeFunction)list.Items[i];
                        list.SetItemChecked(i, (value & function) == function);
                    }
                }
                finally
                {
                    filling = false;
                }
            }
        }

        /// <summary>
        /// A read-only screen shows the functions without letting them change.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            list.Enabled = !readOnly;
        }

        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (filling)
                return;
            // ItemCheck comes before the item's state changes: the change is told once it has.
            BeginInvokeOrRun(() => EmployeeFunctionsChanged?.Invoke(this, EventArgs.Empty));
        }

        private void BeginInvokeOrRun(Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }
    }
}
