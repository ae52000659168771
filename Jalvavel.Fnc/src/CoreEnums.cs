public enum MarkingType
{
    /// <summary>
    /// Null (-1) is kept apart from None or the zero member, so an unset value differs from an
    /// explicit first option.
    /// </summary>
    Null = -1,
    ScribingStandard = 0,
    ScribingContinues = 1,
    PlasmaStandard = 2,
    PlasmaContinues = 3,
}

public enum ModalityType
{
    Null = -1,
    None = 0,
    Passes = 1,
    SinglePass = 2,
    SinglePassForPiece = 3,
    /// <summary>
    /// Values 4, 7 and 8 are not defined, but casting such a number to this enum still succeeds
    /// without error.
    /// </summary>
    PassesUnderPasses = 5,
    SinglePassUnderPasses = 6,
    ProgrammingOrderByX = 9,
    ProgrammingOrderByTool = 10,
    AuxiliaryAxes = 11,
    // Other-version members: the processing modalities of the Telsazo export's options (116, ExportOptions.PPCParamFromExportOptions: face, male, female, face-app, bolt); own values (chosen).
    Face = 12,
    Maschio = 13,
    Femmina = 14,
    FaceApp = 15,
    Bullone = 16,
}

public enum SawingMacros
{
    Null = -1,
    None = 0,
    OppositePincher = 1,
    BothSide = 2,
    // Other-version members: the sawing macro modes the Telsazo export (116) sets from its work station's parameters (standard, macro, extended macro); own values (chosen).
    Standard = 3,
    Macro = 4,
    MacroExt = 5,
}
