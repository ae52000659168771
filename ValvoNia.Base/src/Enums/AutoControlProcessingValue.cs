/*
 * Results of an automatic control: not controlled, passed, or failed, with implicit values 0, 1
 * and 2.
 */
namespace ValvoNia.Base.Enums;

public enum AutoControlProcessingValue
{
    NotControlled,
        
    ControlOk,

    Error
}
