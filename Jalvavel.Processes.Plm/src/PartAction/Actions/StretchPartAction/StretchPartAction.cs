/*
 * Stretches a part's profile by StretchOptions.StretchLength through its view row, running the
 * change via OnInvokeMethod and returning its result. A part with no view row, a complex profile
 * or a custom profile throws instead. Unlike shortening, no length or category checks are made
 * here.
 */
using System;

namespace Jalvavel.Processes.Plm.PartAction.Actions.StretchPartAction
{
    public class StretchPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Stretch"; }
        }

        public StretchPartAction(IPartActionContext partActionForm, StretchOptions parameter)
            : base(partActionForm, parameter)
        {

        }

        protected override bool ActionPartRow(NormeLin.Plm.Part.Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool result = false;

            if (partRow.PartViewRow == null || partRow.IsComplex || partRow.IsCustomProfile)
                throw new InvalidOperationException();
            
            StretchOptions options = (StretchOptions)param;

            NormeLin.Plm.PartView.PartView_Row partViewRow = partRow.PartViewRow;

            // The value returned stays false unless the delegate has run before OnInvokeMethod
            // returns.
            OnInvokeMethod(() =>
                result = partViewRow.Stretch(options.StretchLength));
            

            return result;
        }

        protected override string GetDescription()
        {
            return "Stretch";
        }
    }

    /// <summary>
    /// Carries the length passed unchanged to PartView_Row.Stretch.
    /// </summary>
    public class StretchOptions
    {
        private double stretchLength;

        public double StretchLength
        {
            get { return stretchLength; }
            set { this.stretchLength = value; }
        }
    }
}
