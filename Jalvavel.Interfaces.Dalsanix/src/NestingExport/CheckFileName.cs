/*
 * Declares the handler signature for events carrying CheckFileNameEventArgs.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.NestingExport
{
    public delegate void CheckFileNameEventHandler(object sender, CheckFileNameEventArgs e);
}
