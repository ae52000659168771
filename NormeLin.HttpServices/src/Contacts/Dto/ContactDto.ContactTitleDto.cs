/*
 * Defines contact titles and a bit-flag set that selects which user names to include, labelling
 * each member with a Description attribute.
 */
using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.Contacts.Dto;


public enum ContactTitleDto
{
    /// <summary>
    /// Undefined is declared first, so it has value 0 and is what a default-initialized title
    /// holds.
    /// </summary>
    [Description("Not defined / Ungendered")]
    Undefined,
    [Description("Madam")]
    Mrs,
    [Description("Miss")]
    Miss,
    [Description("Mister")]
    Mr
}

[Flags]
public enum ContactAdditionalPropertiesDto
{
    [Description("No expand")]
    None = 0,
    [Description("Include Creation user name")]
    CreationUserName = 1 << 0,
    [Description("Include Modification user name")]
    ModificationUserName = 1 << 1,
    /// <summary>
    /// All is 1 | 2 = 3, covering both defined flags and no other bit.
    /// </summary>
    [Description("Expand All")]
    All = CreationUserName | ModificationUserName
}
