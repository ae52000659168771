/*
 * Holds workshop modules keyed by their Type and finds the one bound to a function key. A keyboard
 * key or a barcode action is first translated to an ActionFunctionKey. Both routes then end in the
 * same linear search in collection order, so the first item with that function key wins, and null
 * comes back when none matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using ValvoNia.Base.Enums;

namespace Jalvavel.WorkshopAssistant.Modules
{
    public partial class ModuleItemList : KeyedCollection<WorkshopAssistantModule, ModuleItem>
    {
        public ModuleItemList()
        {
        }

        /// <summary>
        /// Each item's Type is its key, so adding a second item of the same Type throws
        /// ArgumentException.
        /// </summary>
        protected override WorkshopAssistantModule GetKeyForItem(ModuleItem item)
        {
            return item.Type;
        }

        public ModuleItem GetBykeyCode(Keys keyCode)
        {
            // Any key not listed below, such as a letter or F13, leaves Unknown in place; the
            // search then matches only an item whose own ActiveFunctionKey is Unknown.
            var activeFunctionKey = ActionFunctionKey.Unknown;

            switch (keyCode)
            {
                // Each function key maps to the ActionFunctionKey of the same name, so the order
                // of the cases has no effect.
                case Keys.F1:
                    activeFunctionKey = ActionFunctionKey.F1;
                    break;
                case Keys.F3:
                    activeFunctionKey = ActionFunctionKey.F3;
                    break;
                case Keys.F6:
                    activeFunctionKey = ActionFunctionKey.F6;
                    break;
                case Keys.F2:
                    activeFunctionKey = ActionFunctionKey.F2;
                    break;
                case Keys.F11:
                    activeFunctionKey = ActionFunctionKey.F11;
                    break;
                case Keys.F9:
                    activeFunctionKey = ActionFunctionKey.F9;
                    break;
                case Keys.F10:
                    activeFunctionKey = ActionFunctionKey.F10;
                    break;
                case Keys.F4:
                    activeFunctionKey = ActionFunctionKey.F4;
                    break;
                case Keys.F5:
                    activeFunctionKey = ActionFunctionKey.F5;
                    break;
                case Keys.F7:
                    activeFunctionKey = ActionFunctionKey.F7;
                    break;
                case Keys.F8:
                    activeFunctionKey = ActionFunctionKey.F8;
                    break;
                case Keys.F12:
                    activeFunctionKey = ActionFunctionKey.F12;
                    break;
            }

            return GetByActionFunctionKey(activeFunctionKey);
        }

        public ModuleItem GetByBarCodeAction(ProdFbkBarcodeAction action)
        {
            // Unlisted actions stay Unknown, just as unlisted keys do in GetBykeyCode.
            var activeFunctionKey = ActionFunctionKey.Unknown;

            switch (action)
            {
                // The mapping here does not follow names: Stop resolves to F2 and PauseWork to F3,
                // so scanning Stop finds the same module as pressing F2.
                case ProdFbkBarcodeAction.StartWork:
                    activeFunctionKey = ActionFunctionKey.F1;
                    break;
                case ProdFbkBarcodeAction.Stop:
                    activeFunctionKey = ActionFunctionKey.F2;
                    break;
                case ProdFbkBarcodeAction.Final_Rework:
                    activeFunctionKey = ActionFunctionKey.F11;
                    break;
                case ProdFbkBarcodeAction.Rework:
                    activeFunctionKey = ActionFunctionKey.F10;
                    break;
                case ProdFbkBarcodeAction.PauseWork:
                    activeFunctionKey = ActionFunctionKey.F3;
                    break;
                case ProdFbkBarcodeAction.Final_Defect:
                    activeFunctionKey = ActionFunctionKey.F7;
                    break;
                case ProdFbkBarcodeAction.Final_NOK:
                    activeFunctionKey = ActionFunctionKey.F9;
                    break;
                case ProdFbkBarcodeAction.Final_OK:
                    activeFunctionKey = ActionFunctionKey.F8;
                    break;
                case ProdFbkBarcodeAction.Final_Good:
                    activeFunctionKey = ActionFunctionKey.F4;
                    break;
                case ProdFbkBarcodeAction.Defect:
                    activeFunctionKey = ActionFunctionKey.F6;
                    break;
                case ProdFbkBarcodeAction.OK:
                    activeFunctionKey = ActionFunctionKey.F5;
                    break;
                case ProdFbkBarcodeAction.FixItDone:
                    activeFunctionKey = ActionFunctionKey.F12;
                    break;
            }

            return GetByActionFunctionKey(activeFunctionKey);
        }

        /// <summary>
        /// Both lookups end here; items are walked in insertion order and the walk stops at the
        /// first match, so if two modules share a function key, the earlier one hides the later.
        /// </summary>
        public ModuleItem GetByActionFunctionKey(ActionFunctionKey activeFunctionKey)
        {
            ModuleItem moduleItemFound = null;
            // The using block disposes the enumerator even when the loop breaks early.
            using (IEnumerator<ModuleItem> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                    if (enumerator.Current.ActiveFunctionKey == activeFunctionKey)
                    {
                        moduleItemFound = enumerator.Current;
                        break;
                    }
            }

            // Null when nothing matched, including on an empty list, so callers must check before
            // use.
            return moduleItemFound;
        }
    }
}
