using ValvoNia.Base.Exceptions;

namespace Jalvavel.Forms.Update
{
	/// <summary>
	/// Update failure raised under the "BELTAZO.Update" source, which CheckUpdate logs without
	/// rethrowing.
	/// </summary>
	public class UpdateException : BaseException
	{
		public UpdateException(string message, ExceptionType type)
            : base("BELTAZO.Update",message,null,type)
		{

		}
	}
}
