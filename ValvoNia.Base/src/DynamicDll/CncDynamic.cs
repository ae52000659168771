/*
 * Wraps a native CNC DLL whose postprocessor and transmission entry points are each optional. It
 * binds them to delegates once at construction and then forwards each public call to its delegate.
 * Load is the only way in: a 32-bit process builds the object directly, and a 64-bit process gets
 * it from RemotingControl. The base constructor loads the DLL and binds the Identity/Unlock pair
 * before this constructor looks up its own exports, so Dll is ready here.
 */
using System;
using static ValvoNia.Base.DllImport.CncDll;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.DynamicDll
{
	public sealed class CncDynamic : DynamicDllBase, IDynamic
	{
		Export exportDelegate;
		Traitement traitementDelegate;
		Transmission transmissionDelegate;
		Config configPPDelegate;
		Config configTransDelegate;

		/// <summary>
		/// The base constructor reads this before this class's constructor body runs, so it must
		/// stay a constant that needs no instance field.
		/// </summary>
		protected override DynamicWin32DllLocation Location
		{
			get { return DynamicWin32DllLocation.Machine; }
		}

		public bool IsPostpro
		{
			get { return this.configPPDelegate != null; }
		}

		public bool IsTransmission
		{
			get { return this.configTransDelegate != null; }
		}

		/// <summary>
		/// Each group is bound only when both its config export and its main export exist.
		/// Otherwise its delegates stay null, IsPostpro or IsTransmission is false, and the
		/// matching public methods would throw NullReferenceException.
		/// </summary>
		CncDynamic(string fileName) : base(fileName, true)
		{
			if (this.Dll.HaveFunction("ConfigPP"))
			{
				if (this.Dll.HaveFunction("Traitement"))
				{
					this.configPPDelegate = this.Dll.GetDelegateForFunction<Config>("ConfigPP");
					this.exportDelegate = this.Dll.GetDelegateForFunction<Export>("ExportPP");
					this.traitementDelegate = this.Dll.GetDelegateForFunction<Traitement>("Traitement");
				}
			}

			if (this.Dll.HaveFunction("ConfigTrans"))
			{
				if (this.Dll.HaveFunction("Transmission"))
				{
					this.configTransDelegate = this.Dll.GetDelegateForFunction<Config>("ConfigTrans");
					this.transmissionDelegate = this.Dll.GetDelegateForFunction<Transmission>("Transmission");
				}
			}
		}

		public int Export(string iniFilePath, string iniSectionName, string outFileName, string inFileName)
		{
			return this.exportDelegate(iniFilePath, iniSectionName, outFileName, inFileName);
		}

		public int Traitement(string iniFilePath, string iniSectionName, string nom, string nompcs, string buf, string Machine, string cnum)
		{
			return this.traitementDelegate(iniFilePath, iniSectionName, nom, nompcs, buf, Machine, cnum);
		}

		public int Transmission(string iniFilePath, string iniSectionName, string nompcs, string buf, string Machine, string cnum)
		{
			return this.transmissionDelegate(iniFilePath, iniSectionName, nompcs, buf, Machine, cnum);
		}

		public void ConfigPostpro(string iniFilePath, string iniSectionName)
		{
			this.configPPDelegate(iniFilePath, iniSectionName);
		}

		public void ConfigTransmission(string iniFilePath, string iniSectionName)
		{
			this.configTransDelegate(iniFilePath, iniSectionName);
		}

		public static ValvoNia.Base.DllImport.CncDll.IDynamic Load(string fileName)
		{
			if (Environment.Is64BitProcess)
				return ValvoNia.Base.Remoting.RemotingManager.RemotingControl.GetDynamicCncDll(fileName);

			return new CncDynamic(fileName);
		}
	}
}
