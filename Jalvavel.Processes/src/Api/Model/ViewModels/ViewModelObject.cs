/*
 * Supports view models that wrap a DTO. PropertySetter records a model property's value when it is
 * created, then writes new values by reflection and raises the view model's change notification.
 * ViewModelObjectList turns a list of view models back into their DTOs, and SaveResult pairs a
 * saved DTO with an integer id.
 */
using ValvoNia.Base.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public class SaveResult
    {
        public ZalneBex.IDto Dto { get; private set; }
        public int NewId { get; private set; }
        public SaveResult(ZalneBex.IDto dto, int newId)
        {
            Dto = dto;
            NewId = newId;
        }
    }

    public class PropertySetter<T>
        : IPropertySetter
        where T : ZalneBex.IDto
    {
        private IViewModelObjectPropertyChanged<T> vmo;
        object oldValue;
        PropertyInfo prop;
        /// <summary>
        /// Through CallerMemberName, a call from inside a property's accessor supplies that
        /// property's name. The name must match a public property on the model object's runtime
        /// type, and the value read at this moment is the one Revert restores.
        /// </summary>
        public PropertySetter(IViewModelObjectPropertyChanged<T> viewModel
            , [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            if (viewModel.ModelObject == null)
            {
                throw new ArgumentNullException("viewModel.ModelObject");
            }

            vmo = viewModel;
            this.PropertyName = propertyName;
            prop = vmo.ModelObject.GetType().GetProperty(PropertyName);
            oldValue = prop.GetValue(vmo.ModelObject);
        }

        public string PropertyName
        {
            get;
            private set;
        }

        public bool SetValue(object newValue, bool raiseEvent = true)
        {
            // object.Equals treats two nulls as equal and compares boxed values by value, so
            // writing the current value again changes nothing and returns false without raising an
            // event.
            if (!object.Equals(newValue, this.prop.GetValue(vmo.ModelObject)))
            {
                prop.SetValue(vmo.ModelObject, newValue);
                if (raiseEvent) vmo.RaisePropertyChanged(PropertyName);
                return true;
            }
            return false;
        }

        public bool Revert()
        {
            // Revert raises the change notification whenever it writes a value.
            return this.SetValue(this.oldValue);
        }
    }

    /// <summary>
    /// A sortable binding list that is able to create a DTO list from its content.
    /// </summary>
    /// <typeparam name="T">The type of ViewModelObject</typeparam>
    /// <typeparam name="U">The type of model DTO embedded within the ViewModelObject.</typeparam>
    public class ViewModelObjectList<T, U> : SortableBindingList<T> where T : ViewModelObjectBase<U> where U : ZalneBex.IDto
    {
        public List<U> ToModelList()
        {
            // Builds a new list holding each item's ModelObject, in the list's current order.
            return this.Select(obj => obj.ModelObject).ToList();
        }

        public override bool SupportsAdvancedSorting => false;
    }
}
