/*
 * Loads a native DLL by file name and, when asked, binds its optional Identity and Unlock exports
 * for a ciphered identity exchange. Subclasses read Dll in their own constructors to bind further
 * exports. As a MarshalByRefObject the object can also be used through remoting. Dispose releases
 * the DLL handle, after which Error and Loaded can no longer reach Dll.
 */
using System;
using static ValvoNia.Base.DllImport.DynamicSecure;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.DynamicDll
{
	public abstract class DynamicDllBase : MarshalByRefObject, IDynamicSecure
	{
		string fileName;
		IDynamicWin32Dll dllHandle;
		Identity dIdentity;
		Unlock dUnlock;

		protected IDynamicWin32Dll Dll
		{
			get { return this.dllHandle; }
		}

		protected string FileName
		{
			get { return this.fileName; }
		}

		protected virtual DynamicWin32DllLocation Location
		{
			get
			{
				return DynamicWin32DllLocation.Interface;
			}
		}

		public bool IsSecure
		{
			get { return this.dIdentity != null; }
		}

		public string Error
		{
			get
			{
				return this.Dll.Error;
			}
		}

		public bool Loaded
		{
			get
			{
				return this.Dll.Loaded;
			}
		}

		public DynamicDllBase(string fileName, bool checkSecure = false)
		{
			this.fileName = fileName;
			this.dllHandle = DynamicWin32Dll.Load(this.FileName, Location);

			// Only Identity is probed, and its presence alone makes IsSecure true and leads to
			// binding Unlock as well.
			if (checkSecure)
			{
				if (this.Dll.HaveFunction("Identity"))
				{
					this.dIdentity = this.Dll.GetDelegateForFunction<Identity>("Identity");
					this.dUnlock = this.Dll.GetDelegateForFunction<Unlock>("Unlock");
				}
			}
		}

		public override object InitializeLifetimeService()
		{
			// Returning null designates an infinite non-expiring lease.
			// This method must return an ILease object.
			return null;
		}

		public int Identity(ref string itfCipheredIdentity)
		{
			if (this.IsSecure)
			{
				// The native side writes its answer into this buffer, which starts with the
				// caller's string and has a capacity of 2048 characters. Its text then replaces
				// the ref argument.
				System.Text.StringBuilder s = new System.Text.StringBuilder(itfCipheredIdentity, 2048);
				int res = this.dIdentity(s);

				itfCipheredIdentity = s.ToString();
				return res;
			}
			throw new InvalidOperationException("This dll is not secure");
		}

		public int Unlock(string itfCipheredIdentity)
		{
			if (this.IsSecure)
			{
				return this.dUnlock(itfCipheredIdentity);
			}
			throw new InvalidOperationException("This dll is not secure");
		}

		public void Dispose()
		{
			if (this.dllHandle != null)
			{
				this.dllHandle.Dispose();
				this.dllHandle = null;
			}
		}
	}
}
