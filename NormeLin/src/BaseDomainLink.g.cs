using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin
{
#pragma warning disable
    public abstract class BaseDomainLink<TAdditionalPropertiesEnum, TExpandLinkEnum> : IDomainLink
    where TAdditionalPropertiesEnum : Enum
    where TExpandLinkEnum : Enum
    {
        #region Private Fields

        private Dictionary<TAdditionalPropertiesEnum, object> _additonalPropertyDictionary = new Dictionary<TAdditionalPropertiesEnum, object>();
        private Dictionary<TExpandLinkEnum, object> _linkDictionary = new Dictionary<TExpandLinkEnum, object>();

        #endregion

        #region Protected Properties

        protected Dictionary<TAdditionalPropertiesEnum,object> AdditionalPropertyDictionary
        {
            get { return _additonalPropertyDictionary; }
            set { _additonalPropertyDictionary = value; }
        }

        protected Dictionary<TExpandLinkEnum, object> LinkDictionary
        {
            get { return _linkDictionary; }
            set { _linkDictionary = value; }
        }

        #endregion

        #region Public Properties

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public int? CreationUserId { get; set; }

        public int? ModificationUserId { get; set; }
                
        #endregion

        #region Protected Methods

        /// <summary>
        /// A link that was never expanded reads as the type's default (null for collections).
        /// </summary>
        protected T GetLink<T>(TExpandLinkEnum enumValue)
        {
            return LinkDictionary.TryGetValue(enumValue, out var value) ? (T)value : default;
        }

        protected void SetLink<T>(TExpandLinkEnum enumValue, T value)
        {
            LinkDictionary[enumValue] = value;
        }

        #endregion

        #region Public Methods

        public void SetAdditionalProperty<T>(TAdditionalPropertiesEnum enumValue, T value)
        {
            AdditionalPropertyDictionary[enumValue] = value;
        }

        public IReadOnlyDictionary<TAdditionalPropertiesEnum, object> GetAllAdditionalProperties()
        {
            if (AdditionalPropertyDictionary.Count > 0)
            {
                return AdditionalPropertyDictionary.AsReadOnly();
            }
            else
            {
                return null;
            }
        }

        #endregion
    }

    public class DomainLink<TData, TAdditionalPropertiesEnum, TExpandLinkEnum> : BaseDomainLink<TAdditionalPropertiesEnum, TExpandLinkEnum>, IDomainLink<TData>
        where TAdditionalPropertiesEnum : Enum where TExpandLinkEnum : Enum
    {
        #region Public Properties

        public DomainAction Action { get; set; }

        public int? Id { get; set; }

        public TData Data { get; set; }

        #endregion

        public bool CheckAction(bool isAddAllowed = false, bool isUpdateAllowed = false, bool isKeepAllowed = false, bool isNoneAllowed = false)
        {
            switch (Action)
            {
                case DomainAction.Add: return isAddAllowed;
                case DomainAction.Update: return isUpdateAllowed;
                case DomainAction.Keep: return isKeepAllowed;
                case DomainAction.None: return isNoneAllowed;
                default: return false;
            }
        }
    }
#pragma warning restore
}
