/*
 * Stores feature activation records as an XML file in the user's application data folder and reads
 * them back. Load returns an empty instance when the file is absent; otherwise it reads the whole
 * file and passes the text to Deserialize. Save calls Serialize and overwrites the file with the
 * result. Both directions share one XmlSerializer, created on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using ValvoNia.Base;

namespace VelviLor.Assist
{
	[XmlRoot("ActivationBackup")]
	public class ActivationBackupFile
	{
		/// <summary>
		/// Each entry is written as its own Feature element directly under the root, with no
		/// wrapping list element. On load, XmlSerializer adds entries to this getter-only list.
		/// </summary>
		[XmlElement("Feature")]
		public List<ActivationBackupFileEntry> Entries
		{
			get
			{
				return this.entries;
			}
		}

		private List<ActivationBackupFileEntry> entries = new List<ActivationBackupFileEntry>();

		private static XmlSerializer xmlSerializer;

		private static XmlSerializer serializer
		{
			get
			{
				if (xmlSerializer == null)
					xmlSerializer = new XmlSerializer(typeof(ActivationBackupFile));
				return xmlSerializer;
			}
		}

		private static string ActivationBackupFileLocation
		{
			get
			{
				// The path is the application data folder joined with two further segments. Save
				// does not create the folder, so it must already exist.
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), global::s.lz(11162), global::s.lz(11007));
			}
		}

		internal static ActivationBackupFile Load()
		{
			string xml = "";
			ActivationBackupFile value;
			
			FileStream fSstream = null;
			StreamReader streamReader = null;
			
			try
			{
				if (File.Exists(ActivationBackupFileLocation.ToString()))
				{
					fSstream = new FileStream(ActivationBackupFileLocation.ToString(), FileMode.Open, FileAccess.Read);
					streamReader = new StreamReader(fSstream);
					xml = streamReader.ReadToEnd();
					streamReader.Close();
					fSstream.Close();
					value = ActivationBackupFile.Deserialize(xml);
				}
				else
					value = new ActivationBackupFile();
			}
			finally
			{
				fSstream?.Dispose();
				streamReader?.Dispose();
			}
			
			return value;
		}

		internal static ActivationBackupFile Deserialize(string xml)
		{
			using (StringReader stringReader = new StringReader(xml))
			{
				return serializer.Deserialize(XmlReader.Create(stringReader)) as ActivationBackupFile;
			}
		}

		internal void Save()
		{
			StreamWriter file = null;
			try
			{
				string XmlizedString = Serialize();
				FileInfo myFile = new FileInfo(ActivationBackupFileLocation);
				// CreateText truncates an existing file, so each save replaces the earlier
				// contents completely.
				file = myFile.CreateText();
				file.WriteLine(XmlizedString);
				file.Close();
			}
			finally
			{
				file?.Dispose();
			}
		}

		internal virtual string Serialize()
		{
			string str;
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				serializer.Serialize(memoryStream, this);
				// Rewinds the stream after writing so the reader starts at the first byte instead
				// of the end.
				memoryStream.Seek(0L, SeekOrigin.Begin);
				str = new StreamReader(memoryStream).ReadToEnd();
			}
			finally
			{
				memoryStream?.Dispose();
			}
			return str;
		}
	}
}
