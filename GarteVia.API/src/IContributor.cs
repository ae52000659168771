/*
 * A contributor with a settable subject and role that can copy itself.
 */
using System.Web;

namespace GarteVia.API
{
	public interface IContributor
	{
		string Subject { get; set; }

		string Role { get; set; }

		IContributor Copy();
	}
}
