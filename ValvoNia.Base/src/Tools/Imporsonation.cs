using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace ValvoNia.Base.Tools
{
	#region enums

	/// <summary>
	/// Authentication providers
	/// </summary>
	[Flags]
	public enum LogonProvider
	{ 
		/// <summary>
		/// Default which uses NTLM
		/// </summary>
		Default    = 0,
		/// <summary>
		/// NTLM
		/// </summary>
		Ntlm       = 8,
		/// <summary>
		/// Microsoft Data Protection Interface authentication provider
		/// </summary>
		Msdp       = 9,
		/// <summary>
		/// Negotiate authentication provider
		/// </summary>
		/// <remarks>Kerberos or NTLM</remarks>
		Nego       = 10
	};

	/// <summary>
	/// Logon types
	/// </summary>
	//https://msdn.microsoft.com/en-us/library/aa394103(v=VS.85).aspx?f=255&MSPPError=-2147217396

	[Flags]
	public enum LogonType
	{
		/// <summary>
		/// This logon type is intended for users who will be interactively using the computer, such as a user being logged on by a terminal server, remote shell, or similar process. This logon type has the additional expense of caching logon information for disconnected operations; therefore, it is inappropriate for some client/server applications, such as a mail server.
		/// </summary>
		Interactive  = 2,//Interactive (logon using account and password)
		/// <summary>
		/// This logon type is intended for high performance servers to authenticate plaintext passwords. The LogonUser function does not cache credentials for this logon type.
		/// </summary>
		Network		 = 3,//Network logon (like file share, net use) - not allow to run a bat script
		/// <summary>
		/// This logon type is intended for batch servers, where processes may be executing on behalf of a user without their direct intervention. This type is also for higher performance servers that process many plaintext authentication attempts at a time, such as mail or Web servers. The LogonUser function does not cache credentials for this logon type.
		/// </summary>
		Batch        = 4,//Batch logon (scheduled task) - not allow to run a bat script
		/// <summary>
		/// Indicates a service-type logon. The account provided must have the service privilege enabled.
		/// </summary>
		Service 	 = 5,//Service logon (like a windows service; interactive between services and the desktop is not guaranteed) (a service) - user must be in administrors - can run a bat script
		/// <summary>
		/// GINAs are no longer supported. Windows Server 2003 and Windows Server XP:  This logon type is for GINA DLLs that log on users who will be interactively using the computer. This logon type can generate a unique audit record that shows when the workstation was unlocked.
		/// </summary>
		Unlock       = 7, //Unlock Windows (wake Windows) - not allow to run a bat script


		/// <summary>
		/// Value 8 matches LOGON32_LOGON_NETWORK_CLEARTEXT in the Win32 logon type set.
		/// </summary>
		NetworkCleartext = 8,//network logon, with cleartext credentials

		/// <summary>
		/// Value 9 matches LOGON32_LOGON_NEW_CREDENTIALS; this type is normally paired with a
		/// provider that supports it.
		/// </summary>
		NewCredentials  = 9,//new user credentials

		/// <summary>
		/// Declared after 9 but valued 6; the order of members here does not follow their numeric
		/// values.
		/// </summary>
		ServerCaching = 6,  //used for cached credentials in Windows Vista
	};

	#endregion

	/// <summary>
	/// impersonate user with your rights but in his context
	/// </summary>
	/// <remarks>
	/// In general impersonation is a bit tricky. WindowsIdentity.Impersonate in .NET 1.X and 2.0 didn't do what you expect in all cases. In some cases it didn't matter whether a user was impersonated or not. This was the case when you used impersonation to access network resources. For example, a remoting server that runs under the local system account could access resources on other machines as the remoting client without impersonation of the client in the remoting server. The impersonation was useful in areas where operations need to be executed in the security context of the impersonated user. This was the case for example if a server running under the local system account used a database connection with integrated security. When no impersonation took place the server's account was used for datatbase access. With impersonation the client's account was used whereas it had to be granted access to the database. 
    /// </remarks>
	/// <example>
	/// <code>
	/// using(new Impersonation(builtinUser)) //LocalSystem for example
	/// </code>
	/// </example>
	public class Impersonation : IDisposable 
	{
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		extern static bool CloseHandle(IntPtr handle);

		[DllImport("advapi32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern bool LogonUser(string lpszUserName, string lpszDomain, string lpszPassword,	LogonType dwLogonType, LogonProvider dwLogonProvider, out IntPtr hToken);
		
		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool DuplicateToken(IntPtr existingTokenHandle, Int32 impersonationLevel, ref IntPtr duplicateTokenHandle);
		
		[DllImport("advapi32.dll", SetLastError=true)]
		private static extern bool ImpersonateLoggedOnUser(IntPtr hToken); 

		private bool impersonated; 
		private WindowsImpersonationContext impersonatedUser;

		/// <summary>
		/// impersonation as Buit in User
		/// </summary>
		/// <param name="builtinUser"></param>
		public Impersonation(BuiltinUser builtinUser)
			:this(string.Empty, Literals.Domain, string.Empty, LogonType.Service ,builtinUser)
		{ 
			
		}

		/// <summary>
		/// Impersonation with user logon informations
		/// </summary>
		public Impersonation(string username, string domain, string password)
			: this(username, domain, password, LogonType.Interactive, BuiltinUser.None)
		{}
		
		/// <summary>
		/// construct
		/// </summary>
		private Impersonation(string username, string domain, string password, LogonType logonType,  BuiltinUser builtinUser)
		{ 
			WindowsIdentity identity;
			
			switch(builtinUser)
			{
				case BuiltinUser.None:
					// With no built-in user and no user name, the constructor returns without
					// impersonating; Dispose then has nothing to undo.
					if(string.IsNullOrEmpty(username)) return;
					break;
				case BuiltinUser.LocalService:
					// The built-in cases replace any user name; the password stays empty and the
					// logon type is Service, as set by the public constructor.
					username = Literals.LOCAL_SERVICE;
					break;
				case BuiltinUser.NetworkService:
					username = Literals.NETWORK_SERVICE;
					break;
			}
			
			IntPtr tokenHandle = IntPtr.Zero;
			IntPtr dupTokenHandle = IntPtr.Zero;
			// LogonProvider.Default is always passed, so the provider enum is never used by this
			// class. On failure Win32Exception picks up the last error because SetLastError is
			// set.
			if(LogonUser(username, domain, password, logonType, LogonProvider.Default, out tokenHandle))
			{
				try
				{
					// The LogonUser token is duplicated at impersonation level before
					// WindowsIdentity wraps it; the wrapped handle is copied by WindowsIdentity,
					// so both raw handles can be closed in finally.
					if(DuplicateToken(tokenHandle, (int)SecurityImpersonationLevel.SecurityImpersonation, ref dupTokenHandle))
					{
						identity = new WindowsIdentity(dupTokenHandle);
						impersonatedUser = identity.Impersonate();
						identity.Dispose();
						// The finally block still runs after this return, so both handles are
						// released on success as well as on failure.
						return;
					}
					else
						throw new Win32Exception();
				}
				finally 
				{ 
					if(!dupTokenHandle.Equals(IntPtr.Zero))
					{ 
						CloseHandle(dupTokenHandle);
						dupTokenHandle = IntPtr.Zero;
					} 
					if(!tokenHandle.Equals(IntPtr.Zero))
					{ 
						CloseHandle(tokenHandle);
						tokenHandle = IntPtr.Zero;
					} 

				}
			}
			else
				throw new Win32Exception();
		} 

		/// <summary>
		/// destructor
		/// </summary>
		~Impersonation() 
		{
			// Called with false from the finalizer; Dispose(bool) then skips Revert, since Undo
			// would run on the finalizer thread.
			Dispose(false);
		} 

		/// <summary>
		/// stop impersonation
		/// </summary>
		public void Revert()
		{ 
			if(impersonatedUser != null)
			{ 
				// Undo restores the identity that was active when Impersonate was called; clearing
				// the field makes later calls a no-op.
				impersonatedUser.Undo();
				impersonatedUser = null;
			} 
		} 
		
		/// <summary>
		/// close impersonation
		/// </summary>
		public void Dispose() 
		{ 
			Dispose(true);
			GC.SuppressFinalize(this);
		} 

		/// <summary>
		/// dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing) 
		{
			// The flag is set after the first call, so Revert runs at most once, and only through
			// Dispose.
			if(!this.impersonated) 
			{ 
				if(disposing)
					this.Revert(); 
				this.impersonated = true; 
			} 
		} 
	}
}
