/*
 * Turns process command-line switches into a service context mode, a debug program and a GUID, and
 * turns them back into a switch string. Read(string[]) checks every trimmed argument against each
 * switch, so when switches repeat the last one wins. Read(string) splits a single line on spaces,
 * passes the pieces to that overload and then requires a GUID. ToString also refuses to run
 * without a GUID and writes back only the GUID and the service mode.
 */
using System;
using System.Runtime.CompilerServices;

using ValvoNia.Base.Support;

namespace ValvoNia.Base.Remoting
{
	/// <summary>
	/// Summary description for CommandLineArgs.
	/// </summary>
	public class CommandLineArgs
	{
		public const string ServiceModeArg = "/SERVICE";
		public const string ServiceComModeArg = "/SERVICECOM";
		public const string GuidPrefixArg = "/GUID";
		public const string DebugModeArg = "/Debug";
		public const string DebugWAModeArg = "/DebugWA";

		#region Properties

		private Win32ApplicationContextMode contextMode;
		public Win32ApplicationContextMode ContextMode
		{
			get
			{
				return contextMode;
			}
			set
			{
				contextMode = value;
			}
		}

		private Guid guid = Guid.Empty;
		public Guid Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}

		private DebugProgram debugMode;
		public DebugProgram DebugMode
		{
			get
			{
				return debugMode;
			}
			set
			{
				debugMode = value;
			}
		}

		public bool ServiceMode
		{
			get
			{
				// True for both service context modes, so a caller does not have to check them one
				// at a time.
				return (ContextMode==Win32ApplicationContextMode.Service || ContextMode==Win32ApplicationContextMode.ServiceWithComOLE);
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the CommandLineArgs class.
		/// </summary>
		public CommandLineArgs()
		{
		}

		#endregion

		#region ToString
		public override string ToString()
		{
			if (Guid == Guid.Empty)
				throw new InvalidOperationException("Guid have to be provided!");

			string _debug = null;

			// Any other context mode leaves the third slot null, which string.Format writes as
			// empty, so the result is "/GUID=<guid> " with a trailing space and no service switch.
			if (ContextMode == Win32ApplicationContextMode.Service)
				_debug = ServiceModeArg;
			else if (ContextMode == Win32ApplicationContextMode.ServiceWithComOLE) 
				_debug = ServiceComModeArg;

			return string.Format("{0}={1} {2}", GuidPrefixArg, Guid, _debug);
		}

		#endregion

		#region Read Line Arguments
		/// <summary>
		/// Gets the Command Line Arguments.
		/// </summary>
		/// <remarks>Options /SERVICE, /SERVICECOM, /Debug, /DebugWA and /GUID= are valid</remarks>
		public static CommandLineArgs Read(string[] args)
		{
			CommandLineArgs _arg = new CommandLineArgs();

			if (args != null)
			{
				// Matching is exact and case-sensitive after trimming, so "/service" or "/debug"
				// is ignored. Unknown arguments are skipped silently.
				foreach (string argument in args)
				{
					//Service mode
					if (argument.Trim() == ServiceModeArg)
						_arg.ContextMode = Win32ApplicationContextMode.Service;

					//Service mode with COM
					if (argument.Trim() == ServiceComModeArg)
						_arg.ContextMode = Win32ApplicationContextMode.ServiceWithComOLE;

					//PLM debug mode
					if (argument.Trim() == DebugModeArg)
						_arg.DebugMode = DebugProgram.Plm;

					//Workshop assitant debug mode
					if (argument.Trim() == DebugWAModeArg)
						_arg.DebugMode = DebugProgram.WorkshopAssistant;

					//GUID
					if (argument.Trim().StartsWith(GuidPrefixArg))
					{
						// "/GUID=<value>" splits into the prefix and the value. A missing or
						// unparsable value leaves Guid unchanged, so it keeps its default of
						// Guid.Empty.
						string[] _value = argument.Split('=');
						Guid _guid;
						if (_value.Length >= 2 && Guid.TryParse(_value[1], out _guid))
							_arg.Guid = _guid;

					}
				}
			}
			
			return _arg;
		}

		/// <summary>
		/// Gets the Command Line Arguments.
		/// </summary>
		/// <remarks>Options /SERVICE, /SERVICECOM, /Debug, /DebugWA and /GUID= are valid</remarks>
		public static CommandLineArgs Read(string commandLine)
		{
			CommandLineArgs _args = null;
			if (commandLine != null)
				_args = Read(commandLine.Split(' '));

			// _args is null only when commandLine was null, so both a null line and a line without
			// a valid GUID throw the same exception.
			if (_args == null || _args.Guid == Guid.Empty)
				throw new InvalidOperationException("Guid have to be provided!");
			return _args;
		}
		#endregion
	}
}
