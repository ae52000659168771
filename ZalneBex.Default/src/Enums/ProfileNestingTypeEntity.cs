namespace ZalneBex.Default.Enums;

/// <summary>
/// The comments name the profile dimensions each mode uses.
/// </summary>
public enum ProfileNestingTypeEntity
{
	None = 0,
	Section = 1, // PROFILE_WIDTH
	Both = 2, // PROFILE_WIDTH and PROFILE_LENGTH
	Plate = 3, // PROFILE_LENGTH and PROFILE_THICKNESS
}
