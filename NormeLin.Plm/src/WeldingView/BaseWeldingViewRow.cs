/*
 * Abstract base for the rows of a welding view: it keeps the owning table, exposes display columns
 * (CHECK, PART1, PART2, ASSEMBLY, GUID, NUMBER) that return null unless a subclass overrides them,
 * and raises PropertyChanged for bindings. Through IReadOnlyPropertyObject every property is
 * reported as read-only, and the decision to allow deletion is handed to the overridable
 * CanDelete, which returns false here.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using SGC = ValvoNia.Base.Collections;
using IAssemblyWeld = NormeLin.Plm.AssemblyWeld.IWeldDetails;

namespace NormeLin.Plm.WeldingView
{
    public abstract class BaseWeldingViewRow : SGC.IExpandObject, INotifyPropertyChanged, IReadOnlyPropertyObject
    {
        private IWeldingViewTable table;

        public event PropertyChangedEventHandler PropertyChanged;


        public IWeldingViewTable Table => table;

        public abstract IAssemblyWeld AssemblyWeldRow
        {
            get;
        }

        public virtual object CHECK => null;

        public abstract object Expand
        {
            get;
            set;
        }

        public virtual object PART1 => null;

        public virtual object PART2 => null;

        public virtual object ASSEMBLY => null;

        public virtual object GUID => null;

        public virtual object NUMBER => null;


        public BaseWeldingViewRow(IWeldingViewTable table)
        {
            this.table = table;
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name when no argument is passed, so a
        /// property can notify with a bare call.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual bool CanDelete()
        {
            return false;
        }

        /// <summary>
        /// Returns true for any name, so no column of any row is editable.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Routes the interface call to the protected virtual method so each subclass decides
        /// whether deletion is allowed.
        /// </summary>
        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return CanDelete();
        }
    }
}
