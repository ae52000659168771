/*
 * Wraps a native import/export DLL, binding an export pair, an import pair and two optional import
 * variants to delegates once at construction. Each public method checks the matching Is… flag and
 * throws InvalidOperationException when that part was not bound, so callers should test the flag
 * first. Load builds the object directly in a 32-bit process and otherwise gets it from
 * RemotingControl. The base constructor also binds Identity and Unlock when the DLL exports them.
 */
using System;
using static ValvoNia.Base.DllImport.ImportExportDll;
using ValvoNia.Base.Remoting.Interfaces;
using System.Runtime.ExceptionServices;

namespace ValvoNia.Base.DynamicDll
{
	public sealed class ImportExportDynamic : DynamicDllBase, ValvoNia.Base.DllImport.ImportExportDll.IDynamic
	{
		Export exportDelegate;
		Config_Export configExportDelegate;
		Import importDelegate;
		ImportFileName importFileNameDelegate;
		ImportFileNameWithBOM importFileNameWithBOMDelegate;
		Config_Import configImportDelegate;

		public bool IsImport
		{
			get
			{
				return this.configImportDelegate != null;
			}
		}

		public bool IsExport
		{
			get
			{
				return this.configExportDelegate != null;
			}
		}

		public bool IsImportFileName
		{
			get
			{
				return this.importFileNameDelegate != null;
			}
		}

		public bool IsImportFileNameWithBOM
		{
			get
			{
				return this.importFileNameWithBOMDelegate != null;
			}
		}

		/// <summary>
		/// The presence of Config_Export or Config_Import alone decides each pair. Export and
		/// Import are then bound alongside without their own check, and IsExport and IsImport test
		/// only the config delegates.
		/// </summary>
		ImportExportDynamic(string fileName) : base(fileName, true)
		{
			if (this.Dll.HaveFunction("Config_Export"))
			{
				this.exportDelegate = this.Dll.GetDelegateForFunction<Export>("Export");
				this.configExportDelegate = this.Dll.GetDelegateForFunction<Config_Export>("Config_Export");
			}

			if (this.Dll.HaveFunction("Config_Import"))
			{
				this.configImportDelegate = this.Dll.GetDelegateForFunction<Config_Import>("Config_Import");
				this.importDelegate = this.Dll.GetDelegateForFunction<Import>("Import");

				// The two file-name variants are looked up only inside the import branch, so
				// IsImportFileName and IsImportFileNameWithBOM can be true only when IsImport is.
				if (this.Dll.HaveFunction("ImportFileName"))
				{
					this.importFileNameDelegate = this.Dll.GetDelegateForFunction<ImportFileName>("ImportFileName");
				}

				if (this.Dll.HaveFunction("ImportFileNameWithBOM"))
				{
					this.importFileNameWithBOMDelegate = this.Dll.GetDelegateForFunction<ImportFileNameWithBOM>("ImportFileNameWithBOM");
				}
			}
		}

		public int ConfigExport(string iniFileName, string iniSectionName)
		{
			if (this.IsExport)
			{
				return this.configExportDelegate(iniFileName, iniSectionName);
			}
			throw new InvalidOperationException("Chargement sans section export");
		}

		/// <summary>
		/// The attribute lets the catch block below receive an AccessViolationException raised by
		/// the native call, which the runtime would otherwise not hand to managed handlers. The
		/// exception is then passed on to the caller.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		public int Export(string iniFileName, string iniSectionName, string file, string fileName)
		{
			if (this.IsExport)
			{
				try
				{
					return this.exportDelegate(iniFileName, iniSectionName, file, fileName);
				}
				catch (AccessViolationException e)
				{
					throw e;
				}
			}
			throw new InvalidOperationException("Chargement sans section export");
		}

		public int ConfigImport(string iniFileName, string iniSectionName, string moduleName)
		{
			if (this.IsImport)
			{
				return this.configImportDelegate(iniFileName, iniSectionName, moduleName);
			}
			throw new InvalidOperationException("Chargement sans section import");
		}

		public int Import(string iniFileName, string iniSectionName, string moduleName, string file, bool bAuto)
		{
			if (this.IsImport)
			{
				return this.importDelegate(iniFileName, iniSectionName, moduleName, file, bAuto);
			}
			throw new InvalidOperationException("Chargement sans section import");
		}

		public void ImportFileName(string ini, string section, string moduleName, string folderPath, string fileName)
		{
			if (this.IsImportFileName)
			{
				this.importFileNameDelegate(ini, section, moduleName, folderPath, fileName);
			}
			else
			{
				throw new InvalidOperationException("Chargement sans section ImportFileName");
			}
		}

		public void ImportFileNameWithBOM(string ini, string section, string moduleName, string folderPath, string fileName, string prjName, string dwgName, string assName, string pceName, int pceQty, string prfName, string matName)
		{
			if (this.IsImportFileNameWithBOM)
			{
				this.importFileNameWithBOMDelegate(ini, section, moduleName, folderPath, fileName, prjName, dwgName, assName, pceName, pceQty, prfName, matName);
			}
			else
			{
				throw new InvalidOperationException("Chargement sans section ImportFileNameWithBOM");
			}
		}

		/// <summary>
		/// Both paths return the same IDynamic interface, so callers cannot tell a remoted object
		/// from a local one.
		/// </summary>
		public static IDynamic Load(string fileName)
		{
			if (Environment.Is64BitProcess)
				return ValvoNia.Base.Remoting.RemotingManager.RemotingControl.GetDynamicImportExportDll(fileName);

			return new ImportExportDynamic(fileName);
		}
	}
}
