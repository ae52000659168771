/*
 * Keeps the base file-import settings but reports that imported files can't be deleted.
 */
using System;
using ElnoRa.Link;
namespace Jalvavel.Interfaces.Dorlafen.Import {
	[Serializable]
	public class ImportOptions : LinkImportFilesOptions {
		public override bool CanDeleteImportedFiles {
			get {
				return false;
			}
		}
		public ImportOptions() {
		}
	}
}
