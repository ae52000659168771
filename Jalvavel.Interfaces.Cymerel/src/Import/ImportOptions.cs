/*
 * Import options that inherit the base link settings but always refuse deleting imported files.
 */
using System;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Cymerel.Import {
  [Serializable]
  internal class ImportOptions : LinkImportFilesOptions {
    public override bool CanDeleteImportedFiles {
      get { return false; }
    }
  }
}
