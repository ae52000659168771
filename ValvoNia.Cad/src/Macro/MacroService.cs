/*
 * Turns a part macro into 2D paths or 3D solids through two lazily built static lookups: embedded
 * ini resources give, per macro type, a bmp name for each macro name, and a reflection scan maps
 * the names declared on manager classes to those classes. GetBmpName resolves a macro's bmp name,
 * _GetMacroManagerBase maps that name to a cached manager instance, and GetGeometry2D and
 * GetSolids3D hand the macro to that instance and return its result. Loading builds the names
 * first, then the managers, and starts on the first public call that finds the manager tables
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Metadata;

namespace ValvoNia.Cad.Macro
{
	public static class MacroService
	{
		/// <summary>
		/// Keys are names from MacroModelerAttribute, but they are looked up with bmp names, so a
		/// manager is found only when an attribute name equals the bmp value from the ini lists.
		/// </summary>
		private static Dictionary<string, Type> _macroTypes;
		/// <summary>
		/// Holds one manager per type, created on first use and reused for every later macro
		/// resolved to that type.
		/// </summary>
		private static Dictionary<Type, object> _macroInstances;

		/// <summary>
		///     Key= BmpName, Value= Command
		/// </summary>
		private static Dictionary<PartMacroType, Dictionary<string, string>> _macroNamesList;

		#region Init

		/// <summary>
		///     Load the Macro Services in DLL.
		/// </summary>
		public static void LoadMacroServices()
		{
			// Both loaders replace their dictionaries outright, so calling this again also
			// discards the cached manager instances.
			LoadMacroNamesListFromIniFile();
			_LoadMacroManagers();
		}

		#endregion

		#region public

		/// <summary>
		///     Gets the graphics base on macro
		/// </summary>
		/// <param name="macro"></param>
		/// <param name="origin"></param>
		/// <returns></returns>
		public static Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>> GetGeometry2D( PartMacro macro, OriginType origin = OriginType.Default )
		{
			if ( macro != null )
			{
				// Only the manager tables are checked; they are filled last, so once they exist
				// the names list has been built too.
				if ( _macroTypes == null || _macroInstances == null )
					LoadMacroServices();

				var bmpName = GetBmpName( macro );
				if ( !string.IsNullOrEmpty( bmpName ) )
				{
					var macroManager = _GetMacroManagerBase( bmpName );
					if ( macroManager != null )
					{
						// The cached instance is shared, so Macro is reassigned before every call
						// and the result reflects the macro passed in here.
						macroManager.Macro = macro;
						return macroManager.GetGeometry2D( origin );
					}
				}
			}
			// Null covers a null macro, a macro with no bmp name and a bmp name with no registered
			// manager.
			return null;
		}

		/// <summary>
		///     Gets the solids3d base on macro
		/// </summary>
		/// <param name="macro"></param>
		/// <param name="precision"></param>
		/// <param name="removeCaps"></param>
		/// <returns></returns>
		public static List<PartSolid3D> GetSolids3D( PartMacro macro, double precision = 1E-06, bool removeCaps = false )
		{
			if ( macro != null )
			{
				if ( _macroTypes == null || _macroInstances == null )
					LoadMacroServices();

				var bmpName = GetBmpName( macro );
				if ( !string.IsNullOrEmpty( bmpName ) )
				{
					var macroManager = _GetMacroManagerBase( bmpName );
					if ( macroManager != null )
					{
						macroManager.Macro = macro;
						return macroManager.GetGeometry3D( precision, removeCaps );
					}
				}
			}
			return null;
		}

		/// <summary>
		///     Gets the bmpName base on macro
		/// </summary>
		/// <param name="partMacro"></param>
		/// <returns></returns>
		public static string GetBmpName( PartMacro partMacro )
		{
			// Stays empty when the macro type has no names list or the exported name is not in it;
			// both callers treat empty as no manager.
			var returnValue = string.Empty;

			if ( partMacro != null )
			{
				if ( _macroTypes == null || _macroInstances == null )
					LoadMacroServices();

				/*
				 * Check if this PartMacro can be exporterated
				 */
				if ( _macroNamesList.ContainsKey( partMacro.Type ) )
				{
					// UpdateForExport is applied to the matching macro inside the object returned
					// by Clone, found there by part id and tooling id, rather than to partMacro;
					// the lookup then uses the name that macro has after the update.
					var tempItem = partMacro.ItemCam3D.Clone() as Cam3D.Cam3D;
					var tempMacro = tempItem.ProjectStructure.Parts[partMacro.GetPart().Id].GetToolings().GetItemById(partMacro.Id) as PartMacro;
					if ( tempMacro != null )
					{
						var isFirstFlange = false;

						// Only U profiles pass true to UpdateForExport; every other section type
						// passes false.
						if ( partMacro.GetPart().GetProfile().Type == SectionType.U )
							isFirstFlange = true;

						tempMacro.UpdateForExport( isFirstFlange );

						if ( _macroNamesList[partMacro.Type].ContainsKey( tempMacro.Name ) )
							returnValue = _macroNamesList[partMacro.Type][tempMacro.Name];
					}
				}
			}
			return returnValue;
		}

		#endregion

		#region Private

		/// <summary>
		///     Load the macro requested and save manager in a dictionary.
		/// </summary>
		private static void _LoadMacroManagers()
		{
			_macroTypes = new Dictionary<string, Type>();
			_macroInstances = new Dictionary<Type, object>();

			// Only types in the assembly and namespace of MacroManagerBase are scanned, so a
			// manager declared elsewhere is never registered.
			var macroObjects = typeof( MacroManagerBase ).Assembly.GetTypes().Where(t => t.Namespace == typeof( MacroManagerBase ).Namespace);
			if ( macroObjects != null )
				foreach ( var macro in macroObjects )
				{
					// Inherited attributes count, and only the first MacroModelerAttribute on a
					// type is read.
					var macroAttribute = macro.GetCustomAttributes( typeof( MacroModelerAttribute ), true ).FirstOrDefault() as MacroModelerAttribute;
					// Each non-empty name of the five becomes its own key for the same type; when
					// two types declare the same name, the one met first in GetTypes keeps it and
					// later ones are skipped without error. FenlavanA1, for example, adds only the
					// key A1.
					if ( macroAttribute != null )
					{
						//Load the dictionary by name
						if ( !string.IsNullOrEmpty( macroAttribute.RobotName ) )
							if ( !_macroTypes.ContainsKey( macroAttribute.RobotName ) )
								_macroTypes.Add( macroAttribute.RobotName, macro );
						if ( !string.IsNullOrEmpty( macroAttribute.MillName ) )
							if ( !_macroTypes.ContainsKey( macroAttribute.MillName ) )
								_macroTypes.Add( macroAttribute.MillName, macro );
						if ( !string.IsNullOrEmpty( macroAttribute.Name ) )
							if ( !_macroTypes.ContainsKey( macroAttribute.Name ) )
								_macroTypes.Add( macroAttribute.Name, macro );
						if ( !string.IsNullOrEmpty( macroAttribute.FenlavanName ) )
							if ( !_macroTypes.ContainsKey( macroAttribute.FenlavanName ) )
								_macroTypes.Add( macroAttribute.FenlavanName, macro );
						if ( !string.IsNullOrEmpty( macroAttribute.DDXName ) )
							if ( !_macroTypes.ContainsKey( macroAttribute.DDXName ) )
								_macroTypes.Add( macroAttribute.DDXName, macro );
					}
				}
		}

		/// <summary>
		///     Loads the macro names list from ini file.
		/// </summary>
		private static void LoadMacroNamesListFromIniFile()
		{
			// Built anew, so each resource block below can call Add for its macro type without a
			// check, except the last, which shares Milling with the mill file.
			_macroNamesList = new Dictionary<PartMacroType, Dictionary<string, string>>();

			var assembly = System.Reflection.Assembly.GetExecutingAssembly();
			if ( assembly != null )
			{
				/*
				 * Load Robot
				 */
				using ( var macroStream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.macro_robot.ini" ) )
				{
					// A missing resource is skipped and its macro type stays absent, so GetBmpName
					// then returns empty for every macro of that type.
					if ( macroStream != null )
						using ( var macroReader = new StreamReader( macroStream ) )
						{
							var iniMacroRobot = new IniMacroFile( macroReader, MacroFileType.Robot );
							{
								var macroType = PartMacroType.Coping;
								_macroNamesList.Add( macroType, new Dictionary<string, string>() );
								foreach ( var macroName in iniMacroRobot.BmpListByMacroName.Keys )
								{
									// Within one file the first entry for a macro name wins; later
									// duplicates are ignored.
									if ( !_macroNamesList[macroType].ContainsKey( macroName ) )
										_macroNamesList[macroType].Add( macroName, iniMacroRobot.BmpListByMacroName[macroName] );
								}
							}
						}
				}

				/*
				 * Load Mill
				 */
				using ( var macroStream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.macro_mill.ini" ) )
				{
					if ( macroStream != null )
						using ( var macroReader = new StreamReader( macroStream ) )
						{
							var iniMacroMill = new IniMacroFile( macroReader, MacroFileType.Mill );
							{
								var macroType = PartMacroType.Milling;
								_macroNamesList.Add( macroType, new Dictionary<string, string>() );

								foreach ( var macroName in iniMacroMill.BmpListByMacroName.Keys )
								{
									if ( !_macroNamesList[macroType].ContainsKey( macroName ) )
										_macroNamesList[macroType].Add( macroName, iniMacroMill.BmpListByMacroName[macroName] );
								}
							}
						}
				}

				/*
				 * Load Stozza
				 */
				using ( var macroStream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.macro_stozza.ini" ) )
				{
					if ( macroStream != null )
						using ( var macroReader = new StreamReader( macroStream ) )
						{
							var iniMacroStozza = new IniMacroFile( macroReader, MacroFileType.Stozza );
							{
								var macroType = PartMacroType.Notch;
								_macroNamesList.Add( macroType, new Dictionary<string, string>() );

								foreach ( var macroName in iniMacroStozza.BmpListByMacroName.Keys )
								{
									if ( !_macroNamesList[macroType].ContainsKey( macroName ) )
										_macroNamesList[macroType].Add( macroName, iniMacroStozza.BmpListByMacroName[macroName] );
								}
							}
						}
				}

				/*
				 * Load Macro Sp
				 */
				using ( var macroStream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.Macro_DDX.ini" ) )
				{
					if ( macroStream != null )
						using ( var macroReader = new StreamReader( macroStream ) )
						{
							var iniMacro = new IniMacroFile( macroReader, MacroFileType.MacroSp );
							{
								// Sp entries come from the Macro_DDX resource; the Macro_Ddx
								// resource further down feeds Milling instead.
								var macroType = PartMacroType.Sp;
								_macroNamesList.Add( macroType, new Dictionary<string, string>() );
								foreach ( var macroName in iniMacro.BmpListByMacroName.Keys )
								{
									if ( !_macroNamesList[macroType].ContainsKey( macroName ) )
										_macroNamesList[macroType].Add( macroName, iniMacro.BmpListByMacroName[macroName] );
								}
							}
						}
				}

				/*
				 * Load Custom
				 */
				using ( var macroStream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.Macro.ini" ) )
				{
					if ( macroStream != null )
						using ( var macroReader = new StreamReader( macroStream ) )
						{
							var iniMacro = new IniMacroFile( macroReader, MacroFileType.Macro );
							{
								var macroType = PartMacroType.OldCoping;
								_macroNamesList.Add( macroType, new Dictionary<string, string>() );
								foreach ( var Key in iniMacro.BmpListByMacroName.Keys )
								{
									if ( !_macroNamesList[macroType].ContainsKey( Key ) )
										_macroNamesList[macroType].Add( Key, iniMacro.BmpListByMacroName[Key] );
								}
							}
						}
				}

				/*
				 * Load Macro Ddx
				 */
				using ( var stream = assembly.GetManifestResourceStream( "ValvoNia.Cad.exe.Resources.Macro_Ddx.ini" ) )
				{
					if ( stream != null )
						using ( var reader = new StreamReader( stream ) )
						{
							var iniMacro = new IniMacroFile( reader, MacroFileType.DDX );
							{
								// Merges into the Milling list from the mill file: the dictionary
								// is created here only if the mill resource was missing, and a
								// name already present keeps its mill bmp name.
								var macroType = PartMacroType.Milling;

								if ( !_macroNamesList.ContainsKey( macroType ) )
									_macroNamesList.Add( macroType, new Dictionary<string, string>() );

								foreach ( var Key in iniMacro.BmpListByMacroName.Keys )
								{
									if ( !_macroNamesList[macroType].ContainsKey( Key ) )
										_macroNamesList[macroType].Add( Key, iniMacro.BmpListByMacroName[Key] );
								}
							}
						}
				}
			}
		}


		/// <summary>
		///     Get the instance of macro manager
		/// </summary>
		/// <param name="bmpName"></param>
		/// <returns></returns>
		private static MacroManagerBase _GetMacroManagerBase( string bmpName )
		{
			if ( !string.IsNullOrEmpty( bmpName ) )
				if ( _macroTypes.ContainsKey( bmpName ) )
				{
					var type = _macroTypes[bmpName];
					if ( type != null )
					{
						// Instances are keyed by type, so several names registered to the same
						// class share one object and its Macro.
						if ( !_macroInstances.ContainsKey( type ) )
							_macroInstances.Add( type, Activator.CreateInstance( _macroTypes[bmpName] ) );

						// A registered type that does not derive from MacroManagerBase yields null
						// here through the as cast.
						return _macroInstances[type] as MacroManagerBase;
					}
				}

			return null;
		}

		#endregion
	}
}
