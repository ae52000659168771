/*
 * Form action; Undefined is zero, so unset fields default to it.
 */
namespace Jalvavel.Forms.Data
{
    public enum FormStandardAction
    {
        Undefined = 0,

        Add = 1,

        Update = 2,

        Delete = 3
    }
}
