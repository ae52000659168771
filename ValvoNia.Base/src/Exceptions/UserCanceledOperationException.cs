/*
 * A plain ApplicationException with a fixed French message, outside the BaseException hierarchy.
 */
using System;

namespace ValvoNia.Base.Exceptions
{
	public class UserCanceledOperationException : ApplicationException
	{
		public UserCanceledOperationException() 
			: base("Opération annulée par l'utilisateur.")
		{}
	}
}
