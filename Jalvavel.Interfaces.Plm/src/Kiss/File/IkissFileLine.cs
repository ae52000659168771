/*
 * Contract each file line meets so callers can read its kind and validate it.
 */
namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal interface IKissFileLine
	{
		FileLineId LineId { get; }

		bool IsMandatory { get; }

		string RawData { get; }

		void Check();
	}
}
