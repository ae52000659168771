/*
 * Base for view models that wrap a DTO and track edits to it for undo, save and change
 * notification. Property writes go through SetPropertyValue, which keeps one cached setter per
 * property name; Revert replays those setters, and a successful Save or ClearPropertyCache drops
 * them, so undo information lives only between the first edit and that point. Two instances
 * compare equal when their Id and DisplayName match.
 */
using ZalneBex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Api.Model.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    public abstract class ViewModelObjectBase<T> : INotifyPropertyChanged, IViewModelObjectBase, IViewModelObjectSaveable, IViewModelObjectRevertable, IViewModelObjectPropertyChanged<T>, IEquatable<ViewModelObjectBase<T>> where T : IDto
    {
        public abstract T ModelObject { get; }


        /// <summary>
        /// When true, RaisePropertyChanged drops notifications; they are not queued for later.
        /// </summary>
        private bool _suspendPR;
        public bool SuspendPropertyChanged { get { return this._suspendPR; } set { this._suspendPR = value; } }

        /// <summary>
        /// Stays null until the first property write, so HasUndoInfoStored and Revert treat null
        /// and empty alike.
        /// </summary>
        private List<IPropertySetter> _propertySetterCache;

        private void AddToPropertySetterCache(IPropertySetter c)
        {
            if (this._propertySetterCache == null)
                this._propertySetterCache = new List<IPropertySetter>();

            this._propertySetterCache.Add(c);
        }

        public void ClearPropertyCache()
        {
            this._propertySetterCache = null;
        }

        /// <summary>
        /// createPs runs only when no cached setter has this property name, so a later write of the
        /// same property reuses the first setter and its stored state.
        /// </summary>
        public bool SetPropertyValue(Func<IPropertySetter> createPs, object value, [CallerMemberName] string propertyName = null, bool raiseEvent = true)
        {
            var ps = this._propertySetterCache?.Count > 0 ? this._propertySetterCache.FirstOrDefault(np => np.PropertyName == propertyName) : null;

            if (ps == null)
            {
                ps = createPs();

                // cache property setter info
                this.AddToPropertySetterCache(ps);
            }

            return ps.SetValue(value, raiseEvent);

        }

        /// <summary>
        /// The &amp;= does not short-circuit, so every cached setter is reverted even after one
        /// reports failure; the result is true only if all succeed, and true when nothing is
        /// cached.
        /// </summary>
        public virtual bool Revert()
        {
            var ret = true;

            if (this._propertySetterCache?.Count > 0)
            {
                foreach (var ps in this._propertySetterCache)
                {
                    this.OnPropertyReverting(ps.PropertyName);

                    ret &= ps.Revert();
                }
            }

            return ret;
        }

        public bool HasUndoInfoStored()
        {
            return this._propertySetterCache?.Count > 0;
        }

        /// <summary>
        /// Returns true only when saveFunc is given and returns a non-null result; a null result
        /// leaves the cache intact, so edits can still be reverted.
        /// </summary>
        public bool Save(Func<SaveResult> saveFunc, out SaveResult saveResult)
        {
            if (saveFunc != null)
            {
                saveResult = saveFunc();

                // if saved object was new -> set id
                if (saveResult != null)
                {
                    if (this is IViewModelObjectSettableId)
                        (this as IViewModelObjectSettableId).SetId(saveResult.NewId);

                    // Dropping the setters makes the saved values the new baseline for Revert and
                    // HasUndoInfoStored.
                    this.ClearPropertyCache();

                    return true;

                }
            }
            else
            {
                saveResult = null;
            }

            return false;
        }

        public abstract int Id { get; }
        public abstract string DisplayName { get; }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing is raised when there are no subscribers or while SuspendPropertyChanged is set.
        /// </summary>
        public virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                if (!this.SuspendPropertyChanged)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual void OnPropertyReverting(string propertyName)
        {
            // can be overridden
        }

        #region Impementation of IEquatable<ViewModelObjectBase<T>>
        public bool Equals(ViewModelObjectBase<T> other)
        {
            return this == other;
        }
        #endregion

        #region Overrinding implementation of Object Equals methode
        public override bool Equals(object other)
        {
            return other is ViewModelObjectBase<T> && this == (ViewModelObjectBase<T>)other;
        }
        #endregion

        #region Overriding the object GetHashCodeMethod()
        /// <summary>
        /// A constant hash keeps equal objects on the same hash code, since equality uses Id and
        /// DisplayName.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion

        #region Overriding the object equality operator
        public static bool operator ==(ViewModelObjectBase<T> left, ViewModelObjectBase<T> right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null)) { return true; }
            if (ReferenceEquals(left, null)) { return false; }
            if (ReferenceEquals(right, null)) { return false; }
            // Instances with Id 5 and DisplayName "A" are equal even when they are different
            // objects or wrap different DTOs.
            return left.Id == right.Id && left.DisplayName == right.DisplayName;
        }

        public static bool operator !=(ViewModelObjectBase<T> left, ViewModelObjectBase<T> right)
        {
            return !(left == right);
        }
        #endregion
    }
}
