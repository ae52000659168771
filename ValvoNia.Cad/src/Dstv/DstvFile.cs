/*
 * Reads DSTV part files, converts their documents to and from CAM objects, and writes them back as
 * DSTV text. Reading opens a reader on a path or a stream. ConvertDstvToCommon then splits the
 * text into blocks at two-character start markers, and AjouteEntiteDstv fills the current Dstv
 * document with each block, closing it into dstvCollection at each EN block or at end of input.
 * ConvertToCam turns each document into a CCam, mapping header, cuts, scribings, folds, holes,
 * marks and contours through DstvConverter and the private helpers below. The order of those steps
 * matters: the scribing pass appends pointing holes that the hole pass reads next.
 * ConvertFromCam3D fills the collection the other way, and SaveTo or ToDstvString serialize every
 * document in collection order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Dstv.Graphics;
using DstvConstants = ValvoNia.Cad.Dstv.Import.DstvConstant;

namespace ValvoNia.Cad.Dstv
{
	/// <summary>
	/// Classe de lecture et d'écriture pour le format DSTV.
	/// </summary>
	public class DstvFile : IDstvFile, ICadGraphicsFile, ICadFile, ICadObject, ICloneable, INotifyPropertyChanged
	{
		#region IDstvFile implementation

		/// <summary>
		/// Handlers receive an integer percentage; within this class only OnReportProgress raises
		/// the event.
		/// </summary>
		public delegate void ReportProgressEventHandler(int percentProgress);

		public CadFileType FileType => CadFileType.DSTV;

		/// <summary>
		/// The field keeps its reference after ConvertDstvToCommon disposes the reader, so a file
		/// stays "loaded" after a read.
		/// </summary>
		public bool IsLoaded => ficDstv != null;

		public bool IsValid
		{
			get
			{
				// An unloaded instance is valid only when a non-empty path names an existing file;
				// a loaded one is always valid, which includes an instance opened from a stream
				// with no path.
				if (!IsLoaded)
				{
					return !String.IsNullOrEmpty(fileName) && File.Exists(fileName);
				}

				return true;
			}
		}

		/// <summary>
		/// Returns only the name part of the stored path, or null when no path is set.
		/// </summary>
		public string FileName => !String.IsNullOrEmpty(fileName) ? Path.GetFileName(fileName) : null;

		public string FilePath => fileName;

		/// <summary>
		/// Every access re-serializes the whole collection through ToDstvString, so repeated reads
		/// re-encode all documents.
		/// </summary>
		public string FileContent => this.ToDstvString();

		public event ReportProgressEventHandler ReportProgress;

		#endregion

		#region IVirtualFactoryConvertorCAM3D implementation

		public object Cam3DGraphics => null;

		public bool GraphicsResult => this.IsLoaded;

		/// <summary>
		/// Exposes the linearUnitsType picked in the constructor, or copied by the clone
		/// constructor, as its integer enum value.
		/// </summary>
		public int GraphicsUnit => (int) units;

		/// <summary>
		/// Only the loaded state and the units are exposed for graphics; the entity, material,
		/// layer, block, line type and text style lists are all null, so consumers must test them
		/// before use.
		/// </summary>
		public List<object> GraphicsEntities => null;

		public List<object> GraphicsMaterials => null;

		public List<object> GraphicsLayers => null;

		public List<object> GraphicsBlocks => null;

		public List<object> GraphicsLineTypes => null;

		public List<object> GraphicsTextStyles => null;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		public DstvFile()
		{
			// element starts as an empty document so AjouteEntiteDstv always has a target;
			// ConvertDstvToCommon replaces it again at the start of each read.
			element = new Dstv();

			dstvCollection = new List<Dstv>();
			// Unitless is the fallback; the switch below overrides it only when Param.Unite is
			// metric or imperial.
			this.units = devDept.Geometry.linearUnitsType.Unitless;
			options = new DstvOptions();

			switch (Param.Unite)
			{
				case Unite.Metrique: this.units = devDept.Geometry.linearUnitsType.Millimeters; break;
				case Unite.Imperial: this.units = devDept.Geometry.linearUnitsType.Inches; break;
			}
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		/// <param name="fileName">Chaîne de caractère indiquant le chemin du fichier DSTV à charger.</param>
		public DstvFile(string fileName) : this()
		{
			// Only the path is stored; nothing is opened until OpenFile or Read is called.
			this.fileName = fileName;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		/// <param name="fileName">Chaîne de caractère indiquant le chemin du fichier DSTV à générer.</param>
		/// <param name="options">Options de l'écriture DSTV.</param>
		/// <exception cref="ArgumentNullException" />
		public DstvFile(string fileName, DstvOptions options) : this()
		{
			// The null check runs after this() has already built default options, so a rejected
			// call never leaves a half-built object in use.
			if(options == null) throw new ArgumentNullException(nameof(options));

			this.fileName = fileName;
			this.options = options;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		/// <param name="fileName">Chaîne de caractère indiquant le chemin du fichier DSTV à générer.</param>
		/// <param name="dstv">Document DSTV.</param>
		/// <exception cref="ArgumentNullException" />
		public DstvFile(string fileName, Dstv dstv) : this(fileName)
		{
			if (dstv == null) throw new ArgumentNullException(nameof(dstv));

			// The given document becomes the only entry, so SaveTo writes exactly this one unless
			// Read replaces the collection.
			dstvCollection.Add(dstv);
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		/// <param name="fileName">Chaîne de caractère indiquant le chemin du fichier DSTV à générer.</param>
		/// <param name="dstvList">Liste de document DSTV.</param>
		/// <exception cref="ArgumentNullException" />
		public DstvFile(string fileName, List<Dstv> dstvList) : this(fileName)
		{
			// An empty list is rejected with the same ArgumentNullException as a null one; the
			// entries are added by reference in list order.
			if (dstvList == null || dstvList.Count == 0) throw new ArgumentNullException(nameof(dstvList));

			foreach (var dstv in dstvList)
			{
				this.dstvCollection.Add(dstv);
			}
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile.
		/// </summary>
		/// <param name="fileName">Chaîne de caractère indiquant le chemin du fichier DSTV à générer.</param>
		/// <param name="options">Options de l'écriture DSTV.</param>
		/// <param name="dstv">Document DSTV.</param>
		/// <exception cref="ArgumentNullException" />
		public DstvFile(string fileName, DstvOptions options, Dstv dstv) : this(fileName, options)
		{
			if (dstv == null) throw new ArgumentNullException(nameof(dstv));

			dstvCollection.Add(dstv);
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe DstvFile en clonant un fichier existant.
		/// </summary>
		/// <param name="clone">Fichier DSTV à cloner.</param>
		public DstvFile(DstvFile clone) : this()
		{
			// The copy shares the source's Dstv objects and its DstvOptions instance rather than
			// duplicating them, so edits to a document, or options changed through SetOptions, are
			// seen by both; the reader is not copied, so the clone starts unloaded.
			if (!String.IsNullOrEmpty(clone.FilePath))
			{
				fileName = (string)clone.FilePath.Clone();
			}

			dstvCollection.AddRange(clone.dstvCollection);
			options = clone.options;
			units = clone.units;
		}

		#endregion
		
		#region IFileConverter implementation
		
		/// <inheritdoc />
		public virtual bool IsConverter()
		{
			return true;
		}
		
		#endregion
		
		#region ICadFile implementation

		/// <inheritdoc />
		public bool Read()
		{
			// Succeeds either when a path is set, because OpenFile then creates the reader if
			// needed, or when OpenFile(Stream) already supplied a reader; with neither, it returns
			// false and the collection is left as is. A missing file at the path makes the
			// StreamReader constructor throw.
			if (OpenFile() || ficDstv != null)
			{
				// ConvertDstvToCommon replaces element and dstvCollection, so documents passed to
				// a constructor are discarded by a read.
				ConvertDstvToCommon();

				return true;
			}

			return false;
		}

		/// <inheritdoc />
		public void Write()
		{
			// Overwrites the stored path with every document as ASCII text; WriteTo does the same
			// for another path without changing the stored one.
			this.SaveTo(this.fileName);
		}

		/// <inheritdoc />
		public void WriteTo(string fileName)
		{
			this.SaveTo(fileName);
		}

		/// <inheritdoc />
		public string[] GetExtensions()
		{
			return CadFile.GetExtensionForType(this.FileType);
		}

		/// <inheritdoc />
		public string GetFileTitle()
		{
			return CadFile.GetTitleForType(this.FileType);
		}

		/// <inheritdoc />
		public string GetFilter()
		{
			return CadFile.GetFilterExtensionForType(this.FileType);
		}

		/// <inheritdoc />
		public string GetFileDialogFilter()
		{
			return CadFile.GetFileDialogFilterForType(this.FileType);
		}

		#endregion

		#region ICadFileConverter implementation

		/// <inheritdoc />
		public Cam3D.Cam3D ConvertToCam3D(object options = null)
		{
			// Only the first Cam3D produced by DstvConverter.ToCam3D is returned, or the type's
			// default when none is produced; other documents of a multi-part file are not returned
			// here.
			return DstvConverter.ToCam3D(this, false).FirstOrDefault();
		} 

		/// <inheritdoc />
		public ICadFile ConvertCam3D(Cam3D.ICam3DItem cam3D, object options = null)
		{
			// Dispatches by runtime type: a whole Cam3D or a single project Part is converted; any
			// other item, and null, yields null.
			if (cam3D is Cam3D.Cam3D)
			{
				return DstvConverter.ToDstvFile(cam3D as Cam3D.Cam3D);
			}
			else if(cam3D is Cam3D.ProjectStructure.Part)
			{
				return DstvConverter.ToDstvFile(cam3D as Cam3D.ProjectStructure.Part);
			}

			return null;
		} 

		/// <inheritdoc />
		public ICadFile GetFromString(string content)
		{
			// Parsing from text is not supported: non-empty content throws NotSupportedException,
			// while null or empty content returns null.
			if (!string.IsNullOrEmpty(content))
			{
				throw new NotSupportedException();
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Méthode générique pour récupérer les graphics (pour l'API universelle).
		/// </summary>
		/// <param name="id"> identifiant du graphics à récupérer (par défaut) -1.</param>
		/// <returns></returns>
		public object GetCadGraphics(int id = -1)
		{
			// Forwards the id unchanged to GetGraphics, which passes it on to
			// DstvPartGraphicsManager.
			return GetGraphics(id);
		}

		#region ICloneable implementation

		/// <inheritdoc />
		public object Clone()
		{
			// Goes through the copy constructor, so the clone shares documents and options with
			// this instance.
			return new DstvFile(this);
		}

		#endregion

		#region INotifyPropertyChanged implementation

		/// <summary>
		/// Se produit lorsqu'une propriété de la valeur change.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Méthode appelée lorsqu'une valeur change pour renvoyer le nom de la propriété modifiée.
		/// </summary>
		/// <param name="propertyName">Nom de la propriété modifiée.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The null-conditional invoke makes raising with no subscribers a no-op;
			// CallerMemberName supplies the name when called from a property setter.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
		
		#region DSTV

		/// <summary>
		/// Définit le nom du fichier.
		/// </summary>
		protected string fileName;

		/// <summary>
		/// Définit le fichier DSTV.
		/// </summary>
		private StreamReader ficDstv;

		/// <summary>
		/// Définit la dernière entité DSTV.
		/// </summary>
		private Dstv element;

		/// <summary>
		///   Obtient les options de l'exportation du fichier DSTV.
		/// </summary>
		public DstvOptions Options => this.options;

		/// <summary>
		/// Définit la collection des entités du document DSTV.
		/// </summary>
		private List<Dstv> dstvCollection;

		/// <summary>
		/// Obtient la collection des entités du document DSTV.
		/// </summary>
		public List<Dstv> DstvCollection => this.dstvCollection;

		/// <summary>
		/// Définit les options de l'exportation du fichier DSTV.
		/// </summary>
		private DstvOptions options;

		#endregion

		/// <summary>
		/// Définit l'unité linéaire du fichier.
		/// </summary>
		private devDept.Geometry.linearUnitsType units;

		/// <summary>
		/// Ouvre le fichier DSTV indiqué par le chemin du fichier.
		/// </summary>
		/// <returns>true si un chemin de fichier est défini, sinon false.</returns>
		public bool OpenFile()
		{
			if (!String.IsNullOrEmpty(fileName))
			{
				// An existing reader is reused unless its BaseStream is null; the encoding comes
				// from Param.CodePage. Any non-empty path returns true; an empty path leaves
				// ficDstv untouched and returns false.
				if (ficDstv == null || ficDstv.BaseStream == null)
				{
					ficDstv = new StreamReader(fileName, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Ouvre le fichier DSTV à partir d'un flux.
		/// </summary>
		/// <param name="stream">Flux contenant le fichier DSTV.</param>
		/// <exception cref="ArgumentNullException" />
		public void OpenFile(Stream stream)
		{
			if (stream == null) throw new ArgumentNullException(nameof(stream));

			// A second stream is ignored while a reader exists. Otherwise the stream is rewound to
			// position 0, so a non-seekable stream throws NotSupportedException here, and the
			// reader takes it over; ConvertDstvToCommon later disposes it.
			if (ficDstv == null)
			{
				stream.Seek(0L, SeekOrigin.Begin);
				ficDstv = new StreamReader(stream, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
			}
		}

		/// <summary>
		/// Ferme le fichier DSTV.
		/// </summary>
		public void CloseFile()
		{
			// Closes and disposes the reader but keeps the reference, so IsLoaded stays true
			// afterwards.
			if (ficDstv != null)
			{
				ficDstv.Close();
				ficDstv.Dispose();
			}
		}

		/// <summary>
		/// Two passes over the same bytes. The first, on an in-memory copy, counts the non-comment
		/// header lines after the ST marker to set detect. The second, on ficDstv, cuts the text
		/// into blocks at start markers, gathers each block's lines in liste and passes them to
		/// AjouteEntiteDstv under the block's level. Needs a reader on a seekable stream.
		/// </summary>
		private void ConvertDstvToCommon()
		{
			// Lire les entités du fichier DSTV
			string ligne;
			// liste holds the trimmed lines of the block being read and niveau its level;
			// DSTV_UNKNOW means the lines being gathered belong to no block that will be stored.
			List< string> liste = new List<string>();
			bool detect = false;
			DstvEntitee niveau = DstvEntitee.DSTV_UNKNOW;

			// Resetting both the current document and the collection makes a read replace, not
			// extend, earlier content.
			element = new Dstv();
			dstvCollection = new List<Dstv>();

			// The copy lets the detection pass read to its own end and be disposed by its using
			// block without consuming or closing ficDstv; CopyTo reads from the base stream's
			// current position, which is the start for a reader that has not been read yet.
			var memoryStream = new MemoryStream();
			ficDstv.BaseStream.CopyTo(memoryStream);
			StreamReader reader = new StreamReader(memoryStream, ficDstv.CurrentEncoding);

			// Contrôler que le fichier est bien au format DSTV
			reader.BaseStream.Position = 0;

			using (StreamReader streamReader = reader)
			{
				int cpt = 0;
				bool detectSt = false;

				// The loop ends at end of input, at the first block start marker, or once 26
				// header lines have been counted; lines before ST are never counted, and comment
				// lines are never counted at all.
				while ((ligne = streamReader.ReadLine()) != null && cpt < 26)
				{
					string item = ligne.Trim();
					string item1 = ligne.TrimEnd();

					// Lines whose first two trimmed characters equal COMMENT are skipped entirely
					// in this pass.
					if (item.Length >= 2 && item.Substring(0, 2) == DstvConstants.COMMENT)
					{
						continue;
					}

					// A boundary is a line exactly two characters long after TrimEnd whose trimmed
					// text is one of the start markers, so an indented marker fails the length
					// test. A line equal to ENDEN counts only while no header line has been
					// counted. ST is absent from this list, so the ST line is not a boundary here.
					if (item1.Length == 2 && (item1 != DstvConstants.ENDEN || cpt == 0) &&
					    (item == DstvConstants.STARTEN || item == DstvConstants.STARTBO ||
					     item == DstvConstants.STARTSI || item == DstvConstants.STARTAK ||
					     item == DstvConstants.STARTIK || item == DstvConstants.STARTKO ||
					     item == DstvConstants.STARTPU || item == DstvConstants.STARTUO ||
					     item == DstvConstants.STARTUB || item == DstvConstants.STARTUR ||
					     item == DstvConstants.STARTUK || item == DstvConstants.STARTKA ||
					     item == DstvConstants.STARTUE || item == DstvConstants.STARTUT ||
					     item == DstvConstants.STARTUA || item == DstvConstants.STARTUV ||
					     item == DstvConstants.STARTUP || item == DstvConstants.STARTUD ||
					     item == DstvConstants.STARTUL))
					{
						break;
					}

					// Only the first ST line turns counting on; any later line equal to STARTST is
					// then counted as an ordinary header line.
					if (!detectSt && item == DstvConstants.STARTST)
					{
						detectSt = true;
						continue;
					}

					if (detectSt)
					{
						cpt++;
					}
				}

				// detect is true only when exactly 25 header lines come before the next marker.
				// For example, 25 lines followed by a BO line stop the loop with cpt 25, so detect
				// is true. With 26 or more lines the loop stops at cpt 26, and with fewer than 25
				// detect stays false.
				detect = cpt == 25;
			}

			// The second pass rereads from the start, which needs a seekable base stream; the
			// using block disposes ficDstv when it ends.
			this.ficDstv.BaseStream.Position = (long) 0;
			using (StreamReader streamReader1 = this.ficDstv)
			{
				int cpt1 = 0;

				while ((ligne = streamReader1.ReadLine()) != null)
				{
					string item2 = ligne.Trim();
					string item3 = ligne.TrimEnd();

					// cpt1 counts down the header lines after ST. When detect is true it starts at
					// 26, and the first line after ST is skipped without being stored; otherwise
					// it starts at 25. The countdown runs before the comment test, so comment
					// lines inside the header also use it up.
					if (cpt1 > 0)
					{
						if (cpt1 == 26 && detect)
						{
							cpt1--;
							continue;
						}

						cpt1--;
					}

					if (item2.Length >= 2 && item2.Substring(0, 2) == DstvConstants.COMMENT)
					{
						continue;
					}

					// Same boundary test as the first pass, with ST added; the ENDEN exception now
					// lasts while the header countdown is still running.
					if (item3.Length == 2 && (item3 != DstvConstants.ENDEN || cpt1 == 0) &&
					    (item2 == DstvConstants.STARTST || item2 == DstvConstants.STARTEN ||
					     item2 == DstvConstants.STARTBO || item2 == DstvConstants.STARTSI ||
					     item2 == DstvConstants.STARTAK || item2 == DstvConstants.STARTIK ||
					     item2 == DstvConstants.STARTKO || item2 == DstvConstants.STARTPU ||
					     item2 == DstvConstants.STARTUO || item2 == DstvConstants.STARTUB ||
					     item2 == DstvConstants.STARTUR || item2 == DstvConstants.STARTUK ||
					     item2 == DstvConstants.STARTKA || item2 == DstvConstants.STARTUE ||
					     item2 == DstvConstants.STARTUT || item2 == DstvConstants.STARTUA ||
					     item2 == DstvConstants.STARTUV || item2 == DstvConstants.STARTUP ||
					     item2 == DstvConstants.STARTUD || item2 == DstvConstants.STARTUL))
					{
						// The finished block is stored before the new marker is handled. Lines
						// gathered under DSTV_UNKNOW, including any before the first marker, are
						// dropped by Clear.
						if (niveau != DstvEntitee.DSTV_UNKNOW)
						{
							AjouteEntiteDstv(liste, niveau);
						}

						liste.Clear();
						niveau = DstvEntitee.DSTV_UNKNOW;

						// Only ST, EN, BO, SI, AK, IK, KO, PU and KA get a level. The other start
						// markers end the previous block but leave niveau unknown, so their lines
						// are discarded at the next boundary.
						if (item2 == DstvConstants.STARTST)
						{
							niveau = DstvEntitee.DSTV_ST;
							// The countdown keeps header lines, including an ENDEN-like value,
							// from being taken as block markers.
							cpt1 = detect ? 26 : 25;
						}
						else if (item2 == DstvConstants.STARTEN)
						{
							niveau = DstvEntitee.DSTV_EN;
						}
						else if (item2 == DstvConstants.STARTBO)
						{
							niveau = DstvEntitee.DSTV_BO;
						}
						else if (item2 == DstvConstants.STARTSI)
						{
							niveau = DstvEntitee.DSTV_SI;
						}
						else if (item2 == DstvConstants.STARTAK)
						{
							niveau = DstvEntitee.DSTV_AK;
						}
						else if (item2 == DstvConstants.STARTIK)
						{
							niveau = DstvEntitee.DSTV_IK;
						}
						else if (item2 == DstvConstants.STARTKO)
						{
							niveau = DstvEntitee.DSTV_KO;
						}
						else if (item2 == DstvConstants.STARTPU)
						{
							niveau = DstvEntitee.DSTV_PU;
						}
						else if (item2 == DstvConstants.STARTKA)
						{
							niveau = DstvEntitee.DSTV_KA;
						}

						continue;
					}

					// Blank lines are dropped in every block except ST, where they keep their
					// place because header fields are read by position.
					if (!string.IsNullOrEmpty(item2))
					{
						liste.Add(item2);
					}
					else if (niveau == DstvEntitee.DSTV_ST)
					{
						// Les lignes vides de l'en-tête sont des champs positionnels
						liste.Add(item2);
					}
				}

				// At end of input, a pending non-EN block is stored first, then the current
				// document is checked with CheckTDim and added. When the input ends on an EN
				// block, the document it closes is added here rather than through
				// AjouteEntiteDstv, so it is added once.
				if (niveau != DstvEntitee.DSTV_UNKNOW)
				{
					if (niveau != DstvEntitee.DSTV_EN)
					{
						AjouteEntiteDstv(liste, niveau);
					}
					element.CheckTDim();
					dstvCollection.Add(element);
				}
			}
		}

		/// <summary>
		/// Stores one block in the current element. ST hands the whole line list to StEntity. Every
		/// other kind makes one entity per line, in file order. Contour kinds mark their first line
		/// Start and their last line Fin, which later passes use to close contours and paths.
		/// </summary>
		private void AjouteEntiteDstv(List<string> liste, DstvEntitee niveau)
		{
			BoEntity boEntity = null;
			SiEntity siEntity = null;
			AkEntity akEntity = null;
			KaEntity kaEntity = null;

			int cpt = 0;
			DstvNiv lastNiv = DstvNiv.UNKNOW;
			
			switch (niveau)
			{
				case DstvEntitee.DSTV_ST:
				{
					element.StEntity.Read(liste);
					return;
				}
				case DstvEntitee.DSTV_BO:
				{
					// One BoEntity per line, appended in file order; the hole pass in ConvertToCam
					// indexes its conv array by this order.
					foreach (string i in liste)
					{
						boEntity = new BoEntity(element);
						boEntity.Read(i);
						element.HoleCollection.Add(boEntity);
					}
					return;
				}
				case DstvEntitee.DSTV_SI:
				{
					foreach (string item in liste)
					{
						siEntity = new SiEntity(element);
						siEntity.Read(item);
						element.MarkCollection.Add(siEntity);
					}
					return;
				}
				case DstvEntitee.DSTV_AK:
				{
					cpt = 0;

					foreach (string item1 in liste)
					{
						akEntity = new AkEntity(element);
						akEntity.Read(item1);
						// Only AK lines whose Typ reads as UNKNOW are kept; lines of other contour
						// types are skipped but still advance cpt, so Start and Fin stay tied to
						// the block's first and last lines.
						if (akEntity.Typ == DstvContourType.UNKNOW)
						{
							if (cpt == 0)
							{
								akEntity.Start = true;
							}
							// A point without a face inherits the last explicit one. For example,
							// a first point on WEB followed by points with no face gives every
							// point WEB until another face appears.
							if (akEntity.Niv != DstvNiv.UNKNOW)
							{
								lastNiv = akEntity.Niv;
							}
							if (akEntity.Niv == DstvNiv.UNKNOW && lastNiv != DstvNiv.UNKNOW)
							{
								akEntity.Niv = lastNiv;
							}
							// Fin on the block's last line makes one AK block one closed outline.
							if (cpt + 1 == liste.Count)
							{
								akEntity.Fin = true;
							}
							// A point equal to the previous stored point on the same face (X, Y
							// and R within 0.001) is not added again. It replaces the stored point
							// only when it has a chamfer the stored one lacks. The previous point
							// may come from an earlier AK block of the same document.
							var lastAk = element.AkCollection.LastOrDefault<AkEntity>();
							if ((lastAk != null && lastAk.Niv == akEntity.Niv && Math.Abs(lastAk.X - akEntity.X) < 0.001 && Math.Abs(lastAk.Y - akEntity.Y) < 0.001 &&
								 Math.Abs(lastAk.R - akEntity.R) < 0.001))
							{
								if (!lastAk.HasChamfer() && akEntity.HasChamfer())
								{
									element.AkCollection[element.AkCollection.Count-1] = akEntity;
								}
							}
							else
							{
								element.AkCollection.Add(akEntity);
							}
						}
						cpt++;
					}
					return;
				}
				// IK lines are taken without the type filter or the duplicate check used for AK;
				// Start is set before Read, and every line becomes an inner contour point.
				case DstvEntitee.DSTV_IK:
				{
					cpt = 0;

					foreach (string item2 in liste)
					{
						AkEntity ikEntity = new AkEntity(element);
						if (cpt == 0)
						{
							ikEntity.Start = true;
						}
						ikEntity.Read(item2);
						if (ikEntity.Niv != DstvNiv.UNKNOW)
						{
							lastNiv = ikEntity.Niv;
						}
						if (ikEntity.Niv == DstvNiv.UNKNOW && lastNiv != DstvNiv.UNKNOW)
						{
							ikEntity.Niv = lastNiv;
						}
						if (cpt + 1 == liste.Count)
						{
							ikEntity.Fin = true;
						}
						element.IkCollection.Add(ikEntity);
						cpt++;
					}
					return;
				}
				// KO and PU lines both go to KoCollection in file order, told apart only by
				// DstvKoType; the Fin flag on each block's last line is what ends a scribing path
				// later.
				case DstvEntitee.DSTV_KO:
				{
					cpt = 0;

					foreach (string item3 in liste)
					{
						KoEntity koEntityKo = new KoEntity(element, DstvKoType.KO);
						if (cpt == 0)
						{
							koEntityKo.Start = true;
						}
						koEntityKo.Read(item3);
						if (cpt + 1 == liste.Count)
						{
							koEntityKo.Fin = true;
						}
						element.KoCollection.Add(koEntityKo);
						cpt++;
					}
					return;
				}
				case DstvEntitee.DSTV_PU:
				{
					cpt = 0;

					foreach (string item4 in liste)
					{
						KoEntity puEntity = new KoEntity(element, DstvKoType.PU);
						if (cpt == 0)
						{
							puEntity.Start = true;
						}
						puEntity.Read(item4);
						if (cpt + 1 == liste.Count)
						{
							puEntity.Fin = true;
						}
						element.KoCollection.Add(puEntity);
						cpt++;
					}

					return;
				}
				// One fold per KA line, in file order.
				case DstvEntitee.DSTV_KA:
				{
					foreach (string item5 in liste)
					{
						kaEntity = new KaEntity(element);
						kaEntity.Read(item5);
						element.KaCollection.Add(kaEntity);
					}
					return;
				}
				// EN closes the current document into dstvCollection and starts a fresh one, so
				// the next blocks fill a new document.
				case DstvEntitee.DSTV_EN:
				{
					dstvCollection.Add(element);
					element = new Dstv();
					niveau = DstvEntitee.DSTV_UNKNOW;
					return;
				}
			}
		}

		/// <summary>
		/// Writes the part header from the ST block: identification fields, quantity, profile text,
		/// the category passed in and the length with two decimals. Weight and paint surface are
		/// then computed from the header dimensions, and the optional comment slots are added.
		/// </summary>
		private void ConvertEntityToCam(ref CCam cam, Dstv entityLabel, Profile_Category affPrf)
		{
			cam.WriteHead("FIC_XANA", 4.ToString());
			cam.WriteHead(CamConstants.DSTV_AFFAIRE, entityLabel.StEntity.Affaire);
			cam.WriteHead(CamConstants.DSTV_PLAN, entityLabel.StEntity.Plan);
			cam.WriteHead(CamConstants.DSTV_ASSEMBLAGE, entityLabel.StEntity.Assemblage);
			cam.WriteHead(CamConstants.DSTV_PIECE, entityLabel.StEntity.Piece);
			cam.WriteHead(CamConstants.DSTV_COULEUR, entityLabel.StEntity.Nuance);
			cam.WriteHead(CamConstants.DSTV_QTE, entityLabel.StEntity.Qty.ToString());
			cam.WriteHead(CamConstants.DSTV_PRF, entityLabel.StEntity.Prf);
			cam.WriteHead(CamConstants.DSTV_PRF_CAT, affPrf.ToString());
			// The {0:F2} format uses the current culture's decimal separator.
			cam.WriteHead(CamConstants.DSTV_LONGUEUR, string.Format("{0:F2}", entityLabel.StEntity.Length));
			cam.WriteHead(CamConstants.DSTV_DATE, 99.ToString());

			double weight = 0.0;
			double surface = 0.0;
			// For plates, weight is Profil_height × Length × Web_thick × 7.85 / 1 000 000. With
			// height 200, length 1000 and thickness 10 this gives 15.70. Surface is (200 + 10) ×
			// 1000 × 2 / 1 000 000 = 0.42.
			if (affPrf == Profile_Category.PRF_PLAQUE)
			{
				cam.WriteHead(CamConstants.DSTV_LARGEUR, string.Format("{0:F2}", entityLabel.StEntity.Profil_height));
				cam.WriteHead(CamConstants.DSTV_EPAISSEUR, string.Format("{0:F2}", entityLabel.StEntity.Web_thick));
				weight = entityLabel.StEntity.Profil_height * entityLabel.StEntity.Length * entityLabel.StEntity.Web_thick * 7.85 /
				         1000000.0;
				cam.WriteHead(CamConstants.DSTV_POIDS_TOTAL, string.Format("{0:F2}", weight));
				surface = (entityLabel.StEntity.Profil_height + entityLabel.StEntity.Web_thick) * entityLabel.StEntity.Length * 2 /
				          1000000.0;
				cam.WriteHead(CamConstants.DSTV_PEINTURE, string.Format("{0:F2}", surface));
			}
			else
			{
				// Other profiles scale the header Weight and Paint by Length / 1000: Weight 30.7
				// at length 6000 gives 184.20, and Paint 1.2 gives 7.20.
				weight = entityLabel.StEntity.Weight * entityLabel.StEntity.Length / 1000.0;
				cam.WriteHead(CamConstants.DSTV_POIDS_TOTAL, string.Format("{0:F2}", weight));
				surface = entityLabel.StEntity.Paint * entityLabel.StEntity.Length / 1000.0;
				cam.WriteHead(CamConstants.DSTV_PEINTURE, string.Format("{0:F2}", surface));

				if (affPrf == Profile_Category.O)
				{
					cam.WriteHead(CamConstants.DSTV_16BIT, 1004.ToString());
				}
			}

			// Each of the four comment slots is written only when its option is not None; the key
			// comes from the chosen DstvHeaderComment and the value from Cmt1 to Cmt4 in turn.
			if (this.options.Comment1 != DstvHeaderComment.None)
			{
				cam.WriteHead(DstvConverter.ConvertHEaderCommentToString(this.options.Comment1),
					entityLabel.StEntity.Cmt1);
			}

			if (this.options.Comment2 != DstvHeaderComment.None)
			{
				cam.WriteHead(DstvConverter.ConvertHEaderCommentToString(this.options.Comment2),
					entityLabel.StEntity.Cmt2);
			}

			if (this.options.Comment3 != DstvHeaderComment.None)
			{
				cam.WriteHead(DstvConverter.ConvertHEaderCommentToString(this.options.Comment3),
					entityLabel.StEntity.Cmt3);
			}

			if (this.options.Comment4 != DstvHeaderComment.None)
			{
				cam.WriteHead(DstvConverter.ConvertHEaderCommentToString(this.options.Comment4),
					entityLabel.StEntity.Cmt4);
			}
		}

		/// <summary>
		/// On L profiles top and bottom edges swap; AXIS maps to middle, and any other reference
		/// maps to PercageRef.Null, which the hole pass replaces with Milieu.
		/// </summary>
		private PercageRef ConvertRefDSTVToCAM(DstvProfil profil, DstvRef Ref)
		{
			PercageRef converted = PercageRef.Null;

			if (Ref == DstvRef.TOP_EDGE)
			{
				converted = (profil != DstvProfil.PRF_L ? PercageRef.Haut : PercageRef.Bas);
			}
			else if (Ref == DstvRef.BOTTOM_EDGE)
			{
				converted = (profil != DstvProfil.PRF_L ? PercageRef.Bas : PercageRef.Haut);
			}
			else if (Ref == DstvRef.AXIS)
			{
				converted = PercageRef.Milieu;
			}

			return converted;
		}

		private PathProbe ConvertRefPalpageDSTVToCAM(DstvProfil profil, DstvNiv dnRef, DstvRef drRef)
		{
			PathProbe converted = PathProbe.Null;

			// Top and bottom probe sides are swapped on L profiles on the web or bottom flange,
			// and on U profiles on the web; the axis stays middle, and other references give
			// PathProbe.Null.
			bool inverted = (profil == DstvProfil.PRF_L && (dnRef == DstvNiv.WEB || dnRef == DstvNiv.BOTTOM_FLANGE)) ||
			                (profil == DstvProfil.PRF_U && dnRef == DstvNiv.WEB);

			if (drRef == DstvRef.TOP_EDGE)
			{
				converted = inverted ? PathProbe.Bas : PathProbe.Haut;
			}
			else if (drRef == DstvRef.BOTTOM_EDGE)
			{
				converted = inverted ? PathProbe.Haut : PathProbe.Bas;
			}
			else if (drRef == DstvRef.AXIS)
			{
				converted = PathProbe.Milieu;
			}

			return converted;
		}

		/// <summary>
		/// Sets hole type and position from the DSTV hole. Tapping becomes threading with its depth
		/// T in V1. Flare becomes milling, or undefined when Param selects drilling, and turns into
		/// a counterbore when its angle is under 0.01. Pointing maps to pointing, and a plain hole
		/// with positive depth to drilling; anything else stays normal.
		/// </summary>
		private void CamHoleTreatment(DstvProfil profil, CamHole hl, BoEntity be)
		{
			if (hl != null)
			{
				hl.Type = CamHoleType.P_NORMAL;
				hl.X = be.X;
				hl.Y = be.Y;

				if (be.Typ == DstvHoleType.TAPPING)
				{
					hl.Type = CamHoleType.P_FILETAGE;
					hl.V1 = be.T;
				}
				else if (be.Typ == DstvHoleType.FLARE)
				{
					hl.Type = CamHoleType.P_EVASE;
					hl.Process = HoleProcess.Milling;

					if (Param.CounterboreProcess == CounterboreProcess.Drilling)
					{
						hl.Process = HoleProcess.Undefined;
					}

					if (Math.Abs(be.W) < 0.01)
					{
						hl.Type = CamHoleType.P_LAMAGE;
					}
				}
				else if (be.Typ == DstvHoleType.POINTING)
				{
					hl.Type = CamHoleType.P_POINTAGE;
				}
				else if (be.Typ == DstvHoleType.HOLE)
				{
					if (be.T > 0)
					{
						hl.Type = CamHoleType.P_PERCAGE;
					}
				}

				if (be.Slot == DstvSlotType.SLOT)
				{
					// Slots are handled only when B or H is positive. A slot given only by H is
					// rewritten as B with the angle turned 90°, for example B 0, H 20, W 0 becomes
					// B 20, H 0, W 90.
					if (be.B > 0 || be.H > 0)
					{
						if (be.B == 0)
						{
							be.B = be.H;
							be.H = 0;
							be.W += 90;
						}

						// The centre moves half the slot length along W. With B 20, W 90 and D 18,
						// X stays (cos 90° ≈ 0), Y grows by 10, and V0 = 18 + 20 = 38.
						hl.X += be.B / 2 * Math.Cos(be.W * Math.PI / 180);
						hl.Y += be.B / 2 * Math.Sin(be.W * Math.PI / 180);
						hl.V0 = be.D + be.B;

						// For oblong slots the angle sign flips on these faces: U and C on web,
						// top flange and back web; T always; L on web and back web; M on top
						// flange and back web; any other profile on the top flange. The flipped
						// value goes to V1.
						if (be.H == 0)
						{
							if (profil == DstvProfil.PRF_U || profil == DstvProfil.PRF_C)
							{
								if (be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.TOP_FLANGE || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (profil == DstvProfil.PRF_T)
							{
								be.W *= -1;
							}
							else if (profil == DstvProfil.PRF_L)
							{
								if (be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (profil == DstvProfil.PRF_M)
							{
								if (be.Niv == DstvNiv.TOP_FLANGE || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (be.Niv == DstvNiv.TOP_FLANGE)
							{
								be.W *= -1;
							}

							hl.Type = CamHoleType.P_OBLONG;
							hl.V1 = be.W;
						}
						else
						{
							// Rectangular slots also move the centre half of H across W, using the
							// unflipped angle: B 20, H 10, W 0 gives X + 10 and Y + 5. Then V1 = D
							// + H, V2 = the flipped angle and V3 = D / 2.
							hl.Type = CamHoleType.P_RECT;
							hl.X -= be.H / 2 * Math.Sin(be.W * Math.PI / 180);
							hl.Y += be.H / 2 * Math.Cos(be.W * Math.PI / 180);

							if (profil == DstvProfil.PRF_U || profil == DstvProfil.PRF_C)
							{
								if (be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.TOP_FLANGE || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (profil == DstvProfil.PRF_T)
							{
								be.W *= -1;
							}
							else if (profil == DstvProfil.PRF_L)
							{
								if (be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (profil == DstvProfil.PRF_M)
							{
								if (be.Niv == DstvNiv.TOP_FLANGE || be.Niv == DstvNiv.BACK_WEB)
								{
									be.W *= -1;
								}
							}
							else if (be.Niv == DstvNiv.TOP_FLANGE)
							{
								be.W *= -1;
							}

							hl.V1 = be.D + be.H;
							hl.V2 = be.W;
							hl.V3 = be.D / 2;
						}

						// The shifted centre is written back into be because the caller sets hl.X
						// and derives hl.Y from be.X and be.Y after this call; B, H and W of the
						// DSTV entity are changed as well.
						be.X = hl.X;
						be.Y = hl.Y;
					}
				}
			}
		}

		/// <summary>
		/// Builds a contour that carries only chamfer data for one AK or IK point. a and b start as
		/// W1 and Y1, c and d as W2 and Y2; they are normalized, then classified into a
		/// ContourChamfer type. p is the thickness a Y is measured against: web thickness A, or
		/// flange thickness E on flanges and on T webs.
		/// </summary>
		private CamContour ConvertChamferShape(CamShape shape, AkEntity ak, DstvProfil profil, out bool isCCW)
		{
			CamContour camContour = new CamContour();
			isCCW = false;
			double p = shape.A;
			if ((ak.Niv == DstvNiv.TOP_FLANGE || ak.Niv == DstvNiv.BOTTOM_FLANGE))
			{
				p = shape.E;
			}
			if ((ak.Niv == DstvNiv.WEB || ak.Niv == DstvNiv.BACK_WEB))
			{
				if (profil == DstvProfil.PRF_T)
				{
					p = shape.E;
				}
			}

			double a = ak.W1;
			double b = ak.Y1;
			double c = ak.W2;
			double d = ak.Y2;

			// On mirrored faces (web of U, L or T, top flange of L) each non-zero W changes sign
			// and its Y is measured from the other face: with p 10, a Y of 3 becomes 7.
			if (((profil == DstvProfil.PRF_U || profil == DstvProfil.PRF_L || profil == DstvProfil.PRF_T) && ak.Niv == DstvNiv.WEB) ||
			    (profil == DstvProfil.PRF_L && ak.Niv == DstvNiv.TOP_FLANGE))
			{
				if ((Math.Abs(a) > 0.0001))
				{
					a *= -1;
				}
				if ((Math.Abs(a) > 0.0001))
				{
					b = (p - b);
				}
				if ((Math.Abs(c) > 0.0001))
				{
					c = c * -1;
				}
				if ((Math.Abs(c) > 0.0001))
				{
					d = (p - d);
				}
			}

			// When only the second pair is set, it moves into the first, so single chamfers are
			// always tested through a and b.
			if ((Math.Abs(a) < 0.0001 && Math.Abs(b) < 0.0001 && Math.Abs(c) > 0.0001 && (Math.Abs(d) > 0.0001)))
			{
				a = c;
				b = d;
				c = 0;
				d = 0;
			}
			// A Y within 0.5 of the thickness counts as 0: with p 10, b 9.6 becomes 0. A second
			// angle with no Y is then dropped.
			if ((Math.Abs(a) > 0.0001 && Math.Abs(p - b) < 0.5))
			{
				b = 0;
			}
			if ((Math.Abs(c) > 0.0001 && Math.Abs(d) < 0.0001))
			{
				c = 0;
			}
			// With two angles, the positive one ends in a and the negative in c; if a is negative
			// or c positive the pairs swap and signs are forced. For example, a −30, b 4, c 45, d
			// 6 becomes a 45, b 6, c −30, d 4.
			if ((Math.Abs(a) > 0.0001 && (Math.Abs(c) > 0.0001)))
			{
				if ((a < 0.0001 || c > 0.0001))
				{
					double i = a;
					a = Math.Abs(c);
					c = Math.Abs(i) * -1;
					double j = b;
					b = d;
					d = j;
				}
				else
				{
					a = Math.Abs(a);
					c = Math.Abs(c) * -1;
				}
			}
			// A single positive angle is Type1: a 45 gives V0 45. A single negative angle is
			// Type2, moved into c: a −30 gives V0 0 and V1 30.
			if ((a > 0.0001 && Math.Abs(b) < 0.0001 && Math.Abs(c) < 0.0001 && Math.Abs(d) < 0.0001))
			{
				camContour.Chamfer = ContourChamfer.Type1;
			}
			else if ((a < -0.0001 && Math.Abs(b) < 0.0001 && Math.Abs(c) < 0.0001 && Math.Abs(d) < 0.0001))
			{
				camContour.Chamfer = ContourChamfer.Type2;
				c = Math.Abs(a);
				a = 0;
			}
			else if ((a > 0.0001 && b > 0.0001 && Math.Abs(c) < 0.0001 && Math.Abs(d) < 0.0001))
			{
				camContour.Chamfer = ContourChamfer.Type3;
			}
			else if ((a < -0.0001 && b > 0.0001 && Math.Abs(c) < 0.0001 && Math.Abs(d) < 0.0001))
			{
				// A negative angle with a Y is Type4: a −45, b 3 becomes c 45, a 0 and b = p − 3;
				// a positive angle with a Y is Type3 and stays as read.
				camContour.Chamfer = ContourChamfer.Type4;
				c = Math.Abs(a);
				a = 0;
				b = (p - b);
			}
			else if ((a > 0.0001 && b > 0.0001 && c < -0.0001 && Math.Abs(b - d) < 0.0001))
			{
				// Two angles at the same Y are Type5 with b cleared: a 45, b 5, c −45, d 5 gives c
				// 45, b 0.
				camContour.Chamfer = ContourChamfer.Type5;
				c = Math.Abs(c);
				b = 0;
			}
			else
			{
				if ((c > 0.0001 && d > 0.0001 && a < -0.0001 && Math.Abs(d - b) < 0.0001))
				{
					camContour.Chamfer = ContourChamfer.Type5;
					a = Math.Abs(a);
					d = 0;
					double k = c;
					c = a;
					a = k;
					double num = d;
					d = b;
					b = num;
				}
				else if ((a > 0.0001 && b > 0.0001 && c < -0.0001 && d > 0.0001))
				{
					// Two angles at different Ys are Type6, with b becoming the Y difference: a
					// 45, b 5, c −30, d 3 gives c 30 and b 2.
					camContour.Chamfer = ContourChamfer.Type6;
					c = Math.Abs(c);
					b = Math.Abs(b - d);
				}
				else if ((c > 0.0001 && d > 0.0001 && a < -0.0001 && b > 0.0001))
				{
					camContour.Chamfer = ContourChamfer.Type6;
					a = Math.Abs(a);
					d = (d - b);
					double swap = c;
					c = a;
					a = swap;
					double num1 = d;
					d = b;
					b = num1;
				}
			}

			// With IgnoreChamfers the classification is discarded: Chamfer becomes None and V0 to
			// V3 are not filled from a to d.
			if ((options.IgnoreChamfers) == false)
			{
				camContour.V0 = a;
				camContour.V1 = c;
				camContour.V2 = b;
				camContour.V3 = d;
			}
			else
			{
				camContour.Chamfer = ContourChamfer.None;
			}
			return camContour;
		}

		/// <summary>
		/// Walks the contour list in runs of consecutive points on one level that have not reached
		/// End. Every point with a non-zero Radius gets an arc entry inserted after it, spanning to
		/// the next point, and its own Radius is cleared. The list is edited in place and also
		/// returned.
		/// </summary>
		private List<CamContour> ConvertHolesToScribings(Profile_Category affPrf, List<CamContour> contours)
		{
			bool flag1 = true;
			Niveau niveau = Niveau.UNKNOW;
			CamContour camContour = new CamContour();
			CamContour camContour1 = new CamContour();
			int i = 0;

			while (i < contours.Count - 1)
			{
				camContour = contours[i];
				camContour1 = contours[(i + 1)];
				niveau = camContour.niv;
				CamContour camContour2 = new CamContour();

				// The inner loop stays inside one run; i advances by one per point and by one more
				// per inserted arc.
				while ((i < (contours.Count - 1) && (camContour.End == false) && (niveau == camContour.niv) &&
				        (niveau == camContour1.niv)))
				{
					if ((camContour.Radius != 0))
					{
						CamContour camContour3 = new CamContour();
						if (affPrf == Profile_Category.PRF_PLAQUE && niveau == Niveau.AME)
						{
							flag1 = (camContour.Radius < 0);
						}
						else
						{
							flag1 = (camContour.Radius < 0);
							if ((niveau == Niveau.AILE_SUP || niveau == Niveau.AME_ARRIERE))
							{
								flag1 = (camContour.Radius > 0);
								if (options.TopFlangeClockwiseRadius)
								{
									flag1 = (camContour.Radius < 0);
								}
							}
						}

						if ((niveau == Niveau.AILE_SUP) && (affPrf == Profile_Category.U || affPrf == Profile_Category.I || affPrf == Profile_Category.L))
						{
							flag1 = flag1 == false;
						}

						camContour3.Radius = Math.Abs(camContour.Radius);
						contours[i].Radius = 0;
						// Flange points keep their height in Z, so Y takes Z for the 2D arc
						// computation and is zeroed afterwards. camContour and camContour1 are the
						// list's own objects, so these writes change the stored points.
						if ((niveau == Niveau.AILE_SUP || niveau == Niveau.AILE_INF))
						{
							camContour.Y = camContour.Z;
							camContour1.Y = camContour1.Z;
						}

						// Only the local variables swap, so the arc runs from the second point to
						// the first while the list order stays the same.
						if (flag1)
						{
							CamContour camContour5 = camContour;
							camContour = camContour1;
							camContour1 = camContour5;
						}

						double dx = 0;
						double dy = 0;
						double ax = 0;
						double cx = 0;
						double bx = 0;

						// ax is half the chord. A radius below it is raised to it, and one within
						// 0.01 of it is snapped to it, giving a half circle. cx is the distance
						// from the chord midpoint to the centre.
						ax = (Math.Sqrt((Math.Pow((camContour1.X - camContour.X), 2)) + (Math.Pow((camContour1.Y - camContour.Y), 2))) / 2);
						if ((camContour3.Radius < ax))
						{
							camContour3.Radius = ax;
						}

						if ((Math.Abs((ax - camContour3.Radius)) < 0.01))
						{
							camContour3.Radius = ax;
						}

						if ((camContour3.Radius > ax))
						{
							cx = Math.Sqrt(Math.Pow(camContour3.Radius, 2) - (Math.Pow(ax, 2)));
						}
						else
						{
							cx = Math.Sqrt(Math.Pow(ax, 2) - (Math.Pow(camContour3.Radius, 2)));
						}

						// Example: points (0,0) and (10,0) with radius 13 give ax 5 and cx 12. The
						// midpoint is (5,0), bx = atan2(0,10) + π/2 = π/2, so the centre is
						// (5,12). Vertical chords use π/2 or 3π/2 directly.
						dx = (camContour.X + ((camContour1.X - camContour.X) / 2));
						dy = (camContour.Y + ((camContour1.Y - camContour.Y) / 2));
						if ((camContour.X == camContour1.X))
						{
							if ((camContour.Y < camContour1.Y))
							{
								bx = 1.5707963267948966;
							}
							else
							{
								bx = 4.7123889803846897;
							}
						}
						else
						{
							bx = Math.Atan2((camContour1.Y - camContour.Y), (camContour1.X - camContour.X));
						}

						bx = (bx + 1.5707963267948966);

						camContour3.niv = niveau;
						camContour3.X = (dx + (cx * Math.Cos(bx)));
						camContour3.Y = (dy + (cx * Math.Sin(bx)));
						camContour3.StartAngle = CamHelper.Angle2Point(camContour.X, camContour.Y, camContour3.X, camContour3.Y);
						camContour3.EndAngle = CamHelper.Angle2Point(camContour1.X, camContour1.Y, camContour3.X, camContour3.Y);
						// Equal start and end angles mean a full circle from 0 to 360, and both
						// endpoints are moved to the circle's point at centre X plus radius.
						if ((camContour3.StartAngle == camContour3.EndAngle))
						{
							camContour3.StartAngle = 0;
							camContour3.EndAngle = 360;
							contours[i].X = contours[i + 1].X = camContour3.X + camContour3.Radius;
							contours[i].Y = contours[i + 1].Y = camContour3.Y;
						}

						if ((niveau == Niveau.AILE_SUP || niveau == Niveau.AILE_INF))
						{
							camContour3.Z = camContour3.Y;
							camContour3.Y = 0;
							camContour.Y = 0;
							camContour1.Y = 0;
						}

						// Top flange and back web arcs get mirrored angles: start 30 and end 90
						// become start 330 − 60 = 270 and end 330.
						if ((niveau == Niveau.AILE_SUP || niveau == Niveau.AME_ARRIERE))
						{
							double startAngle = 360 - camContour3.StartAngle;
							camContour3.StartAngle = ((startAngle) - (camContour3.EndAngle - camContour3.StartAngle));
							camContour3.EndAngle = startAngle;
						}

						// Both branches copy the chamfer of the point that carried the radius,
						// because after a swap that point sits in camContour1.
						if ((affPrf == Profile_Category.PRF_PLAQUE))
						{
							if (!flag1)
							{
								camContour3.Chamfer = camContour.Chamfer;
								camContour3.V0 = camContour.V0;
								camContour3.V1 = camContour.V1;
								camContour3.V2 = camContour.V2;
								camContour3.V3 = camContour.V3;
							}
							else
							{
								camContour3.Chamfer = camContour1.Chamfer;
								camContour3.V0 = camContour1.V0;
								camContour3.V1 = camContour1.V1;
								camContour3.V2 = camContour1.V2;
								camContour3.V3 = camContour1.V3;
							}
						}

						// The arc is inserted right after its start point, and i now indexes the
						// arc.
						i++;
						contours.Insert(i, camContour3);

						// An arc that continues the previous arc (same radius, centre and Z,
						// starting where it ended) is merged. The previous arc at i − 2 takes the
						// new end angle, the new arc and the point between are removed, and i goes
						// back by two; for example, 0–90 followed by 90–180 becomes 0–180.
						if (camContour3.Radius == camContour2.Radius && camContour3.X == camContour2.X &&
						    camContour3.Y == camContour2.Y && camContour3.Z == camContour2.Z &&
						    camContour3.StartAngle == camContour2.EndAngle)
						{
							camContour = contours[i - 2];
							if ((Math.Abs((camContour.Radius - camContour3.Radius)) < 0.001 && ((Math.Abs(camContour3.EndAngle - camContour.StartAngle)) > 0.001)))
							{
								camContour.EndAngle = camContour3.EndAngle;
								contours[i - 2] = camContour;
								contours.RemoveAt(i);
								contours.RemoveAt(i - 1);
								i -= 2;
							}
						}

						camContour2 = camContour3;
					}

					// Pairs are reloaded only while a next point exists; otherwise the index test
					// ends the inner loop.
					if ((++i < (contours.Count - 1)))
					{
						camContour = contours[i];
						camContour1 = contours[(i + 1)];
					}
				}

				// The run's last point has its radius cleared so an End point never yields an arc;
				// i then moves to the next run.
				contours[i].Radius = 0;
				i = (i + 1);
			}

			return contours;
		}

		private void OnReportProgress(int percentProgress)
		{
			ReportProgress?.Invoke(percentProgress);
		}

		/// <summary>
		/// Shifts the part along X so the smallest X among points with no radius becomes 0. A
		/// minimum of 12.5 gives TranslateCamAxisX(−12.5). An empty outline leaves d at MaxValue,
		/// and the count test then blocks the shift.
		/// </summary>
		private void VerifyAndFixChamfer(CCam corps)
		{
			int num1 = 0;
			double d = double.MaxValue;
			while (num1 < corps.Outline.Count)
			{
				if ((corps.Outline[num1].X < d) && (Math.Abs(corps.Outline[num1].Radius) < 0.01))
				{
					d = corps.Outline[num1].X;
				}

				num1++;
			}

			if ((Math.Abs(d) > 0.01 && corps.Outline.Count > 0))
			{
				corps.TranslateCamAxisX(-(d));
			}
		}

		private CCam ConvertPlateCSSToCss(CCam cam)
		{
			// Round-trips the part through CPostCam text with both symmetry flags, origin 4 and
			// drive 4, then reads the result into a new CCam.
			CPostCam postCam = new CPostCam();
			postCam.Lire(cam.ToString());
			postCam.sym_x = '1';
			postCam.sym_y = '1';
			postCam.origine = Origine.Org_4;
			postCam.motrice = Motrice.Mot_4;
			postCam.initialise_postcam(true, false);

			CCam result = new CCam();
			result.Lire(postCam.ToString());

			// Marks are turned 180° and kept within 360: 270 becomes 450, then 90. Each is then
			// shifted back by its text extent. At angle 180, X grows by height × text length and Y
			// grows by height.
			foreach (CamMark mark in result.Mark)
			{
				mark.Angle += 180;
				if (mark.Angle > 360)
				{
					mark.Angle -= 360;
				}

				mark.X -= mark.Height * mark.Text.Length * Math.Cos(Geometry.Utility.DegreesToRadians(mark.Angle));
				mark.Y -= mark.Height * Math.Sin(Geometry.Utility.DegreesToRadians(90 - mark.Angle));
			}

			return result;
		}

		/// <summary>
		/// Swaps the web and flange roles of a document: height with flange width, the two
		/// thicknesses, and the cuts, with flange cuts getting the negated web cuts. Every AK, IK,
		/// BO and SI face then rotates top flange → back web → bottom flange → web → top flange.
		/// </summary>
		private void InvertWingWebProfile(Dstv dstv)
		{
			double profilHeight = dstv.StEntity.Profil_height;
			double flangeWidth = dstv.StEntity.Flange_width;
			double webThick = dstv.StEntity.Web_thick;
			double flangeThick = dstv.StEntity.Flange_thick;

			dstv.StEntity.Profil_height = flangeWidth;
			dstv.StEntity.Flange_width = profilHeight;
			dstv.StEntity.Web_thick = flangeThick;
			dstv.StEntity.Flange_thick = webThick;

			double webStartcut = dstv.StEntity.Web_startcut;
			double webEndcut = dstv.StEntity.Web_endcut;
			double flangeStartcut = dstv.StEntity.Flange_startcut;
			double flangeEndcut = dstv.StEntity.Flange_endcut;

			dstv.StEntity.Web_startcut = flangeStartcut;
			dstv.StEntity.Web_endcut = flangeEndcut;
			dstv.StEntity.Flange_startcut = -webStartcut;
			dstv.StEntity.Flange_endcut = -webEndcut;

			foreach (AkEntity ak in dstv.AkCollection)
			{
				switch (ak.Niv)
				{
					case DstvNiv.TOP_FLANGE: ak.Niv = DstvNiv.BACK_WEB; break;
					case DstvNiv.BACK_WEB: ak.Niv = DstvNiv.BOTTOM_FLANGE; break;
					case DstvNiv.BOTTOM_FLANGE: ak.Niv = DstvNiv.WEB; break;
					case DstvNiv.WEB: ak.Niv = DstvNiv.TOP_FLANGE; break;
				}
			}

			foreach (AkEntity ik in dstv.IkCollection)
			{
				switch (ik.Niv)
				{
					case DstvNiv.TOP_FLANGE: ik.Niv = DstvNiv.BACK_WEB; break;
					case DstvNiv.BACK_WEB: ik.Niv = DstvNiv.BOTTOM_FLANGE; break;
					case DstvNiv.BOTTOM_FLANGE: ik.Niv = DstvNiv.WEB; break;
					case DstvNiv.WEB: ik.Niv = DstvNiv.TOP_FLANGE; break;
				}
			}

			foreach (BoEntity bo in dstv.HoleCollection)
			{
				switch (bo.Niv)
				{
					case DstvNiv.TOP_FLANGE: bo.Niv = DstvNiv.BACK_WEB; break;
					case DstvNiv.BACK_WEB: bo.Niv = DstvNiv.BOTTOM_FLANGE; break;
					case DstvNiv.BOTTOM_FLANGE: bo.Niv = DstvNiv.WEB; break;
					case DstvNiv.WEB: bo.Niv = DstvNiv.TOP_FLANGE; break;
				}
			}

			foreach (SiEntity si in dstv.MarkCollection)
			{
				switch (si.Niv)
				{
					case DstvNiv.TOP_FLANGE: si.Niv = DstvNiv.BACK_WEB; break;
					case DstvNiv.BACK_WEB: si.Niv = DstvNiv.BOTTOM_FLANGE; break;
					case DstvNiv.BOTTOM_FLANGE: si.Niv = DstvNiv.WEB; break;
					case DstvNiv.WEB: si.Niv = DstvNiv.TOP_FLANGE; break;
				}
			}
		}

		#region Dans un premier, on va récupérer l'ensemble des éléments, puis ensuite il faudra dissocier les différents éléments

		/// <summary>
		/// Builds one CCam per document, in this order: header, cuts, shape, scribings (which may
		/// add pointing holes), folds, holes, marks, contours, arcs, plate defaults, faces,
		/// bounding box, orientation, X shift, sheet round trip, unpolygonizing and chamfer update.
		/// Documents are changed along the way, for example L dimension swaps and slot rewrites.
		/// </summary>
		public List<CCam> ConvertToCam()
		{
			List<CCam> cCams = new List<CCam>();
			
			foreach (Dstv dstv in this.dstvCollection)
			{
				CCam camBeam = new CCam();

				camBeam.nom = Variables.TempImportCamFileName;
				camBeam.type = CamEntitee.CAM_PIECE;
				// Item1 is the CAM category, Item2 the DSTV profile family and Item3 the origin,
				// from the profile code, profile text and the options' prefix list.
				Tuple<Profile_Category, DstvProfil, Origine> tupleProfileTypeData =
					DstvConverter.ConvertProfileDstvToCam(dstv.StEntity.Code_prf,
						dstv.StEntity.Prf, this.options.PrefixCategoryLinkList);
				
				// Round profiles whose web cuts are both zero but which have a flange cut are
				// rewritten so the cuts lie on the web.
				if (tupleProfileTypeData.Item2 == DstvProfil.PRF_RO || tupleProfileTypeData.Item2 == DstvProfil.PRF_RU)
				{
					if (Math.Abs(dstv.StEntity.Web_startcut) < 0.0001 && Math.Abs(dstv.StEntity.Web_endcut) < 0.0001)
					{
						if (Math.Abs(dstv.StEntity.Flange_startcut) > 0.0001 ||
						    Math.Abs(dstv.StEntity.Flange_endcut) > 0.0001)
						{
							this.InvertWingWebProfile(dstv);
						}
					}
				}
				this.ConvertEntityToCam(ref camBeam, dstv, tupleProfileTypeData.Item1);
				if (tupleProfileTypeData.Item2 == DstvProfil.PRF_T)
				{
					camBeam.Break.cut[1, 0] = -dstv.StEntity.Web_startcut;
					camBeam.Break.cut[1, 1] = -dstv.StEntity.Web_endcut;
					camBeam.Break.cut[0, 0] = -dstv.StEntity.Flange_startcut;
					camBeam.Break.cut[0, 1] = -dstv.StEntity.Flange_endcut;
				}
				else if (tupleProfileTypeData.Item2 == DstvProfil.PRF_U ||
				         tupleProfileTypeData.Item2 == DstvProfil.PRF_L)
				{
					camBeam.Break.cut[0, 0] = -dstv.StEntity.Web_startcut;
					camBeam.Break.cut[0, 1] = -dstv.StEntity.Web_endcut;
					camBeam.Break.cut[1, 0] = dstv.StEntity.Flange_startcut;
					camBeam.Break.cut[1, 1] = dstv.StEntity.Flange_endcut;
				}
				else
				{
					camBeam.Break.cut[0, 0] = dstv.StEntity.Web_startcut;
					camBeam.Break.cut[0, 1] = dstv.StEntity.Web_endcut;
					camBeam.Break.cut[1, 0] = -dstv.StEntity.Flange_startcut;
					camBeam.Break.cut[1, 1] = -dstv.StEntity.Flange_endcut;
				}

				// L parts swap height and flange width in the document itself, after the header
				// was written with the original values.
				if (tupleProfileTypeData.Item1 == Profile_Category.L)
				{
					double getflorge = dstv.StEntity.Profil_height;
					dstv.StEntity.Profil_height = dstv.StEntity.Flange_width;
					dstv.StEntity.Flange_width = getflorge;
				}

				CamShape shape = new CamShape();
				shape.E = dstv.StEntity.Flange_thick;
				shape.A = dstv.StEntity.Web_thick;
				shape.R = dstv.StEntity.Radius;
				// Plates take width from height and thickness from the web. Box sections repeat
				// flange width and thickness in C and E1. T profiles put flange thickness in C and
				// overwrite E with web thickness.
				if (tupleProfileTypeData.Item1 == Profile_Category.PRF_PLAQUE)
				{
					shape.Width = dstv.StEntity.Profil_height;
					shape.Thickness = dstv.StEntity.Web_thick;
				}
				else
				{
					shape.H = dstv.StEntity.Profil_height;
					shape.B = dstv.StEntity.Flange_width;
					if (tupleProfileTypeData.Item1 == Profile_Category.PRF_CAISSON)
					{
						shape.C = dstv.StEntity.Flange_width;
						shape.E1 = dstv.StEntity.Flange_thick;
					}
					else if (tupleProfileTypeData.Item1 == Profile_Category.T)
					{
						shape.C = dstv.StEntity.Flange_thick;
						shape.E = dstv.StEntity.Web_thick;
					}
				}

				camBeam.Shape.Unit = Unite.Metrique;
				camBeam.Shape.Affecte(tupleProfileTypeData.Item3, tupleProfileTypeData.Item1, shape.H, shape.B, shape.C,
					shape.A, shape.E, shape.R, shape.H1, shape.B1, shape.C1, shape.A1, shape.E1, shape.R1, shape.R2,
					shape.Ex, shape.Ey, shape.Tr, shape.Tr1, shape.Prc, shape.Prc1, dstv.StEntity.Length, shape.Width,
					shape.Thickness, shape.Sect, Unite.Metrique, shape.Geo, shape.Img);

				// niveau is the previous level passed to the level converter, radius a pending arc
				// radius, liste the points of the current path and nb the index of the last added
				// scribing path.
				Niveau niveau = Niveau.UNKNOW;
				double radius = 0.0;
				List<KoEntity> liste = new List<KoEntity>();
				int nb = -1;

				#region 1.Les traits de pointage 

				foreach (KoEntity ko in dstv.KoCollection)
				{
					// On B profiles, KO entries on either flange are skipped entirely.
					if (tupleProfileTypeData.Item2 != DstvProfil.PRF_B
						|| (ko.Niv != DstvNiv.BOTTOM_FLANGE && ko.Niv != DstvNiv.TOP_FLANGE))
					{
						// Entries become scribing paths only when Scribing is on and the block
						// kind matches: KO blocks with ScribingKo, PU blocks without it. All
						// others fall to the pointing-hole branch below.
						if (this.options.Scribing && (this.options.ScribingKo &&
						                              ko.Block == DstvKoType.KO ||
						                              !this.options.ScribingKo &&
						                              ko.Block == DstvKoType.PU))
						{
							CamPath path = new CamPath();

							path.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, ko.Niv, niveau, false, false);
							path.Probe = this.ConvertRefPalpageDSTVToCAM(tupleProfileTypeData.Item2, ko.Niv, ko.Ref);
							double y = 0;
							double z = 0;
							DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, path.niv, camBeam.Shape, ko.Y,
								out y, out z);
							path.X = ko.X; // Valeur en X
							path.Y = y; // Valeur en Y
							path.Z = z; // Valeur en Z

							// A radius read on one point is applied to the next path: a point with
							// R 8 leaves radius 8, which the following path takes before it is
							// reset.
							if ((Math.Abs(radius) > 0.0001))
							{
								path.Radius = radius;
								radius = 0;
							}

							if ((Math.Abs(ko.R) > 0.0001 && radius == 0))
							{
								radius = ko.R;
							}

							path.End = ko.Fin;

							// T and W entries add no path and no list point but still set niveau
							// for the next level conversion.
							if ((ko.Typ != DstvContourType.T && ko.Typ != DstvContourType.W))
							{
								camBeam.Scribing.Add(path);
								nb++;
							}

							niveau = path.niv;

							// With TopFlangeClockwiseRadius, a pending radius on top flange or
							// back web has its sign inverted before it reaches the next path.
							if ((path.niv == Niveau.AILE_SUP || path.niv == Niveau.AME_ARRIERE))
							{
								if (options.TopFlangeClockwiseRadius && radius != 0)
								{
									radius = (radius * -1);
								}
							}

							if (ko.Typ != DstvContourType.T && ko.Typ != DstvContourType.W)
							{
								liste.Add(ko);
							}
							// A path of exactly two points that closes when at least two paths
							// exist is replaced by a pointing hole at its midpoint if the raw
							// points coincide or lie under 1 apart. For example, (100,50) and
							// (100.4,50) give a pointing hole at (100.2,50), and both paths are
							// removed.
							if (liste.Count == 2)
							{
								if ((ko.Fin && (nb > 0)))
								{
									Point2D p1 = new Point2D(liste[0].X, liste[0].Y);
									Point2D p2 = new Point2D(liste[1].X, liste[1].Y);
									Segment2D pal = new Segment2D(p1, p2);
									if ((pal.IsDegenerated(1e-06) || pal.Length < 1))
									{
										BoEntity is2 = new BoEntity(dstv);
										is2.Typ = DstvHoleType.POINTING;
										is2.X = pal.MidPoint.X;
										is2.Y = pal.MidPoint.Y;
										is2.Ref = ko.Ref;
										is2.Niv = ko.Niv;
										is2.IsScribing = true;
										dstv.HoleCollection.Add(is2);
										camBeam.Scribing.RemoveAt(nb);
										camBeam.Scribing.RemoveAt((nb - 1));
										nb -= 2;
									}
								}
							}

							if (ko.Fin)
							{
								liste = new List<KoEntity>();
							}
						}
						else
						{
							// Entries not scribed become pointing holes at their raw DSTV
							// position, flagged IsScribing and appended to HoleCollection. The
							// hole pass below therefore has to run after this one.
							BoEntity is2 = new BoEntity(dstv);
							is2.Typ = DstvHoleType.POINTING;
							is2.X = ko.X;
							is2.Y = ko.Y;
							is2.Ref = ko.Ref;
							is2.Niv = ko.Niv;
							is2.IsScribing = true;
							if ((ko.Typ != DstvContourType.T && ko.Typ != DstvContourType.W))
							{
								dstv.HoleCollection.Add(is2);
							}
						}
					}
				}

				#endregion

				#region 2.Les plis

				// Every fold is placed on the web; each end Y uses the first output of the Y
				// conversion.
				foreach (KaEntity ka in dstv.KaCollection)
				{
					CamFold fold = new CamFold();
					double y1, y2;

					fold.niv = Niveau.AME;
					fold.StartX = ka.X1;
					fold.EndX = ka.X2;
					y1 = 0.0;
					y2 = 0.0;

					DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, fold.niv, camBeam.Shape, ka.Y1,
						out y1, out y2);
					fold.StartY = y1;
					DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, fold.niv, camBeam.Shape, ka.Y2,
						out y1, out y2);
					fold.EndY = y1;
					fold.Angle = ka.Ang;
					fold.Radius = ka.R;

					camBeam.Fold.Add(fold);
				}
				#endregion

				#region 3.Les trous

				niveau = Niveau.UNKNOW;
				// conv parallels HoleCollection by index and marks holes already turned into CAM
				// holes, including partners merged into a counterbore.
				bool[] conv = new bool[dstv.HoleCollection.Count];
				int j = 0;
				foreach (BoEntity be in dstv.HoleCollection)
				{
					if ((conv[j]) == false)
					{
						bool flag3 = true;
						CamHole hl = new CamHole { Type = CamHoleType.P_NORMAL, Status = HoleStatus.Normal };

						// The level is computed with both web and flange flags set and again with
						// both cleared; a difference marks the hole for the V0/V2 swap further
						// down.
						hl.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, be.Niv, niveau, true, true);

						bool wingWebScribingTransformed = false;
						if (DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, be.Niv, niveau, false, false) != hl.niv)
						{
							wingWebScribingTransformed = true;
						}
						
						this.CamHoleTreatment(tupleProfileTypeData.Item2, hl, be);
						// Dropped pointings advance j themselves, because continue skips the
						// increment at the end of the loop.
						if (hl.Type == CamHoleType.P_POINTAGE && this.options.DeletePointing)
						{
							j++;
							continue;
						}

						if ((hl.Type == CamHoleType.P_POINCON || hl.Type == CamHoleType.P_POINTAGE))
						{
							hl.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, be.Niv, niveau, false, false);
						}

						// A reference that maps to Null is treated as middle.
						hl.Ref = this.ConvertRefDSTVToCAM(tupleProfileTypeData.Item2, be.Ref);
						if ((hl.Ref == PercageRef.Null))
						{
							hl.Ref = PercageRef.Milieu;
						}

						double y = 0;
						double z = 0;
						DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, hl.niv, camBeam.Shape, be.Y, out y,
							out z);
						hl.X = be.X;
						hl.Y = y;
						hl.Z = z;
						hl.Dia = be.D;
						if ((hl.Type == CamHoleType.P_RECT))
						{
							hl.Dia = 0;
						}

						if (be.IsScribing)
						{
							hl.HoleType = HoleType.ScribingToPointing;
						}

						// Flares with an angle and counterbores look for a partner hole of type
						// unknown, hole or tapping on the same face, within 0.01 in X and Y. The
						// partner supplies the diameter, and the DSTV hole's own diameter goes to
						// V0.
						if (((hl.Type == CamHoleType.P_EVASE && be.W != 0) ||
						     hl.Type == CamHoleType.P_LAMAGE && Math.Abs(be.W) < 0.01))
						{
							int k = 0;
							flag3 = false;

							foreach (BoEntity itr in dstv.HoleCollection)
							{
								if ((itr.Typ == DstvHoleType.UNKNOW || itr.Typ == DstvHoleType.HOLE ||
								     itr.Typ == DstvHoleType.TAPPING) &&
								    itr.Niv == be.Niv && (Math.Abs((be.X - itr.X)) < 0.01) &&
								    (Math.Abs((be.Y - itr.Y)) < 0.01))
								{
									flag3 = true;

									CounterboreProcess counterboreProcess = Param.CounterboreProcess;
									if (counterboreProcess == CounterboreProcess.Milling)
									{
										hl.Process = HoleProcess.Milling;
									}
									else if (counterboreProcess == CounterboreProcess.Drilling)
									{
										hl.Process = HoleProcess.Undefined;
									}

									hl.V0 = be.D;
									hl.Dia = itr.D;
									if ((hl.Type == CamHoleType.P_EVASE))
									{
										// The flare depth comes from half the diameter difference
										// over tan of half the angle: V0 30, diameter 18 and W 90
										// give 6 / tan 45° = 6.
										hl.V1 = Math.Abs((hl.V0 - hl.Dia)) / 2 /
										        Math.Tan(be.W / 2 * Math.PI / 180);
									}
									else
									{
										hl.V1 = be.T;
									}

									if (wingWebScribingTransformed)
									{
										if (tupleProfileTypeData.Item2 == DstvProfil.PRF_L &&
										    (be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.TOP_FLANGE))
										{
											double xv = hl.V0;
											hl.V0 = hl.V2;
											hl.V2 = xv;
										}
										else if (tupleProfileTypeData.Item2 == DstvProfil.PRF_U && be.Niv == DstvNiv.WEB)
										{
											double yv = hl.V0;
											hl.V0 = hl.V2;
											hl.V2 = yv;
										}
										else if ((tupleProfileTypeData.Item2 == DstvProfil.PRF_B ||
										          tupleProfileTypeData.Item2 == DstvProfil.PRF_I) &&
										         be.Niv == DstvNiv.BACK_WEB)
										{
											double zv = hl.V0;
											hl.V0 = hl.V2;
											hl.V2 = zv;
										}
									}

									// If the partner was already turned into a plain or threaded
									// hole at the same place, that hole is removed, so only the
									// combined hole remains; conv[k] then stops the partner being
									// turned into a hole later.
									if (conv[k])
									{
										for (int i = 0; i < camBeam.Hole.Count; i++)
										{
											CamHole cam2 = camBeam.Hole[i];
											if (cam2.Type == CamHoleType.P_NORMAL || cam2.Type == CamHoleType.P_FILETAGE)
											{
												if ((cam2.niv == hl.niv && (Math.Abs((cam2.X - hl.X)) < 0.01) &&
												     (Math.Abs((cam2.Y - hl.Y)) < 0.01) &&
												     Math.Abs((cam2.Z - hl.Z)) < 0.01))
												{
													camBeam.Hole.RemoveAt(i);
													break;
												}
											}
										}
									}

									conv[k] = true;
									break;
								}

								k++;
							}

							// Without a partner, a positive depth makes a counterbore into a
							// drilling or a milling, following Param, and the depth goes to V0.
							// With no depth, flag3 stays false and nothing is added.
							if ((flag3) == false && (be.T > 0))
							{
								flag3 = true;
								if ((hl.Type == CamHoleType.P_LAMAGE))
								{
									if (Param.CounterboreProcess == CounterboreProcess.Drilling)
									{
										hl.Type = CamHoleType.P_PERCAGE;
										hl.Process = HoleProcess.Undefined;
									}
									else
									{
										hl.Type = CamHoleType.P_FRAISAGE;
										hl.Process = HoleProcess.Milling;
									}
								}

								if (((hl.Type == CamHoleType.P_FRAISAGE && hl.Process == HoleProcess.Milling) ||
								     hl.Type == CamHoleType.P_PERCAGE))
								{
									hl.V0 = be.T;
								}
							}
						}
						else if (be.T > 0)
						{
							if (((hl.Type == CamHoleType.P_FRAISAGE && hl.Process == HoleProcess.Milling) ||
							     hl.Type == CamHoleType.P_PERCAGE))
							{
								hl.V0 = be.T;
							}
							else if ((hl.Type == CamHoleType.P_OBLONG || hl.Type == CamHoleType.P_RECT))
							{
								// Slots get V4 only when the depth is less than the face
								// thickness: web thickness 10 and T 6 give V4 6, while T 10 leaves
								// it unset.
								var wt = 0.0;
								if ((be.Niv == DstvNiv.WEB || be.Niv == DstvNiv.BACK_WEB))
								{
									wt = dstv.StEntity.Web_thick;
								}
								else if ((be.Niv == DstvNiv.BOTTOM_FLANGE || be.Niv == DstvNiv.TOP_FLANGE))
								{
									wt = dstv.StEntity.Flange_thick;
								}

								if ((be.T < wt))
								{
									hl.V4 = be.T;
								}
							}
						}

						if ((flag3))
						{
							if ((camBeam.Hole.Contains(hl) == false))
							{
								camBeam.Hole.Add(hl);
							}
						}

						// The level is carried to the next hole, because the level converter takes
						// the previous one as input.
						niveau = hl.niv;
						conv[j] = true;
					}

					j = (j + 1);
				}

				niveau = Niveau.UNKNOW;
				// Marks are skipped entirely with DeleteMarking; otherwise each keeps its text,
				// height and angle.
				if ((options.DeleteMarking) == false)
				{
					foreach (SiEntity mark in dstv.MarkCollection)
					{
						CamMark marque = new CamMark();
						marque.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, mark.Niv, niveau, false, false);
						marque.Status = MarkStatus.Normal;
						double y = 0;
						double z = 0;
						DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, marque.niv, camBeam.Shape,
							mark.Y, out y, out z);
						marque.X = mark.X;
						marque.Y = y;
						marque.Z = z;
						marque.Height = mark.H;
						marque.Text = mark.Lib;
						marque.Angle = mark.W;

						// On L, C and U profiles, mark angles on web and back web change sign.
						if (tupleProfileTypeData.Item2 == DstvProfil.PRF_L || tupleProfileTypeData.Item2 == DstvProfil.PRF_C ||
						    tupleProfileTypeData.Item2 == DstvProfil.PRF_U)
						{
							if (marque.niv == Niveau.AME_ARRIERE || marque.niv == Niveau.AME)
							{
								marque.Angle = (marque.Angle * -1);
							}
						}

						camBeam.Mark.Add(marque);
						niveau = marque.niv;
					}
				}

				#endregion

				// C and PRF_G categories get no outer or inner contours.
				if ((camBeam.Shape.Category != Profile_Category.C &&
				     camBeam.Shape.Category != Profile_Category.PRF_G))
				{
					niveau = Niveau.UNKNOW;
					bool isFlange = true;
					bool isWeb = true;
					if ((camBeam.Shape.Category == Profile_Category.PRF_BI || camBeam.Shape.Category == Profile_Category.PRF_PLATELAGE || camBeam.Shape.Category == Profile_Category.PRF_OUV || camBeam.Shape.Category == Profile_Category.M || camBeam.Shape.Category == Profile_Category.PRF_Z || camBeam.Shape.Category == Profile_Category.PRF_CAISSON || camBeam.Shape.Category == Profile_Category.PRF_PLAQUE || camBeam.Shape.Category == Profile_Category.PRF_OMEGA || camBeam.Shape.Category == Profile_Category.L || camBeam.Shape.Category == Profile_Category.R || camBeam.Shape.Category == Profile_Category.I || camBeam.Shape.Category == Profile_Category.U))
					{
						bool orWeb = false;
						bool orBackWeb = false;
						foreach (AkEntity outLine in dstv.AkCollection)
						{
							if (outLine.Niv == DstvNiv.WEB)
							{
								orWeb = true;
							}
							if (outLine.Niv == DstvNiv.BACK_WEB)
							{
								orBackWeb = true;
							}
							if ((orWeb && orBackWeb))
							{
								isWeb = false;
								break;
							}
						}
					}
					if ((camBeam.Shape.Category == Profile_Category.I || camBeam.Shape.Category == Profile_Category.U))
					{
						bool sup = false;
						bool inf = false;
						foreach (AkEntity Ak in dstv.AkCollection)
						{
							if (Ak.Niv == DstvNiv.TOP_FLANGE)
							{
								sup = true;
							}
							if (Ak.Niv == DstvNiv.BOTTOM_FLANGE)
							{
								inf = true;
							}
							if ((sup && inf))
							{
								isFlange = false;
								break;
							}
						}
					}
					bool first = true;
					CamContour ckPrec = null;
					foreach (AkEntity Ak in dstv.AkCollection)
					{
						CamContour cam = new CamContour();
						cam.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, Ak.Niv, niveau, isWeb, isFlange);
						double v1 = 0;
						double v2 = 0;
						DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, cam.niv, camBeam.Shape, Ak.Y, out v1, out v2);
						bool isCCW = false;
						CamContour convCkAk = ConvertChamferShape(camBeam.Shape, Ak, tupleProfileTypeData.Item2, out isCCW);
						if (isCCW)
						{
							camBeam.WriteHead("FIC_XANA", 1011.ToString());
						}
						cam.X = Ak.X;
						cam.Y = v1;
						cam.Z = v2;
						cam.Radius = DstvConverter.ConvertRadius_DSTV_TO_CAM(Ak.R, tupleProfileTypeData.Item2, Ak.Niv, niveau, isWeb, isFlange);
						cam.Chamfer = convCkAk.Chamfer;
						cam.V0 = convCkAk.V0;
						cam.V1 = convCkAk.V1;
						cam.V2 = convCkAk.V2;
						cam.V3 = convCkAk.V3;
						cam.End = Ak.Fin;
						// The first point of each contour is remembered; its closing point is
						// snapped onto it when within 0.01, so the contour closes exactly.
						if ((first))
						{
							first = false;
							ckPrec = cam;
						}
						if (Ak.Fin)
						{
							first = true;
							if ((ckPrec != null && cam.ToPoint3D().DistanceTo(ckPrec.ToPoint3D()) <= 0.01))
							{
								cam.X = ckPrec.X;
								cam.Y = ckPrec.Y;
								cam.Z = ckPrec.Z;
							}
							ckPrec = null;
						}
						if ((Ak.Typ != DstvContourType.T && Ak.Typ != DstvContourType.W))
						{
							camBeam.Outline.Add(cam);
						}
						niveau = cam.niv;
						// Plates keep only the first closed outer contour.
						if ((Ak.Fin && (camBeam.Shape.Category == Profile_Category.PRF_PLAQUE)))
						{
							break;
						}
					}
					niveau = Niveau.UNKNOW;
					first = true;
					CamContour ckPrec2 = null;
					// Inner contours follow the same steps but keep every contour, and each point
					// is added before the snap, which still applies because the list holds the
					// same object.
					foreach (AkEntity Ik in dstv.IkCollection)
					{
						CamContour cam = new CamContour();
						cam.niv = DstvConverter.ConvertNiv_DSTV_TO_CAM(tupleProfileTypeData.Item2, Ik.Niv, niveau, isWeb, isFlange);
						double v1 = 0;
						double v2 = 0;
						DstvConverter.ConvertY_DSTV_TO_CAM(tupleProfileTypeData.Item2, cam.niv, camBeam.Shape, Ik.Y, out v1, out v2);
						bool isCCW = false;
						CamContour convCkAk = ConvertChamferShape(camBeam.Shape, Ik, tupleProfileTypeData.Item2, out isCCW);
						if (isCCW)
						{
							camBeam.WriteHead("FIC_XANA", 1011.ToString());
						}
						cam.X = Ik.X;
						cam.Y = v1;
						cam.Z = v2;
						cam.Radius = DstvConverter.ConvertRadius_DSTV_TO_CAM(Ik.R, tupleProfileTypeData.Item2, Ik.Niv, niveau, isWeb, isFlange);
						cam.Chamfer = convCkAk.Chamfer;
						cam.V0 = convCkAk.V0;
						cam.V1 = convCkAk.V1;
						cam.V2 = convCkAk.V2;
						cam.V3 = convCkAk.V3;
						cam.End = Ik.Fin;
						if ((Ik.Typ != DstvContourType.T && Ik.Typ != DstvContourType.W))
						{
							camBeam.Inline.Add(cam);
						}
						if ((first))
						{
							first = false;
							ckPrec2 = cam;
						}
						if (Ik.Fin)
						{
							first = true;
							if ((ckPrec2 != null && cam.ToPoint3D().DistanceTo(ckPrec2.ToPoint3D()) <= 0.01))
							{
								cam.X = ckPrec2.X;
								cam.Y = ckPrec2.Y;
								cam.Z = ckPrec2.Z;
							}
							ckPrec2 = null;
						}
						niveau = cam.niv;
					}
				}

				if ((camBeam.Shape.Category == Profile_Category.PRF_BI || camBeam.Shape.Category == Profile_Category.PRF_PLATELAGE || camBeam.Shape.Category == Profile_Category.PRF_OUV || camBeam.Shape.Category == Profile_Category.M || camBeam.Shape.Category == Profile_Category.PRF_Z || camBeam.Shape.Category == Profile_Category.PRF_CAISSON || camBeam.Shape.Category == Profile_Category.PRF_PLAQUE || camBeam.Shape.Category == Profile_Category.PRF_OMEGA || camBeam.Shape.Category == Profile_Category.L || camBeam.Shape.Category == Profile_Category.R || camBeam.Shape.Category == Profile_Category.I || camBeam.Shape.Category == Profile_Category.U))
				{
					// Back web contours, and bottom flange contours on L, are removed; the loops
					// run backwards so RemoveAt does not shift entries not yet visited.
					for (int k = (camBeam.Outline.Count - 1); k >= 0; k--)
					{
						CamContour outLine = camBeam.Outline[k];
						if ((outLine.niv == Niveau.AME_ARRIERE))
						{
							camBeam.Outline.RemoveAt(k);
						}

						if ((outLine.niv == Niveau.AILE_INF && tupleProfileTypeData.Item2 == DstvProfil.PRF_L))
						{
							camBeam.Outline.RemoveAt(k);
						}
					}
					for (int k = (camBeam.Inline.Count - 1); k >= 0; k--)
					{
						CamContour cam2 = camBeam.Inline[k];
						if ((cam2.niv == Niveau.AME_ARRIERE))
						{
							camBeam.Inline.RemoveAt(k);
						}

						if ((cam2.niv == Niveau.AILE_INF && tupleProfileTypeData.Item2 == DstvProfil.PRF_L))
						{
							camBeam.Inline.RemoveAt(k);
						}
					}
				}

				camBeam.Outline = ConvertHolesToScribings(camBeam.Shape.Category, camBeam.Outline);
				camBeam.Inline = ConvertHolesToScribings(camBeam.Shape.Category, camBeam.Inline);
				if ((camBeam.Shape.Category == Profile_Category.PRF_PLAQUE))
				{
					// A plate without an outline gets a four-point rectangle, with corners moved
					// in by the web cut angles: width 200 and a front angle of 10° give pt1.X =
					// 200 × tan 10° ≈ 35.27.
					if ((camBeam.Outline.Count == 0))
					{
						double kDecaCoupeSup;
						double kDecaCoupeInf;
						kDecaCoupeSup = Geometry.Utility.DegreesToRadians(camBeam.Break[Cam.Blocs.CutLevel.Web, Cam.Blocs.Side.Front]);
						kDecaCoupeInf = Geometry.Utility.DegreesToRadians(camBeam.Break[Cam.Blocs.CutLevel.Web, Cam.Blocs.Side.Back]);
						Point3D pt1 = new Point3D(0, 0, 0);
						if ((kDecaCoupeSup > 0))
						{
							pt1.X = (pt1.X + (camBeam.Shape.Width * Math.Tan(Math.Abs(kDecaCoupeSup))));
						}
						Point3D pt2 = new Point3D(camBeam.Shape.Length, 0, 0);
						if ((kDecaCoupeInf < 0))
						{
							pt2.X = (pt2.X - (camBeam.Shape.Width * Math.Tan(Math.Abs(kDecaCoupeInf))));
						}
						Point3D pt3 = new Point3D(camBeam.Shape.Length, camBeam.Shape.Width, 0);
						if ((kDecaCoupeInf > 0))
						{
							pt3.X = (pt3.X - (camBeam.Shape.Width * Math.Tan(Math.Abs(kDecaCoupeInf))));
						}
						Point3D pt4 = new Point3D(0, camBeam.Shape.Width, 0);
						if ((kDecaCoupeSup < 0))
						{
							pt4.X = (pt4.X + (camBeam.Shape.Width * Math.Tan(Math.Abs(kDecaCoupeSup))));
						}
						CamContour pk1 = new CamContour(Niveau.AME, pt1.X, pt1.Y, pt1.Z);
						CamContour pk2 = new CamContour(Niveau.AME, pt2.X, pt2.Y, pt2.Z);
						CamContour pk3 = new CamContour(Niveau.AME, pt3.X, pt3.Y, pt3.Z);
						CamContour pk4 = new CamContour(Niveau.AME, pt4.X, pt4.Y, pt4.Z);
						camBeam.Outline.Add(pk1);
						camBeam.Outline.Add(pk2);
						camBeam.Outline.Add(pk3);
						camBeam.Outline.Add(pk4);
					}
					else if ((camBeam.Outline.Count > 2))
					{
						// When the second-to-last point has no radius, the last outline point is
						// removed.
						if ((camBeam.Outline[(camBeam.Outline.Count - 2)].Radius == 0))
						{
							camBeam.Outline.RemoveAt((camBeam.Outline.Count - 1));
						}
					}
				}
				
				bool flag5=false;
				// M, Z and box parts with a web cut of 70 or more at either end skip
				// GenerateEmptyFaces.
				if ((camBeam.Shape.Category == Profile_Category.M || camBeam.Shape.Category == Profile_Category.PRF_Z || camBeam.Shape.Category == Profile_Category.PRF_CAISSON))
				{
					if ((Math.Abs(camBeam.Break.cut[0,0]) >= 70 || Math.Abs(camBeam.Break.cut[0,1]) >= 70))
					{
						flag5 = true;
					}
				}
				if ((flag5 == false))
				{
					camBeam.GenerateEmptyFaces();
				}
				// When the document has outline points, the bounding rectangle is recomputed, its
				// length and width overwrite the header values and all cuts are cleared.
				if (dstv.AkCollection.Count > 0 && (camBeam.Shape.Category != Profile_Category.C && camBeam.Shape.Category != Profile_Category.PRF_G))
				{
					camBeam.Rectangle_Exinscrit(true);
					camBeam.WriteHead(CamConstants.DSTV_LONGUEUR, camBeam.Shape.Length.ToString());
					camBeam.WriteHead(CamConstants.DSTV_LARGEUR, camBeam.Shape.Width.ToString());
					camBeam.Break.RemoveAll();
				}
				if ((camBeam.Shape.Category == Profile_Category.PRF_BI || camBeam.Shape.Category == Profile_Category.PRF_PLATELAGE || camBeam.Shape.Category == Profile_Category.PRF_OUV || camBeam.Shape.Category == Profile_Category.I || camBeam.Shape.Category == Profile_Category.U || camBeam.Shape.Category == Profile_Category.L || camBeam.Shape.Category == Profile_Category.R))
				{
					var outLine = camBeam.Outline;
					if ((outLine != null && outLine.Count > 0))
					{
						camBeam.OrientTrigo(true);
					}
				}
				
				// Runs after orientation so the X shift uses the final outline.
				VerifyAndFixChamfer(camBeam);
				if ((tupleProfileTypeData.Item1 == Profile_Category.PRF_TOLE))
				{
					// Sheet parts drop their last outline point before the text round trip that
					// replaces the CCam content.
					camBeam.Outline.RemoveAt(camBeam.Outline.Count - 1);
					CCam cam = ConvertPlateCSSToCss(camBeam);
					if ((cam != null))
					{
						camBeam.Libere();
						camBeam.Lire(cam.ToString());
					}
				}
				if (Param.Unpolygonize)
				{
					if ((camBeam != null))
					{
						// Unpolygonizing runs on outline and inline only when Param asks for it
						// and at least one outline point has a chamfer.
						int? countOfObj = camBeam.Outline?.Where(c => c.Chamfer != ContourChamfer.None)
							.Count();
						if ((countOfObj > 0))
						{
							VMacro my = new VMacro();
							CAnalyse analyse = new CAnalyse();
							analyse.De_Polygonisation(camBeam.Outline, 6, false, camBeam.Shape.Category, 10);
							analyse.De_Polygonisation(camBeam.Inline, 6, true, camBeam.Shape.Category, 10);
						}
					}
				}

				// Plates skip the chamfer contour update.
				if ((camBeam.Shape.Category != Profile_Category.PRF_PLAQUE))
				{
					camBeam.UpdateCamContourWithChamfers(true);
				}
				cCams.Add(camBeam);
			}

			return cCams;
		}
		#endregion

		#region Dans un second, on va onverti directement les DSTV, Profile_Category.DSTV_PIECE, 

		/// <summary>
		/// Builds only header and shape per document, with no holes, contours or other toolings.
		/// The category comes from the profile code alone and the origin from the category; L parts
		/// swap height and width in the document as in ConvertToCam.
		/// </summary>
		public List<CCam> ConvertToCamHead()
		{
			List<CCam> cCams = new List<CCam>();

			foreach (Dstv dstv in this.dstvCollection)
			{
				CCam camBeam = new CCam();
				camBeam.nom = Variables.TempImportCamFileName;
				camBeam.type = CamEntitee.CAM_PIECE;

				CamShape shape = new CamShape();

				shape.Category = DstvConverter.ConvertPrf_DSTV_TO_CAM(dstv.StEntity.Code_prf);

				this.ConvertEntityToCam(ref camBeam, dstv, shape.Category);

				if ((shape.Category == Profile_Category.L))
				{
					double getflorge = dstv.StEntity.Profil_height;
					dstv.StEntity.Profil_height = dstv.StEntity.Flange_width;
					dstv.StEntity.Flange_width = getflorge;
				}

				shape.E = dstv.StEntity.Flange_thick;
				if ((shape.Category == Profile_Category.PRF_PLAQUE))
				{
					shape.Width = dstv.StEntity.Profil_height;
					shape.Thickness = dstv.StEntity.Web_thick;
				}
				else
				{
					shape.H = dstv.StEntity.Profil_height;
					shape.B = dstv.StEntity.Flange_width;
					if ((shape.Category == Profile_Category.PRF_CAISSON))
					{
						shape.C = dstv.StEntity.Flange_width;
						shape.E1 = dstv.StEntity.Flange_thick;
					}
					else if ((shape.Category == Profile_Category.T))
					{
						shape.C = dstv.StEntity.Flange_thick;
						shape.E = dstv.StEntity.Web_thick;
					}
				}

				shape.A = dstv.StEntity.Web_thick;
				shape.R = dstv.StEntity.Radius;

				camBeam.Shape.Unit = Unite.Metrique;

				Origine ori = CCam.GetOriForProfileCat(shape.Category);

				camBeam.Shape.Affecte(ori, shape.Category, shape.H, shape.B, shape.C, shape.A, shape.E, shape.R, shape.H1, shape.B1, shape.C1, shape.A1, shape.E1, shape.R1, shape.R2, shape.Ex, shape.Ey, shape.Tr, shape.Tr1, shape.Prc, shape.Prc1, dstv.StEntity.Length, shape.Width, shape.Thickness, shape.Sect, Unite.Metrique, shape.Geo, shape.Img);

				cCams.Add(camBeam);
			}

			return cCams;
		}

		#endregion

		public void WriteToPartFiles(string outputFolderPath)
		{
			// Each document writes its own part file into the folder.
			foreach (Dstv dstv in dstvCollection)
			{
				dstv.WriteToPartFile(outputFolderPath);
			}
		}

		/// <summary>
		/// Enregistre les données dans un fichier au format DSTV.
		/// </summary>
		/// <param name="filePath">Chaîne de caractère indiquant le chemin du fichier.</param>
		public void SaveTo(string filePath)
		{
			// ASCII encoding replaces characters outside ASCII with '?'; documents are written one
			// after another into one file, replacing any existing content.
			using (StreamWriter stream = new StreamWriter(filePath, false, System.Text.Encoding.ASCII))
			{
				SaveTo(stream);
				stream.Flush();
				stream.Close();
			}
		}

		
		/// <summary>
		/// Écrit les données au format DSTV dans le flux indiqué.
		/// </summary>
		public void SaveTo(StreamWriter writer)
		{
			foreach (var dstv in dstvCollection)
			{
				dstv.WriteTo(writer);
			}
		}

		public string ToDstvString()
		{
			string result = null;
			using (MemoryStream memory = new MemoryStream())
			{
				// The default StreamWriter encoding here is UTF-8, so the returned text can differ
				// from an ASCII file written by SaveTo(string) for non-ASCII characters.
				using (StreamWriter writer = new StreamWriter(memory))
				{
					SaveTo(writer);
					writer.Flush();
					memory.Position = 0;
					using (StreamReader sr = new StreamReader(memory))
					{
						result = sr.ReadToEnd();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Builds the DSTV documents of the parts of a Cam3D (only the part with the given id when
		/// one is given): the header and profile first, then the toolings. A part whose header or
		/// profile cannot be written, or whose writing throws, is left out.
		/// </summary>
		public void ConvertFromCam3D(Cam3D.Cam3D cam3D, DstvExportOptions options = null, int id = -1)
		{
			if (cam3D == null) throw new ArgumentNullException(nameof(cam3D));

			if (options == null)
				options = new DstvExportOptions();

			// The collection is replaced even when no part converts.
			dstvCollection = new List<Dstv>();

			foreach (Cam3D.ProjectStructure.Part part in cam3D.ProjectStructure.Parts)
			{
				// An id of −1 or lower converts every part; otherwise only parts with that id.
				if (id > -1 && part.Id != id)
					continue;

				try
				{
					Dstv dstv = new Dstv();

					// Header and profile must both succeed before the toolings are written; the
					// document is added only after every writer returns.
					if (!DstvConverter.WriteHeader(part, dstv, options) || !DstvConverter.WriteProfile(part, dstv, options))
						continue;

					DstvConverter.WriteContours(part, dstv, options);
					DstvConverter.WriteHoles(part, dstv, options);
					DstvConverter.WriteMarkings(part, dstv, options);
					DstvConverter.WriteScribings(part, dstv, options);
					DstvConverter.WriteBreaks(part, dstv, options);
					DstvConverter.WriteFolds(part, dstv, options);

					dstvCollection.Add(dstv);
				}
				catch (Exception ex)
				{
					// Failures are logged with the part name and the loop goes on, so one bad part
					// does not stop the others.
					Log.WriteLog(ex, "ValvoNia.Cad.Dstv.DstvFile.ConvertFromCam3D()", part.Name, false);
				}
			}
		}

		public void SetOptions(bool scribing = false, bool scribingKO = false, bool topFlangeClockwiseRadius = false)
		{
			// Changes the options instance shared with any clone of this file.
			this.options.Scribing = scribing;
			this.options.ScribingKo = scribingKO;

			this.options.TopFlangeClockwiseRadius = topFlangeClockwiseRadius;
		}	
		
		public Jalvavel.Graphics.DstvPartObject GetGraphics(int id)
		{
			// Graphics are built only for a loaded file; an id is passed to
			// DstvPartGraphicsManager as given, and null is returned otherwise.
			if (this.IsLoaded && this.IsValid)
			{
				var manager = new DstvPartGraphicsManager(this, id);
				return manager.GetGraphicsObject();
			}
			return null;
		}
	}
}
