/*
 * Keeps one process-wide list of disposables. Add creates the list on first use, Remove takes
 * items out, and Dispose disposes each item in the order it was added and then drops the list. An
 * exception from one item is logged and the loop goes on, so one failing item does not stop the
 * rest.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace ValvoNia.Base
{
    #region DisposablePool

    public static class DisposablePool
	{
		#region Field Members

		private static List<IDisposable>	disposables ;
		
		#endregion
    	
		#region Public Method

		/// <summary>
		/// Duplicates are kept, so an item added twice is disposed twice unless it is removed
		/// twice; Remove takes out only the first match each time.
		/// </summary>
		public static void Add( IDisposable disposable )
		{
			if	( disposables == null )
				disposables = new List<IDisposable>();

			disposables.Add( disposable ) ;
		}
		
		#endregion
		
		#region Public Method

		public static void Remove( IDisposable disposable )
		{
			if	( disposable != null )
				if	( disposables != null )
					if	( disposables.Contains( disposable ) )
						disposables.Remove( disposable ) ;
		}
		
		#endregion

		#region Public Method

		public static void Dispose()
		{
			if	( disposables != null )
				if	( disposables.Count > 0 )
				{
					foreach	( IDisposable disp in disposables )
					{
						try
						{
							disp.Dispose() ;
						}
						catch ( Exception x )
						{
							Log.WriteLog( x , "" , "" , false ) ;
						}
					}

					// Setting the list to null lets a later Add start a fresh list, so the pool
					// can be used again after disposal.
					disposables = null ;
				}
		}

		#endregion
	}

	#endregion
}
