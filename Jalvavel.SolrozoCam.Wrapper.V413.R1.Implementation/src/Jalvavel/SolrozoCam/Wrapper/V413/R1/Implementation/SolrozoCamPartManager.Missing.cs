namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation;

/// <summary>
/// The custom fields the part manager adds to the engine's part records (CreateListCustomFields) and writes. No part names their keys
/// or captions: each key is chosen after its name (the engine's _UPPER_CASE field style), each caption is its name in words.
/// </summary>
internal static class CustomFieldName
{
    public const string ExportedPartAllowSym = "_EXPORTED_PART_ALLOW_SYM";
    public const string ExportedPartLengthUnit = "_EXPORTED_PART_LENGTH_UNIT";
    public const string ExportedPartNestingReference = "_EXPORTED_PART_NESTING_REFERENCE";
    public const string ExportedPartReflection = "_EXPORTED_PART_REFLECTION";
    public const string ExportedPartRotation = "_EXPORTED_PART_ROTATION";
    public const string MachinablePartLinkMarkingReference = "_MACHINABLE_PART_LINK_MARKING_REFERENCE";
    public const string MachinablePartWidthUnit = "_MACHINABLE_PART_WIDTH_UNIT";
    public const string OperationCode = "_OPERATION_CODE";
    public const string PartFinishInternType = "_PART_FINISH_INTERN_TYPE";
    public const string PartFinishRefCode = "_PART_FINISH_REF_CODE";
    public const string PartIsCatalogPart = "_PART_IS_CATALOG_PART";
    public const string PartMaterial = "_PART_MATERIAL";
    public const string PartNewName = "_PART_NEW_NAME";
    public const string PartPriority = "_PART_PRIORITY";
    public const string PartPriorityLabel = "_PART_PRIORITY_LABEL";
    public const string PartSource = "_PART_SOURCE";
    public const string PartTreatmenInternType = "_PART_TREATMEN_INTERN_TYPE";
    public const string PartTreatmenRefCode = "_PART_TREATMEN_REF_CODE";
    public const string PreparationActionAdditionalName = "_PREPARATION_ACTION_ADDITIONAL_NAME";
    public const string PreparationActionAngle = "_PREPARATION_ACTION_ANGLE";
    public const string PreparationActionCampaign = "_PREPARATION_ACTION_CAMPAIGN";
    public const string PreparationActionClient = "_PREPARATION_ACTION_CLIENT";
    public const string PreparationActionCoversheet = "_PREPARATION_ACTION_COVERSHEET";
    public const string PreparationActionDescription = "_PREPARATION_ACTION_DESCRIPTION";
    public const string PreparationActionLogo = "_PREPARATION_ACTION_LOGO";
    public const string PreparationActionName = "_PREPARATION_ACTION_NAME";
    public const string PreparationActionPage = "_PREPARATION_ACTION_PAGE";
    public const string PreparationActionShortName = "_PREPARATION_ACTION_SHORT_NAME";
}

/// <summary>The captions of the part manager's custom fields (translated when shown).</summary>
internal static class CustomFieldCaption
{
    public const string ExportedPartAllowSym = "Exported part allow sym";
    public const string ExportedPartLengthUnit = "Exported part length unit";
    public const string ExportedPartNestingReference = "Exported part nesting reference";
    public const string ExportedPartReflection = "Exported part reflection";
    public const string ExportedPartRotation = "Exported part rotation";
    public const string MachinablePartLinkMarkingReference = "Machinable part link marking reference";
    public const string MachinablePartWidthUnit = "Machinable part width unit";
    public const string OperationCode = "Operation code";
    public const string PartFinishInternType = "Part finish intern type";
    public const string PartFinishRefCode = "Part finish ref code";
    public const string PartIsCatalogPart = "Part is catalog part";
    public const string PartMaterial = "Part material";
    public const string PartNewName = "Part new name";
    public const string PartPriority = "Part priority";
    public const string PartPriorityLabel = "Part priority label";
    public const string PartSource = "Part source";
    public const string PartTreatmenInternType = "Part treatmen intern type";
    public const string PartTreatmenRefCode = "Part treatmen ref code";
    public const string PreparationActionAdditionalName = "Preparation action additional name";
    public const string PreparationActionAngle = "Preparation action angle";
    public const string PreparationActionCampaign = "Preparation action campaign";
    public const string PreparationActionClient = "Preparation action client";
    public const string PreparationActionCoversheet = "Preparation action coversheet";
    public const string PreparationActionDescription = "Preparation action description";
    public const string PreparationActionLogo = "Preparation action logo";
    public const string PreparationActionName = "Preparation action name";
    public const string PreparationActionPage = "Preparation action page";
    public const string PreparationActionShortName = "Preparation action short name";
}
