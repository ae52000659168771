/*
 * Wraps material DTOs in view models exposing id, name and description, collected in a list that
 * is flagged read-only or not when it is created. ToViewModelObjectList builds one
 * MaterialViewModel per DTO, and the list's InsertItem gives each item a back-reference to the
 * list. An item uses that reference to skip property change notifications while the list has
 * RaiseListChangedEvents switched off.
 */
#region Using Directives

using System;
using System.Diagnostics;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;

using sd = System.Diagnostics;
using sm = System.Collections.Generic;

#endregion

// ReSharper disable InconsistentNaming

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	#region Classes

	/// <summary>
	/// Description résumée de la classe MaterialList.
	/// </summary>
	internal class MaterialViewModelList : ViewModelObjectList<MaterialViewModel, IMaterialDto>
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor and read by items through their ViewModelList.
        /// </summary>
        private bool m_isReadOnly;

        #endregion

        #region Properties

        public bool IsReadOnly
        {
            get { return this.m_isReadOnly; }
        }

        #endregion

        #region Constructors

        public MaterialViewModelList(bool readOnly = false)
        {
            this.m_isReadOnly = readOnly;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Points each inserted item at this list before storing it, which RaisePropertyChanged
        /// depends on.
        /// </summary>
        protected override void InsertItem(Int32 index, MaterialViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Returns null when dtoList is null and an empty list for an empty sequence. Each DTO is
        /// added through Add, which runs InsertItem above.
        /// </summary>
        internal static MaterialViewModelList ToViewModelObjectList(sm::IEnumerable<IMaterialDto> dtoList, bool readOnly = false)
        {
            var MaterialDtoList = null as MaterialViewModelList;
            if (dtoList != null)
            {
                MaterialDtoList = new MaterialViewModelList(readOnly);

                foreach (var elm in dtoList)
                {
                    MaterialDtoList.Add(new MaterialViewModel(elm));
                }
            }

            return MaterialDtoList;
        }
        #endregion
    }


    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class MaterialViewModel : ViewModelObjectBase<IMaterialDto>
        , IReadOnlyPropertyObject
    {
        #region Fields

        private MaterialViewModelList m_viewModelList;
        /// <summary>
        /// DTO given to the constructor, never null because the constructor rejects null.
        /// </summary>
        private IMaterialDto m_Material;

        #endregion

        #region Properties

        internal MaterialViewModelList ViewModelList
        {
            get { return this.m_viewModelList; }
            set { this.m_viewModelList = value; }
        }

        public bool HasError
        {
            get { return false; }
        }

        public override int Id
        {
            get { return this.ModelObject.Id; }
        }

        public String Name
        {
            get { return this.ModelObject.Name; }
        }

        public String Description
        {
            get { return this.ModelObject.Description; }
        }

        public override IMaterialDto ModelObject
        {
            get { return this.m_Material; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        [TradKeyWord("Nuance")]
        public override String DisplayName
        {
            // Shows the material name, so a material with no name displays as null.
            get { return this.Name; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Throws on null, so Id, Name and Description can read ModelObject without checks.
        /// </summary>
        public MaterialViewModel(IMaterialDto Material)
        {
            if (Material == null)
                throw new ArgumentNullException(nameof(Material));
            this.m_Material = Material;
        }

        #endregion

        #region Methods

        public bool CanDeleteObject()
        {
            return false;
        }

        public bool IsReadOnlyProperty(String propertyName)
        {
            if (m_viewModelList != null)
            {
                var viewModelList = m_viewModelList;
                if (viewModelList.IsReadOnly)
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns without raising while the owning list has RaiseListChangedEvents off. An item
        /// that is in no list always raises.
        /// </summary>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (m_viewModelList != null && !m_viewModelList.RaiseListChangedEvents)
            {
                return;
            }
            base.RaisePropertyChanged(propertyName);
        }

        #endregion
    }

    #endregion
}
