/*
 * Delegate type for handlers that receive a sender and CheckFileNameEventArgs.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Ralnenex.Export;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
    public delegate void CheckFileNameEventHandler(object sender, CheckFileNameEventArgs e);
}
