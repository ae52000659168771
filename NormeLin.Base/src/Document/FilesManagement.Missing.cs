using System;

namespace NormeLin.Base.Document
{
	// Members of another version that BackupToSteelProcess (156) names; nothing in the tree gives their values.
	public static partial class FilesManagement
	{
		// The separator of the folder names inside the backup archive.
		public static string directorySeparator => throw new NotSupportedException("FilesManagement.directorySeparator: its value did not come with the commit");

		public static class KnownFileCommon
		{
			// The rescue configuration file that the backup leaves out of the base folder's files.
			public static string RescueConfigFile => throw new NotSupportedException("FilesManagement.KnownFileCommon.RescueConfigFile: its value did not come with the commit");
		}
	}
}
