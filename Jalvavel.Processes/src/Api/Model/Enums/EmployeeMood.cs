using System.ComponentModel;

namespace Jalvavel.Processes.Api.Model.Enums
{
    /// <summary>
    /// The values are not consecutive (there is no 1 or 4), so code must not treat them as a
    /// continuous range.
    /// </summary>
    public enum EmployeeMood
    {
        [Description("Disabled")]
        Disabled = -2,
        [Description("Undefined")]
        Undefined = -1,
        [Description("Huffy")]
        Huffy = 0,
        [Description("Bad")]
        Bad = 2,
        [Description("Good")]
        Good = 3,
        [Description("Happy")]
        Happy = 5,
        // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
        NotGood = 1,
        // Other-version members that 085's mood selector tags its four icons with; own values (chosen).
        SuperHappy = 6,
        SuperUnhappy = 7,
        Unhappy = 8
    }
}
