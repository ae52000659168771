/*
 * Exposes a resource stream as an OWIN file entry by buffering its bytes in memory; the
 * single-argument constructor instead gives an entry with no content and a Length of 1.
 */
using System;
using System.IO;
using Microsoft.Owin.FileSystems;

namespace GarteVia.API {
	public class EmbeddedFileInfo : IFileInfo {
		MemoryStream innerStream;

		public long Length { get; private set; }
		public string PhysicalPath { get; private set; }
		public string Name { get; private set; }
		public DateTime LastModified => DateTime.Now;
		public bool IsDirectory => false;

		public EmbeddedFileInfo(string subpath, Stream resStream) {
			innerStream = new MemoryStream();
			resStream.CopyTo(innerStream);
			// Rewinding after the copy lets readers start at byte zero.
			innerStream.Seek(0, SeekOrigin.Begin);
			Length = innerStream.Length;
			PhysicalPath = subpath;
			Name = subpath;
		}

		public EmbeddedFileInfo(string subpath) {
			Length = 1;
			PhysicalPath = subpath;
			Name = subpath;
			innerStream = null;
		}

		public Stream CreateReadStream() => innerStream;
	}
}
