/*
 * Builds combo lists of enum members, each item pairing the member's integer value with a keyword
 * or a description text. The "WithTrad" variants build the same list and then call DoTrad on it
 * before returning it. The generic overloads turn their exclusion arguments into integers and hand
 * off to the Type-based GetAll, so both paths filter the same way.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace ValvoNia.Base.Tools
{
    public static class TradComboListHelper
    {
        #region Static

        /// <summary>
        /// Each excluded member is converted with Convert.ToInt32. A call with no arguments gives
        /// an empty array, which excludes nothing. An explicit null array is passed on as null.
        /// </summary>
        public static TradComboList<TradComboListItem> GetAll<T>(params T[] exludeItemList) where T : Enum
        {
            int[] _keys = null;
            if (null != exludeItemList)
            {
                _keys = new int[exludeItemList.Length];
                for (int i = 0; i < exludeItemList.Length; i++)
                {
                    _keys[i] = Convert.ToInt32(exludeItemList[i]);
                }
            }

            return GetAll(typeof(T), _keys);
        }

        public static TradComboList<TradComboListItem> GetAll(Type currentEnum, int[] exludeItemList = null)
        {
            // Liste d'eclusion pour gérer les enums avec des clés non sequentielles
            HashSet<int> _exludeKeys = null;
            if (null != exludeItemList)
            {
                _exludeKeys = new HashSet<int>(exludeItemList);
            }

            TradComboList<TradComboListItem> _result = new TradComboList<TradComboListItem>();
            foreach (var item in Enum.GetValues(currentEnum))
            {
                // Matching is by integer value, so excluding one member also drops any other
                // member that has the same value.
                if (null == _exludeKeys || !_exludeKeys.Contains(Convert.ToInt32(item)))
                {
                    _result.AddNewItem(Convert.ToInt32(item), Traduction.GetTradEnumKeyWord(currentEnum, item));
                }
            }

            return _result;
        }

        public static TradComboList<TradComboListItem> GetAllWithTrad(Type currentEnum)
        {
            var _list = GetAll(currentEnum);
            _list.DoTrad();

            return _list;
        }

        public static TradComboList<TradComboListItem> GetAllWithTrad<T>(params T[] exludeItemList) where T : Enum
        {
            var _list = GetAll(exludeItemList);
            _list.DoTrad();

            return _list;
        }

        public static TradComboList<TradComboListItem> GetAllDescription(Type currentEnum)
        {
            TradComboList<TradComboListItem> _items = new TradComboList<TradComboListItem>();

            foreach (var item in Enum.GetValues(currentEnum))
            {
                // The boxed value is unboxed straight to int, so this needs an enum whose
                // underlying type is int. Unlike GetAll, nothing is excluded here.
                _items.AddNewItem((int)item, (item as Enum).GetDescription());
            }

            return _items;
        }

        public static TradComboList<TradComboListItem> GetAllWithTradDescription(Type currentEnum)
        {
            var _list = GetAllDescription(currentEnum);
            _list.DoTrad();

            return _list;
        }

        #endregion Static
    }
}
