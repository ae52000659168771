// Members of Function that no piece holds: the licence feature that protects the function and its alternatives, the
// by-company flag and the copy constructor, written from what ElnoRa's Function_Form (038) and Jalvavel.Forms.Data's
// ribbon and service screens (143) read and set.
using System.Collections.Generic;

namespace ValvoNia.Base
{
    public partial class Function
    {
        public Function() { }

        /// <summary>
        /// A copy of another function: its own rights and parameters, its own list of alternative keys.
        /// </summary>
        public Function(Function function)
        {
            Name = function.Name;
            TypeFunction = function.TypeFunction;
            iCompanyId = function.iCompanyId;
            Parameter = function.Parameter;
            bCreation = function.bCreation;
            bDelete = function.bDelete;
            bModification = function.bModification;
            bByCompany = function.bByCompany;
            ProtectKey = function.ProtectKey;
            AlternativeProtectKeys = new List<Feature>(function.AlternativeProtectKeys);
        }

        /// <summary>
        /// The function's rights are given per company.
        /// </summary>
        public bool bByCompany { get; set; }

        /// <summary>
        /// The licence feature that protects the function; NoFeature when it needs none.
        /// </summary>
        public Feature ProtectKey { get; set; } = Features.NoFeature;

        /// <summary>
        /// The features that may open the function instead of ProtectKey, in the order they are tried.
        /// </summary>
        public List<Feature> AlternativeProtectKeys { get; private set; } = new List<Feature>();

        public void AddAlternativeProjectKey(Feature feature)
        {
            AlternativeProtectKeys.Add(feature);
        }

        // The module parameter prefix of another version that 053's plate nesting manager reads as
        // Function.Parameters.Module.PLM.ID (the PLM module's id, before ".NEW_OUT_OF_STOCK_PARAM"): its value is in no part.
        public static class Parameters
        {
            public static class Module
            {
                public static class PLM
                {
                    public static string ID => throw new System.NotSupportedException("the PLM module's id of another version: its value is in no part");
                }
            }
        }
    }
}
