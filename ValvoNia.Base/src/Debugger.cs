/*
 * Checks whether a method with the given name is on the current call stack, counting this method's
 * own frame.
 */
#region Using Directives

using System.Diagnostics;

#endregion

namespace ValvoNia.Base
{
	public static class Debugger
	{
		#region Methods

		public static bool CalledFrom( string methodName )
		{
			StackFrame[]	stack	= null ;
			int				index	= 0 ;
			bool			ret		= false ;

			stack = new StackTrace().GetFrames() ;

			while	( index < stack.Length )
			{
				// Only the bare method name is compared, so a method of that name in any type, or
				// any of its overloads, counts as a match.
				if	( stack[ index ].GetMethod().Name == methodName )
				{
					ret = true ;
					break ;
				}

				index++ ;
			}
			
			return ret ;
		}
		
		#endregion
	}
}
