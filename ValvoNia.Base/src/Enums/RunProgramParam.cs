/*
 * Names the parameters a program run can be given. Each member except None carries a Description
 * with the parameter's text, which code can read through System.ComponentModel.
 */
namespace ValvoNia.Base.Enums
{
    using System.ComponentModel;

    public enum RunProgramParam
    {
        /// <summary>
        /// None has no Description and, being declared first, takes the value 0, the default of an
        /// unset field.
        /// </summary>
        None,
        [Description("params")]
        Params,
        [Description("displayMode")]
        DisplayMode,
        [Description("callerId")]
        CallerId,
        [Description("namedPipeFeedback")]
        NamedPipeFeedback,
        [Description("customerName")]
        CustomerName,
        [Description("language")]
        Language,
        /// <summary>
        /// The Descriptions differ in case: SoftStylePlm and AdminMode begin with a capital letter,
        /// while the others begin with a lower-case letter.
        /// </summary>
        [Description("SoftStylePlm")]
        SoftStylePlm,
        [Description("AdminMode")]
        AdminMode,
        [Description("userId")]
        UserId,
        [Description("companyId")]
        CompanyId,
        // The licence file, the customer file and the multi-user flag of Jalvavel.Run (150); chosen.
        [Description("licenceFile")]
        LicenceFile,
        [Description("customerFile")]
        CustomerFile,
        [Description("multiUser")]
        MultiUser
    }
}
