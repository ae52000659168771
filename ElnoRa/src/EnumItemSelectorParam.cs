/*
 * Attribute for fields, at most one per field and inherited, holding a ReadonlyParamBoolValue.
 * GetText returns OnGetText's result, which is null unless a subclass overrides it.
 */
using System;

namespace ElnoRa
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class EnumItemSelectorParam : Attribute
    {
        public ReadonlyParamBoolValue Extended2Enable
        {
            get;
        }

        public EnumItemSelectorParam(ReadonlyParamBoolValue extended2Enable)
        {
            this.Extended2Enable = extended2Enable;
        }

        protected virtual string OnGetText()
        {
            return null;
        }

        public string GetText()
        {
            return OnGetText();
        }
    }
}
