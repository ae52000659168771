/*
 * Three ordered settings, No, User and Automatic, with implicit values 0 to 2.
 */
namespace ValvoNia.Base.Enums;

public enum AutoControlWsParam
{
    No,
    User,
    Automatic
}
