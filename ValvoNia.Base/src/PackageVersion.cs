/*
 * Reads package details from an embedded text resource named after the entry assembly plus
 * ".Package". Each line holds space-separated tokens: a package name, then a ":=" version, a "~="
 * beta number and an "@=" public name. Each reader uses the first line whose name matches the
 * requested package, or Variables.PackageName when none is given, and strips the marker from the
 * wanted token. GetVersion also adds the revision from the entry assembly's informational version.
 */
#region Using Directives

using System;
using System.IO;
using System.Reflection;

#endregion

namespace ValvoNia.Base
{
	#region PackageVersion

	public static class PackageVersion
	{
		#region GetEntryAssemblyVersion

		public static Version GetVersion( string packageName = "" , bool withRevision = true )
		{
			Version version = new Version	(	1	,	0	,	0	,	0	) ;

			Assembly assembly = Variables.GetEntryAssembly(									) ;
			string   name     = assembly.GetName(											).Name ;

			if	(	string.IsNullOrEmpty(	packageName	)	)
				packageName = Variables.PackageName ;
			
			using	(	Stream stream = assembly.GetManifestResourceStream(	name + ".Package" 	)	)
			{
				if	(	stream != null )
				{
					using	(	StreamReader reader	= new StreamReader( stream ) )
					{
						string text = string.Empty ;
						string str  = string.Empty ;

						while	(	!reader.EndOfStream )
						{
							// Splitting on single spaces means two spaces in a row produce an
							// empty token, which shifts the later fields out of their expected
							// positions.
							string[] parts = reader.ReadLine().Split(	' '	) ;

							if (	parts != null &&
									parts.Length >= 2 &&
									parts[ 0 ].Trim()== packageName	&&
									parts[ 1 ].Trim().Contains( ":=" ) )
							{
								str = parts[ 1 ] ;
								break ;
							}
						}

						text = str.Replace( ":=" , string.Empty ) ;
					
						if	(	!string.IsNullOrEmpty( text ) )
							version = new Version	(	text	) ;
					}
				}
			}
			
			int revision = PackageVersion.GetRevision() ;

			// Build is clamped to 0 because a two-part version such as 2.3 has Build -1, which the
			// four-part constructor rejects.
			if	(	revision >= 0 )
				return new Version( version.Major , version.Minor , Math.Max( version.Build , 0 ) , revision ) ;

			return version ;
		}

		#endregion

		#region GetEntryAssemblyVersionString

		/// <summary>
		/// No revision is added here, and the string keeps as many parts as the package token had:
		/// ":=2.3" gives "2.3", while a missing entry gives "1.0.0".
		/// </summary>
		public static string GetVersionString( string packageName = "" )
		{
			string text   = new Version(	1	,	0	,	0	).ToString( 3 ) ;
			string water  = string.Empty ;
			Assembly assembly = Variables.GetEntryAssembly(												) ;
			string   name     = assembly.GetName(														).Name ;

			if	(	string.IsNullOrEmpty(	packageName	)	)
				packageName = Variables.PackageName ;
			
			using	(	Stream stream = assembly.GetManifestResourceStream(	name + ".Package" 	)	)
			{
				if	(	stream != null )
				{
					StreamReader reader = new StreamReader( stream ) ;
												
					while	(	!reader.EndOfStream )
					{
						string[] strArray = reader.ReadLine().Split(	' '	) ;

						if	(	strArray != null &&
								strArray.Length >= 2 &&
								strArray[ 0 ].Trim() == packageName	&&
								strArray[ 1 ].Trim().Contains( ":=" ) )
						{
							water = strArray[ 1 ] ;
							break ;
						}
					}

					string s = string.Empty ;
					s = water.Replace( ":=" , string.Empty ) ;

					if	(	string.IsNullOrEmpty( s ) == false )
						text = new Version	(	s	).ToString() ;
				}
			}
			
			return text ;
		}

		#endregion

		#region IsBeta

		/// <summary>
		/// The beta token must be the third field and is parsed by Convert.ToInt32, so a
		/// non-numeric value throws. Only a number above 0 counts as beta, so "~=0" or a negative
		/// value gives false.
		/// </summary>
		public static bool IsBeta( string packageName = "" )
		{
			bool yes = false ;
			Assembly assembly	= Variables.GetEntryAssembly(												) ;
			string   name		= assembly.GetName(															).Name ;

			if	(	string.IsNullOrEmpty(	packageName	)	)
				packageName = Variables.PackageName ;
			
			using	(	Stream stream = assembly.GetManifestResourceStream(	name + ".Package"	)	)
			{
				if	(	stream != null )
				{
					string text = string.Empty ;

					using	(	StreamReader reader = new StreamReader( stream ) )
					{
						string str = string.Empty ;
						
						while	(	!reader.EndOfStream )
						{
							string[] parts = reader.ReadLine().Split(	' '	) ;

							if	(	parts != null &&
									parts.Length >= 3 &&
									parts[ 0 ].Trim() == packageName	&&
									parts[ 2 ].Trim().Contains( "~=" ) )
							{
								str = parts[ 2 ] ;
								break ;
							}
						}

						text = str.Replace( "~=" , string.Empty ) ;
					}

					if	(	!string.IsNullOrEmpty( text ) )
						yes = Convert.ToInt32( text ) > 0 ;
				}
			}
			
			return yes ;
		}

		#endregion

		#region GetBetaNumber

		/// <summary>
		/// Returns 0 both when the resource or line is absent and when the package states "~=0".
		/// </summary>
		public static int GetBetaVersion( string packageName = "" )
		{
			int num = 0 ;
			Assembly assembly = Variables.GetEntryAssembly(												) ;
			string   name     = assembly.GetName(														).Name ;

			if	(	string.IsNullOrEmpty(	packageName	)	)
				packageName = Variables.PackageName ;
			
			using	(	Stream stream = assembly.GetManifestResourceStream(	name + ".Package"	)	)
			{
				if	(	stream != null )
				{
					string text = string.Empty ;

					using	(	StreamReader reader = new StreamReader( stream ) )
					{
						string str = string.Empty ;
						while	(	!reader.EndOfStream )
						{
							string[] parts = reader.ReadLine().Split(	' '	) ;

							if	(	parts != null &&
									parts.Length >= 3 &&
									parts[ 0 ].Trim()== packageName && 
									parts[ 2 ].Trim().Contains( "~=" ) )
							{
								str = parts[ 2 ] ;
								break ;
							}
						}

						text = str.Replace( "~=" , string.Empty ) ;
					}

					if	(	!string.IsNullOrEmpty( text ) )
						num = Convert.ToInt32( text ) ;
				}
			}
			
			return num ;
		}

		#endregion

		#region GetPublicName

		/// <summary>
		/// Returns null when the resource is missing, but an empty string when the resource exists
		/// and no line for the package has a fourth "@=" field.
		/// </summary>
		public static string GetPublicName( string packageName = "" )
		{
			string text  = null ;
			Assembly assembly	= Variables.GetEntryAssembly(															) ;
			string   name		= assembly.GetName(																		).Name ;
			Stream	 stream		= assembly.GetManifestResourceStream(	name + ".Package"	)	;

			if	(	string.IsNullOrEmpty(	packageName	)	)
				packageName = Variables.PackageName ;
			
			using	(	stream )
			{
				if	(	stream != null )
				{
					StreamReader reader = new StreamReader( stream ) ;
					{
						string str = string.Empty ;
						
						while	(	!reader.EndOfStream )
						{
							string[] parts = reader.ReadLine().Split(	' '	) ;

							if	(	parts != null &&
									parts.Length >= 4 &&
									parts[ 0 ].Trim() == packageName	&&
									parts[ 3 ].Trim().Contains( "@=" ) )
							{
								str = parts[ 3 ] ;
								break ;
							}
						}

						text = str.Replace( "@=" , string.Empty ) ;
					}
				}
			}
			
			return text ;
		}

		#endregion

		#region GetRevision

		public static int GetRevision()
		{
			int revision	= -1 ;
			object[] attributes	= Variables.GetEntryAssembly().GetCustomAttributes(	typeof( AssemblyInformationalVersionAttribute ) , false ) ;

			if	(	attributes.Length > 0 )
			{
				string	text	= ( (AssemblyInformationalVersionAttribute) attributes[ 0 ] ).InformationalVersion ;
				Version	version	= null ;

				if	(	text.Contains( "+" ) )
					text = text.Split(	new string[] { "+" } , StringSplitOptions.None )[ 0 ] ;
	
				if	(	Version.TryParse(	text	, out version	) )
					revision = version.Revision ;
				else
					revision = -1 ;
			}
			
			return revision ;
		}

		#endregion

		#region IsFeatureBranch

		public static bool IsFeatureBranch()
		{
			Version version = new Version( PackageVersion.GetVersionString() ) ;

			if	(	version.MinorRevision >= 1000 )
				return true ;

			return false ;
		}
		#endregion
	}

	#endregion
}
