/*
 * Holds two internal modes, Users and Group, with values zero and one.
 */
using System.Security.AccessControl;
using System.Windows.Forms;

using ValvoNia.UI;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Base
{
    internal enum UsersManagementMode
    {
        Users = 0,
        Group = 1
    }
}
