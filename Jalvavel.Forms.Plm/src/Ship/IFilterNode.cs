/*
 * Internal contract for a node that exposes a read-only integer filter id.
 */
namespace Jalvavel.Forms.Plm.Ship
{
	interface IFilterNode
	{
		int FilterId
		{
			get;
		}
	}
}
