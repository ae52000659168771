using NormeLin;
using Jalvavel.Processes.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The form used to manage (to read, search and edit) the entities (EntityInfo).
    /// <typeparam name="T">Type of form which changes the default kind menu for typed form</typeparam>
    /// </summary>
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> 
        where T : FormNesting
    {
        /// <summary>
        /// Get unite from preferences / configuration
        /// </summary>
        protected Unite GetCurrentStoredUM(bool retNullIfSaved = false)
        {
            var unite = Param.Unite;
            // The global unit is used as is when UniteDefaut is set.
            if (!Param.UniteDefaut)
            {
                // The saved unit is stored per form, under a key built from the form name, so each
                // screen keeps its own choice.
                var sUm = SpConfiguration.GetAttribute(Form.Name + "_DynGrid_Unite", true);
                if (!string.IsNullOrWhiteSpace(sUm))
                {
                    unite = sUm.ToEnumType(Unite.Unknown);
                    // An unparseable saved value parses to Unite.Unknown; it falls back to the
                    // global unit unless retNullIfSaved is set, in which case INCONNUE is
                    // returned.
                    if (!retNullIfSaved && unite == Unite.Unknown)
                        unite = Param.Unite;
                }
            }
            return unite;
        }

        protected override void BeforeCancelNew()
        {
            // The base cancel logic runs before the flag is set.
            base.BeforeCancelNew();
            flag10 = true;
        }
    }
}
