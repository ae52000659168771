
/*
 * Internal revision modes with default values: Mef is 0, Drawing is 1.
 */
namespace Jalvavel.Forms.Plm
{
	internal enum RevisionMefMode { Mef, Drawing }
}
