/*
 * Shortens a part by ShortenOptions.ShortenLength, but first rules out parts it must not touch:
 * columns, beams, rafters, complex or custom profiles, a zero length, and a length not below the
 * part's own. In pre-assembly mode it also rules out parts tied to sub-assemblies. The change
 * itself goes through OnInvokeMethod, and a refusal returns false rather than throwing.
 */
using System.Linq;
using Core = ValvoNia;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Part;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.SubAssembly;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ShortenPartAction
{
    public class ShortenOptions
    {
        private double shortenLength;

        public double ShortenLength
        {
            get { return shortenLength; }
            set { this.shortenLength = value; }
        }
    }

    public class ShortenPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Shorten"; }
        }

        public ShortenPartAction(IPartActionContext partActionForm, ShortenOptions parameter)
            : base(partActionForm, parameter)
        {

        }

        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            ShortenOptions options = (ShortenOptions)param;
            if( partRow.PRF_CAT.ToProfileCategory()==Profile_Category.Column || partRow.PRF_CAT.ToProfileCategory()==Profile_Category.Beams || partRow.PRF_CAT.ToProfileCategory()==Profile_Category.Rafter)
                return false;
            if( partRow.IsComplex || partRow.IsCustomProfile)
                return false;
            // For example, a 500 long part with a ShortenLength of 500 is refused, while a
            // ShortenLength of 499 goes on to the next checks.
            if (options.ShortenLength==0 || partRow.PCE_LEN.ToDouble()<=options.ShortenLength)
                return false;
            if (Core.Base.Param.bPreAssemblage)
            {
                // The loaded view row's flag is used when present; without it the part's component
                // status and any sub-assembly built from this part id are checked directly.
                if (partRow.PartViewRow != null)
                {
                    if (partRow.PartViewRow.RowIsPartOfSubAssemblyOrSubAssembly)
                        return false;
                }
                else
                {
                    if (partRow.GetIsSubAssemblyComponent())
                        return false;
                    if (SubAssembly_Factory.GetByPreId(partRow.PCE_ID.ToInt32()).Any())
                        return false;
                }
            }
            // The lambda writes result, so the value returned stays false unless the delegate has
            // run before OnInvokeMethod returns.
            bool result = false;

            OnInvokeMethod(() =>
                result = partRow.Shorten(options.ShortenLength));

            return result;
        }

        protected override string GetDescription()
        {
            return "Shortening";
        }
    }
}
