/*
 * Parameter value kinds with implicit values from Boolean 0 to Token 9, so the declaration order
 * fixes each number.
 */
namespace ZalneBex.Default.Enums;

public enum ParameterType
{
    Boolean,
    Integer,
    Double,
    Xml,
    Path,
    Text,
    CommentText,
    Password,
    DateTime,
    Token
}
