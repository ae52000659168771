/*
 * Builds a conditional string chain. Each StringIf holds a value and whether its condition held,
 * ElseIf keeps the first link that is true, and Else or the implicit conversion gives the result.
 */
#region Using Directives


#endregion

namespace ValvoNia.Base
{
	public class StringIf
	{
		#region Properties

		public string	Value
		{
			get
			{
				if ( this.predicate == true )
					return this.value ;

				return null ;
			}
		}

		#endregion

		#region Private Fields

		private string	value ;
		private bool	predicate ;
		
		#endregion
		
		#region Constructor

		internal StringIf( string value , bool predicate )
		{
			this.value		= value ;
			this.predicate	= predicate ;
		}
		#endregion
		
		#region ElseIf

		/// <summary>
		/// Once a link is true, later ElseIf calls return it unchanged, so the first true condition
		/// wins even if later ones are also true.
		/// </summary>
		public StringIf ElseIf( bool predicate , string value )
		{
			if ( this.predicate == true )
				return this ;

			return new StringIf( value , predicate ) ;
		}
		
		#endregion
		
		#region Else

		/// <summary>
		/// Example: a chain with only false links followed by Else("b") gives "b"; if an earlier
		/// link was true, its value is returned instead.
		/// </summary>
		public string Else( string value )
		{
			if ( this.predicate == true )
				return this.value ;

			return value ;
		}

		#endregion
		#region Methods

		public override string ToString()
		{
			return this.Value ;
		}

		/// <summary>
		/// A chain with no true link converts to null, and converting a null StringIf throws
		/// because Value is read from it.
		/// </summary>
		public static implicit operator string ( StringIf value )
		{
			return value.Value ;
		}
		
		#endregion
	}
}
