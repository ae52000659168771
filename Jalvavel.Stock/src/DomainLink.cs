using System;
using System.Collections.Generic;

namespace Jalvavel.Stock
{
    /// <summary>
    /// Common part of every domain link: audit values, the additional properties asked for and the
    /// expanded links, each keyed by its own flag enum.
    /// </summary>
    public abstract class BaseDomainLink<TAdditionalPropertiesEnum, TExpandLinkEnum> : IDomainLink
        where TAdditionalPropertiesEnum : Enum
        where TExpandLinkEnum : Enum
    {
        private readonly Dictionary<TAdditionalPropertiesEnum, object> additionalPropertyDictionary = new Dictionary<TAdditionalPropertiesEnum, object>();
        private readonly Dictionary<TExpandLinkEnum, object> linkDictionary = new Dictionary<TExpandLinkEnum, object>();

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public int? CreationUserId { get; set; }

        public int? ModificationUserId { get; set; }

        /// <summary>
        /// A link that was never expanded reads as the type's default (null for collections).
        /// </summary>
        protected T GetLink<T>(TExpandLinkEnum enumValue)
        {
            return linkDictionary.TryGetValue(enumValue, out var value) ? (T)value : default;
        }

        protected void SetLink<T>(TExpandLinkEnum enumValue, T value)
        {
            linkDictionary[enumValue] = value;
        }

        public void SetAdditionalProperty<T>(TAdditionalPropertiesEnum enumValue, T value)
        {
            additionalPropertyDictionary[enumValue] = value;
        }

        /// <summary>
        /// Null when no additional property was set, so a DTO leaves the member out.
        /// </summary>
        public IReadOnlyDictionary<TAdditionalPropertiesEnum, object> GetAllAdditionalProperties()
        {
            return additionalPropertyDictionary.Count > 0 ? additionalPropertyDictionary : null;
        }
    }

    /// <summary>
    /// A domain link carrying its data, its id and the action to apply to it.
    /// </summary>
    public class DomainLink<TData, TAdditionalPropertiesEnum, TExpandLinkEnum> : BaseDomainLink<TAdditionalPropertiesEnum, TExpandLinkEnum>, IDomainLink<TData>
        where TAdditionalPropertiesEnum : Enum
        where TExpandLinkEnum : Enum
    {
        public DomainAction Action { get; set; }

        public int? Id { get; set; }

        public TData Data { get; set; }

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
}
