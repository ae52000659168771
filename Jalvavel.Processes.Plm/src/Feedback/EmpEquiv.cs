/*
 * Models name-to-employee equivalences for data binding. LoadForCompany builds one EmpEquiv per
 * row for a company, and a bound view may edit EMP_ID only on entries flagged for confirmation.
 * GetResult keeps the entries with a usable employee id, producing the EmpEquiv array that
 * ConsolidCslEmployeeProcess takes as its run argument. HaveToSave reports whether that array
 * would be non-empty.
 */
namespace Jalvavel.Processes.Plm.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;

    public class EmpEquiv : INotifyPropertyChanged, IReadOnlyPropertyObject, ITabNameAndColId
    {
        private PropertyChangedEventHandler
        propertyChanged;
        /// <summary>
        /// Subscriptions use a compare-and-swap loop: the current delegate is read, combined or
        /// reduced, and stored only if no other thread replaced it meanwhile; otherwise the step
        /// repeats, so concurrent add and remove calls are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler priorHandler = this.propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    priorHandler = this.propertyChanged;
                    newHandler = (PropertyChangedEventHandler)System.Delegate.Combine(priorHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, priorHandler) !=
                                         priorHandler);
            }
            remove
            {
                PropertyChangedEventHandler priorHandler = this.propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    priorHandler = this.propertyChanged;
                    newHandler = (PropertyChangedEventHandler)System.Delegate.Remove(priorHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, priorHandler) !=
                                         priorHandler);
            }
        }

        private string equivName;
        public string EquivName => this.equivName;
        private object
        employeeId;
        public object EMP_ID
        {
            get => this.employeeId;
            set
            {
                // Object references are compared, so a newly boxed value equal to the old one
                // still counts as a change and raises PropertyChanged.
                if (this.employeeId != value)
                {
                    this.employeeId = value;
                    this.OnPropertyChanged("EMP_ID");
                }
            }
        }

        private bool
        askEquiv;

        public
        EmpEquiv(string equivName, object employeId, bool askEquiv = false)
        {
            // A null, empty or whitespace name throws ArgumentNullException; the employee id is
            // stored as given and may be null or DBNull.
            if (string.IsNullOrWhiteSpace(equivName))
                throw new ArgumentNullException(nameof(equivName));

            this.equivName = equivName;
            this.employeeId = employeId;
            this.askEquiv = askEquiv;
        }

        protected
        virtual void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        bool
        IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            // Only EMP_ID can be edited, and only when the entry was loaded with askEquiv true;
            // every other property is read-only.
            if (propertyName == "EMP_ID")
            {
                if (this.askEquiv)
                    return false;
                return true;
            }

            return true;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return false;
        }

        string ITabNameAndColId.Name => this.equivName;
        /// <summary>
        /// Requires EMP_ID to be non-null.
        /// </summary>
        string ITabNameAndColId.ColId => this.employeeId.ToString();
    }
    public class EmpEquivTable : SortableBindingList<EmpEquiv>
    {
        /// <summary>
        /// Private, so tables are created only through LoadForCompany.
        /// </summary>
        private EmpEquivTable()
        {
        }

        public bool
        HaveToSave()
        {
            return EmpEquivTable.HaveToSave(this);
        }

        public EmpEquiv[] GetResult()
        {
            return EmpEquivTable.GetResult(this);
        }

        public static EmpEquivTable LoadForCompany(int cpyId)
        {
            // Company ids must be positive.
            if (cpyId <= 0)
                throw new ArgumentOutOfRangeException(nameof(cpyId));

            DataTable employeeToConsolid = FeedbackFbkCsl_Factory.GetEmployeeToConsolid(cpyId);
            EmpEquivTable empEquivTable = new EmpEquivTable();
            // Each row supplies the name, the raw EMP_ID value and the confirmation flag that
            // decides whether EMP_ID is editable.
            foreach (DataRow row in employeeToConsolid.Rows)
                empEquivTable.Add(
                    new EmpEquiv(row["EMP_EQV_name"].ToString(), row["EMP_ID"],
                                 row["EMP_EQV_askConfirm"].ToBoolean()));
            return empEquivTable;
        }

        public static bool
        HaveToSave(EmpEquivTable table)
        {
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            return EmpEquivTable.GetResult(table).Length > 0;
        }

        public static EmpEquiv[] GetResult(EmpEquivTable table)
        {
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            List<EmpEquiv> empEquivList = new List<EmpEquiv>();
            foreach (EmpEquiv empEquiv in table)
            {
                // Keeps entries whose EMP_ID is neither null nor DBNull and whose ToInt32(-1)
                // result is not -1; for example, DBNull or a value giving -1 is dropped, while 42
                // is kept.
                if (empEquiv.EMP_ID.IsNullOrDbNull() == false && empEquiv.EMP_ID.ToInt32(-1) != -1)
                    empEquivList.Add(empEquiv);
            }

            return empEquivList.ToArray();
        }
    }
}
