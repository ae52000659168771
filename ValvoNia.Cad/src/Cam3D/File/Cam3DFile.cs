/*
 * Keeps a CAM3D file's metadata (program, library, format version, timestamp, object type) next to
 * a serializable object held in the buffer field, and writes them to disk. Saving runs from Write
 * or SaveTo through SaveToDebug or SaveDefaultTo. SaveDefaultTo raises a start event, checks the
 * path, passes the options to OnSerialize, stamps a hash on a _Cam3D buffer and serializes the
 * whole instance with Cam3DSerializer. It can also write a second debug copy, setting the shared
 * debug field only while that copy is written. The Cam3D and Buffer properties are separate: Cam3D
 * drives Type, while Buffer is what IsLoaded checks and what is serialized.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.File.CncPart; 
using ValvoNia.Cad.Cam3D.File.Default;
using ValvoNia.Cad.Cam3D.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Cam3D.File
{
	///<summary>
	/// Cam3d (*.cam3d) file is a container for Cam3d Object. Cam3D object can be written in one 
	/// of these format types 
	/// Default object (*.cam3d)
	/// CncPart object (*.CncPart)
	///</summary>
	[Serializable]
	[XmlRoot("Cam3DFile", IsNullable =false)]
	public sealed partial class Cam3DFile : ICam3DFile, ICadFile, ICadObject, ICloneable, ICam3DSerializable, IXmlSerializable
	{	
		public event EventHandler<Cam3DFileSaveEventArgs> SaveProgress;
		public event EventHandler<Cam3DFileLoadEventArgs> LoadProgress;

		const int MajorVersion = 1;
		const int MinorVersion = 2;

		/// <summary>
		/// Program name and version come from the entry assembly, or placeholder strings when there
		/// is none; the library fields come from this assembly, and version becomes "1.2" because
		/// ToString(2) keeps only major and minor.
		/// </summary>
		public Cam3DFile()
		{
			fileName = string.Empty;
			Assembly entry = Variables.GetEntryAssembly();

			if (entry == null)
			{
				program = "$($) $($)";
				programVersion = "$($)";
			}
			else
			{
				program = entry?.GetName().Name;
				programVersion = entry?.GetName().Version.ToString(4);
			}

			Assembly assembly = Assembly.GetExecutingAssembly();

			library = assembly.GetName().Name;
			libraryVersion = assembly.GetName().Version.ToString(4);
			type = Cam3DType.Unknown;
			version = new Version(MajorVersion, MinorVersion).ToString(2);

			cam3D = null;
			buffer = null; 
			programData = null;
			debug = false;
			timestamp = DateTime.Now;
			cam3DString = null;
		}

		/// <summary>
		/// cam3D must not be null, because its Type is read directly.
		/// </summary>
		public Cam3DFile(Cam3D cam3D): this()
		{ 
		    this.cam3D = cam3D;
		    type = cam3D.Type;
		}
		public Cam3DFile(string fileName):this()
		{
		  this.fileName=fileName;
		}

		/// <summary>
		/// Copies metadata only: cam3D, buffer, debug and header keep the defaults set by this(). A
		/// null or empty string in the source leaves the default value in place rather than copying
		/// it.
		/// </summary>
		public Cam3DFile(Cam3DFile clone) : this()
		{
			type = clone.Type; 

			if (!string.IsNullOrEmpty(clone.FilePath))
			{
				fileName = (string)clone.FilePath.Clone();
			}

			if (!string.IsNullOrEmpty(clone.Version))
			{
				version = (string)clone.Version.Clone();
			}

			// Rebuilding the timestamp drops sub-second precision and the Kind, so 10:15:30.750
			// becomes 10:15:30 with Unspecified kind.
			timestamp = new DateTime(clone.Timestamp.Year, clone.Timestamp.Month, clone.Timestamp.Day, clone.Timestamp.Hour, clone.Timestamp.Minute, clone.Timestamp.Second);

			if (!string.IsNullOrEmpty(clone.Program))
			{
				program = (string)clone.Program.Clone();
			}

			if (!string.IsNullOrEmpty(clone.ProgramVersion))
			{
				programVersion = (string)clone.ProgramVersion.Clone();
			}

			if (!string.IsNullOrEmpty(clone.Library))
			{
				library = (string)clone.Library.Clone();
			}

			if (!string.IsNullOrEmpty(clone.LibraryVersion))
			{
				libraryVersion = (string)clone.LibraryVersion.Clone();
			}

			if (clone.ProgramData != null)
			{
				programData = (ProgramData)clone.ProgramData.Clone();
			}

		}


		private string fileName;

		private DateTime timestamp;

		private string version;

		private bool debug;

		private Cam3DType type;

		[XmlAttribute("type")]
		public Cam3DType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		[XmlElement("Version")]
		public string Version
		{
			get 
			{
				return this.version;
			}
			set
			{
				this.version=value;
			}
		}

		// The time stamp
		[XmlElement("Timestamp")]
		public DateTime Timestamp
		{
			get
			{
				return this.timestamp;
			}
			set
			{
				this.timestamp = value;
			}
		}

		private string program;

		// The "Program" is the application name
		[XmlElement("Program")]
		public string Program
		{
			get
			{
				return this.program;
			}
			set
			{
				this.program=value;
			}
		}

		private string programVersion;

		// The "ProgramVersion" is the version of the application
		[XmlElement("ProgramVersion")]
		public string ProgramVersion
		{
			get
			{
				return this.programVersion;
			}
			set
			{
				this.programVersion=value;
			}
		}


		private string library;

		// The "Library" is the library name
		[XmlElement("Library")]
		public string Library
		{
			get
			{
				return this.library;
			}
			set
			{
				this.library=value;
			}
		}

		private string libraryVersion;

		// The "LibraryVersion" is the version of the library
		[XmlElement("LibraryVersion")]
		public string LibraryVersion
		{
			get
			{
				return this.libraryVersion;
			}
			set
			{
				this.libraryVersion=value;
			}
		}
		// Application data
		private ProgramData programData;
		[XmlElement("ProgramData")]
		public ProgramData ProgramData
		{
			get
			{
				return this.programData;
			}
			set
			{
				this.programData = value;
			}
		}




		//Cam3D
		private Cam3D cam3D;
		[XmlIgnore]
		public Cam3D Cam3D
		{
			get
			{
				return this.cam3D;
			}
			// Keeps Type in step with the assigned object, falling back to Unknown when it is
			// cleared.
			set
			{
				cam3D = value;
				if (cam3D != null)
				{
					type = cam3D.Type;
				}
				else
				{
					type = Cam3DType.Unknown;

				}
			}
		}
		private ICam3DObject buffer;

		/// <summary>
		/// This buffer, not the Cam3D property, is written under the Cam3D XML element, and it
		/// decides IsLoaded.
		/// </summary>
		[XmlElement("Cam3D")]
		public ICam3DObject Buffer
		{
			get
			{
				return buffer;
			}
			set
			{
				buffer = value;
			}
		}
		[XmlIgnore]
		public _Cam3D Cam3DBuffer
		{
			// Returns the buffer only when it is a _Cam3D, otherwise null; the setter replaces the
			// buffer whatever its kind.
			get
			{
				if (buffer != null)
				{
					if (buffer is _Cam3D)
					{
						return (_Cam3D)buffer;
					}
				}

				return null;
			}
			set
			{
				buffer = value;
			}

		}
		[XmlIgnore]
		public _CncPart CncPartBuffer
		{
			// Same typed view for _CncPart, so at most one of the two views is non-null at a time.
			get
			{
				if (buffer != null)
				{
					if (buffer is _CncPart)
					{
						return (_CncPart)buffer;
					}
				}

				return null;
			}
			set
			{
				buffer = value;
			}

		}
		[XmlIgnore]
		public bool Debug
		{
			get 
			{
				return debug;
			}
			set
			{
				this.debug = value;
			}
		}

		[XmlIgnore]
		private bool header = true;

		[XmlIgnore]
		public bool Header
		{
			get
			{
				return this.header;
			}
			set
			{
				this.header = value;
			}
		}

		[XmlIgnore]
		private List<StringBuilder> cam3DString;

		[XmlIgnore]
		public List<StringBuilder> Cam3DString
		{
			get
			{
				return cam3DString;
			}
		}

		public CadFileType FileType
		{
			get { return CadFileType.CAM3D; }
		}

		public bool IsLoaded { get { return this.buffer != null; } }
		/// <summary>
		/// A loaded file is judged by Check(), while an unloaded one only needs a stored path that
		/// exists on disk.
		/// </summary>
		public bool IsValid
		{
			get
			{
				if (this.IsLoaded)
				{
					return this.Check();

				}
				else
				{
					return !string.IsNullOrEmpty(this.fileName) && System.IO.File.Exists(this.fileName);

				}
			}
		}
		public string FileName
		{
			// Returns just the name part, so "dir/a.cam3d" yields "a.cam3d"; returns null when no
			// path is set.
			get
			{
				if (!string.IsNullOrEmpty(fileName))
				{
					return Path.GetFileName(this.fileName);
				}

				return null;
			}
		}
		public string FilePath { get { return this.fileName; } }

		public string FileContent { get { return ToString(Cam3DObjectType.Default); } }

		public bool IsConverter() { return true; }

		/// <summary>
		/// Read and Write always use the stored path and the Default object type.
		/// </summary>
		public bool Read()
		{
			return LoadFrom(this.fileName, Cam3DObjectType.Default);
		}
		public void Write()
		{
			SaveTo(this.fileName, Cam3DObjectType.Default);
		}

		public void WriteTo(string fileName)
		{

		   SaveTo(fileName, Cam3DObjectType.Default);
		}

		public string[] GetExtensions() { return CadFile.GetExtensionForType(FileType); }
		public string GetFileTitle() { return CadFile.GetTitleForType(FileType); }
		public string GetFilter() { return CadFile.GetFilterExtensionForType(FileType); }
		public string GetFileDialogFilter() { return CadFile.GetFileDialogFilterForType(FileType); }
		/// <summary>
		/// Returns the Cam3D property as it is, ignoring options; ConvertCam3D likewise returns
		/// this instance unchanged.
		/// </summary>
		public Cam3D ConvertToCam3D(object options = null) { return Cam3D; }
		public ICadFile ConvertCam3D(ICam3DItem cam3D, object options) { return this; }

		public ICadFile GetFromString(string content)
		{
			// Null or empty content gives null, and any other content throws.
			if (!string.IsNullOrEmpty(content))
			{
				   throw new NotSupportedException();
			}

			return null;


		}
		public object Clone()
		{
			// The copy goes through the copy constructor, so it carries no Cam3D or buffer.
			return new Cam3DFile(this);
		}
		public void SaveTo(string path, Cam3DObjectType objectType= Cam3DObjectType.Default)
		{
			// CncPart requests go through SaveToDebug, which leads to InitSaveTo; every other type
			// gets a plain default save with fresh options and no debug copy.
			if (objectType == Cam3DObjectType.CncPart)
			{
				SaveToDebug(path, objectType);
			}
			else
			{
				SaveDefaultTo(path, new Cam3DFileOptions()); ;
			}
		}

		//Save
		public void SaveToDebug(string path,Cam3DObjectType objectType= Cam3DObjectType.Default, bool debugOnly = false)
		{
			// For the default type a debug copy is requested only when Variables.IsModeDebugTech
			// is set, and debugOnly then skips the main file.
			if (objectType == Cam3DObjectType.CncPart)
			{
				InitSaveTo(path);
			}
			else
			{
				if (Variables.IsModeDebugTech)
				{
					SaveDefaultTo(path, new Cam3DFileOptions(), true, debugOnly);
				}
				else
				{
					SaveDefaultTo(path, new Cam3DFileOptions());

				}

			}
		}

		public void SaveDefaultTo(string path, Cam3DFileOptions options)
		{
			SaveDefaultTo(path, options, false, false);
		}
		
		private void SaveDefaultTo(string path,Cam3DFileOptions fileOption, bool debug=false, bool debugOnly =false)
		{
			// SavingStarted is raised before the path check, so a bad path throws after listeners
			// have already seen the start.
			OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingStarted));

			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("FileNull");
			}

			// A debug request is dropped unless the technical debug mode is active, even when the
			// caller passes true.
			if (debug)
			{
				if (!Variables.IsModeDebugTech)
				{
					debug = false;
				}
			}

			// Every save refreshes the timestamp and clears the debug flag, so the main file is
			// always written in the non-debug state.
			timestamp = DateTime.Now;
			this.debug = false;

			if (fileOption == null)
			{
				fileOption = new Cam3DFileOptions();
			}

			// OnSerialize gets the options before Cam3DBuffer is read, so the buffer checked below
			// is whatever is set after that call.
			this.OnSerialize(fileOption);


			// Nothing is written unless the buffer is a _Cam3D with a non-empty hash; a _CncPart
			// buffer, for example, writes no file but still reaches SavingCompleted.
			if (Cam3DBuffer != null)
			{
				Cam3DBuffer.HashCode = this.GetHashCode();
				if (!string.IsNullOrEmpty(Cam3DBuffer.HashCode))
				{

					Cam3DSerializer<Cam3DFile> serialier = new Cam3DSerializer<Cam3DFile>();
					// Only the debug-only case, with both flags true, skips the main file.
					if (!(debug && debugOnly))
					{
						serialier.Serialize(this, path);
					}

					if (debug)
					{
						// The debug copy sits in the same directory and has the same extension,
						// with a suffix added to the base name.
						string debugPath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "$($)" + Path.GetExtension(path));
						// The hash is recomputed before debug is set, and the flag stays true only
						// while the copy is serialized; if Serialize throws, the flag is left
						// true.
						Cam3DBuffer.HashCode = GetHashCode();
						this.debug = true;

						if (!string.IsNullOrEmpty(Cam3DBuffer.HashCode))
						{
							serialier.Serialize(this, debugPath);
						}

						this.debug = false;

					}
				}
			}
			OnCAM3DFileSave(new Cam3DFileSaveEventArgs(Cam3DFileSaveEventStatus.SavingCompleted));
		}

	}

}
