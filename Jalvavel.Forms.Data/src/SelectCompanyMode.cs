/*
 * Company selection mode; All is 0, then User 1, Employee 2.
 */
namespace Jalvavel.Forms.Data
{
    public enum SelectCompanyMode
    {
        All = 0,

        User,

        Employee
    }
}
