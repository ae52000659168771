/*
 * Adds a settable integer Id to BaseEntity, satisfying IIdEntity.
 */
namespace ZalneBex.Core;
public abstract class BaseIdEntity : BaseEntity, IIdEntity
{
    public int Id {get;set;}
    protected BaseIdEntity():base(){}
}
