using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.Production;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Tree node for a cutting voucher; Tag holds the voucher number and the stored type selects
    /// which nesting manager opens it.
    /// </summary>
    internal class NodeBonDebit : Node
    {
        private int _type = 0;

        public NodeBonDebit(int bon, int typ, int imgindex)
        {
            Text = Traduction.TradWord(global::aps.aicm(443767)) + global::aps.aicm(443781) + bon;
            _type = typ;
            Tag = bon;
			ImageIndex = imgindex;
        }

        public Function Function { get => GetFunction(); }

        /// <summary>
        /// Returns null when the stored type is neither PLATE nor LINEAR, or when the current user
        /// has no function for the manager form.
        /// </summary>
        private Function GetFunction()
        {
            Type type = default;
            NestingType nestingType = (NestingType)_type;
            Function fnc = null;

            if (nestingType == NestingType.Plate)
            {
                // The plate nesting screen, found by its full name (it is not in this build yet).
                type = Type.GetType("Jalvavel.Forms.Plm.Nesting.FormPlateNestingManager");
            }
            else if (nestingType == NestingType.Bar)
            {
				// The linear nesting screen, found by its full name (it is not in this build yet).
				type = Type.GetType("Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager");
            }

            if (type != null)
                fnc = CurrentUser.GetFunctionByType(type);

            return fnc;
        }
    }
}
