/*
 * Holds an in-memory model of a CAM file: one list per kind of block (heads, contours, holes,
 * marks, folds, paths, welds and more), plus single shape, break and ISO objects and private
 * scratch state. Both plain constructors call InitTableau and then create every list empty, so a
 * fresh object never exposes a null collection. The copy constructor builds a copy by passing the
 * source's ToString text to Lire, not by copying lists. Read goes through Open, and Write and
 * WriteTo serialize through Ecrire into a string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Cad.Cam.Blocs;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam
{
	public partial class CCam: ICamFile, ICadFile, ICadObject, ICloneable
	{
		public CadFileType FileType => CadFileType.CAM;
		/// <summary>
		/// Loaded means a reader is held in m_fic_cam, not that the block lists have content.
		/// </summary>
		public bool IsLoaded => m_fic_cam != null;
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is IsLoaded || (nom non-empty &amp;&amp; file
		/// exists); a loaded object stays valid even if the file at nom has since been removed.
		/// </summary>
		public bool IsValid => IsLoaded || !string.IsNullOrEmpty(nom) && System.IO.File.Exists(nom);

		/// <summary>
		/// Only the last path segment is returned, e.g. "C:\parts\a.cam" gives "a.cam"; the result
		/// is null when nom is null or empty.
		/// </summary>
		public string FileName => !string.IsNullOrEmpty(nom) ? System.IO.Path.GetFileName(nom) : null;
		public string FilePath => nom;
		/// <summary>
		/// Computed on every access, so each read rebuilds the whole text through ToString.
		/// </summary>
		public string FileContent => ToString();
		private string m_LastLine = "";
		public const string DateFormat = "dd/MM/yyyy";
		/// <summary>
		/// TimeSpan custom format: the colons must be escaped, and hh is the hours component
		/// without days, so 1 day 2 h 5 min 0 s formats as "02:05:00".
		/// </summary>
		public const string TimeFormat = @"hh\:mm\:ss";
		protected string m_nom;
		public string nom 
		{ 
			get
			{
				return m_nom;
			}
			set
			{
				m_nom = value;
			}
		}
		protected CamEntitee m_type;
		public CamEntitee type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}
		/// <summary>
		/// Shape and break are single objects rather than lists; both plain constructors create one
		/// of each.
		/// </summary>
		protected CamShape m_Shape;
		protected CamBreak m_Break;

		protected List<CamHead> m_Head;

		protected List<CamContour> m_Outline;
		protected List<CamContour> m_Inline;
        protected List<CamHole> m_Hole;

		protected List<CamMark> m_Mark;
		protected List<CamGrugeage> m_Grugeage;
		protected List<CamFold> m_Fold;

		protected List<CamItem> m_Item;
		protected List<CamPosItem> posItem;
        protected List<CamCncCollec> m_Cnc;
		protected List<CamMachining> m_Machining;
		protected List<CamPost> m_Post;
		protected List<CamJob> m_Job;
		protected List<CamUnknown> m_Unknown;
		protected List<CamInput> m_Input;
		protected List<CamRevision> m_Revision;
		protected List<CamMacro> m_Macro;
		/// <summary>
		/// MacroFold and Notch use the same CamMacro type as Macro but are kept in separate lists,
		/// so an entry belongs to whichever list it was added to.
		/// </summary>
		protected List<CamMacro> m_MacroFold;
		protected List<CamMacro> m_Notch;
		protected List<CamPrevision> m_Prevision;

		protected List<CamPath> m_Path;
		protected List<CamPath3D> path3D;
		protected List<CamPath> m_Scribing;
		protected List<CamPath> milling;
		protected List<CamHole> probing;
		protected List<CamGuid> guid;

		protected List<ValvoNia.Cad.Cam.Blocs.Welding.CamWeld> weld;

		/// <summary>
		/// Every list property has a public setter, so a caller may swap in another list or null;
		/// the constructors only guarantee non-null lists at creation.
		/// </summary>
		public List<CamHead> Head
		{
			get
			{
				return m_Head;
			}
			set
			{
				m_Head = value;
			}
		}

		public CamShape Shape
		{
			get
			{
				return m_Shape;
			}
			set
			{
				m_Shape = value;
			}
		}

		public List<CamContour> Outline
		{
			get
			{
				return m_Outline;
			}
			set
			{
				m_Outline = value;
			}
		}

		public List<CamContour> Inline
		{
			get
			{
				return m_Inline;
			}
			set
			{
				m_Inline = value;
			}
		}

        public CamBreak Break
        {
            get
            {
                return m_Break;
            }
            set
            {
                m_Break = value;
            }
        }

        public List<CamHole> Hole
		{
			get
			{
				return m_Hole;
			}
			set
			{
				m_Hole = value;
			}
		}

		public List<CamMark> Mark
		{
			get
			{
				return m_Mark;
			}
			set
			{
				m_Mark = value;
			}
		}

		public List<CamGrugeage> Grugeage
		{
			get
			{
				return m_Grugeage;
			}
			set
			{
				m_Grugeage = value;
			}
		}

		public List<CamFold> Fold
		{
			get
			{
				return m_Fold;
			}
			set
			{
				m_Fold = value;
			}
		}

		public List<CamItem> Item
		{
			get
			{
				return m_Item;
			}
			set
			{
				m_Item = value;
			}
		}

		public List<CamPosItem> PosItem
		{
			get
			{
				return posItem;
			}
			set
			{
				posItem = value;
			}
		}

		public List<CamCncCollec> Cnc
		{
			get
			{
				return m_Cnc;
			}
			set
			{
				m_Cnc = value;
			}
		}

		public List<CamMachining> Machining
		{
			get
			{
				return m_Machining;
			}
			set
			{
				m_Machining = value;
			}
		}

		public List<CamPost> Post
		{
			get
			{
				return m_Post;
			}
			set
			{
				m_Post = value;
			}
		}

		public List<CamJob> Job
		{
			get
			{
				return m_Job;
			}
			set
			{
				m_Job = value;
			}
		}

		public List<CamUnknown> Unknown
		{
			get
			{
				return m_Unknown;
			}
			set
			{
				m_Unknown = value;
			}
		}

		public List<CamInput> Input
		{
			get
			{
				return m_Input;
			}
			set
			{
				m_Input = value;
			}
		}

		public List<CamRevision> Revision
		{
			get
			{
				return m_Revision;
			}
			set
			{
				m_Revision = value;
			}
		}

		public List<CamMacro> Macro
		{
			get
			{
				return m_Macro;
			}
			set
			{
				m_Macro = value;
			}
		}

		public List<CamMacro> MacroFold
		{
			get
			{
				return m_MacroFold;
			}
			set
			{
				m_MacroFold = value;
			}
		}

		public List<CamMacro> Notch
		{
			get
			{
				return m_Notch;
			}
			set
			{
				m_Notch = value;
			}
		}

		public List<CamPrevision> Prevision
		{
			get
			{
				return m_Prevision;
			}
			set
			{
				m_Prevision = value;
			}
		}

		public List<CamPath> Path
		{
			get
			{
				return m_Path;
			}
			set
			{
				m_Path = value;
			}
		}

		public List<CamPath3D> Path3D
		{
			get
			{
				return path3D;
			}
			set
			{
				path3D = value;
			}
		}

		public List<CamPath> Scribing
		{
			get
			{
				return m_Scribing;
			}
			set
			{
				m_Scribing = value;
			}
		}

		public List<CamPath> Milling
		{
			get
			{
				return milling;
			}
			set
			{
				milling = value;
			}
		}

		public List<CamHole> Probing
		{
			get
			{
				return probing;
			}
			set
			{
				probing = value;
			}
		}

		/// <summary>
		/// Reset to 0 by both plain constructors; the copy constructor gets 0 through this().
		/// </summary>
		private double m_alpha;
		public double alpha
		{
			get
			{
				return m_alpha;
			}
			set
			{
				m_alpha = value;
			}
		}

		/// <summary>
		/// The field initializer runs for every constructor, so calc is never null on a new object.
		/// </summary>
		private CamContour m_calc = new CamContour();
		public CamContour calc
		{
			get
			{
				return m_calc;
			}
			set
			{
				m_calc = value;
			}
		}

		/// <summary>
		/// Neither constructor sets the four bounds, so they start at 0 and hold whatever is later
		/// assigned.
		/// </summary>
		private double m_xmin;
		public double xmin
		{
			get
			{
				return m_xmin;
			}
			set
			{
				m_xmin = value;
			}
		}

		private double m_xmax;
		public double xmax
		{
			get
			{
				return m_xmax;
			}
			set
			{
				m_xmax = value;
			}
		}

		private double m_ymin;
		public double ymin
		{
			get
			{
				return m_ymin;
			}
			set
			{
				m_ymin = value;
			}
		}

		private double m_ymax;
		public double ymax
		{
			get
			{
				return m_ymax;
			}
			set
			{
				m_ymax = value;
			}
		}

		/// <summary>
		/// Private working lists, created empty by both plain constructors and not exposed through
		/// properties.
		/// </summary>
		private List<CamContour> deb_cou;
        private List<CamContour> entraxe;
		private List<CamContour> fin_cou;
        private List<CamContour> coin;

		/// <summary>
		/// Stream positions held as long; both plain constructors start them at 0.
		/// </summary>
		private long deb_pos;
		private long pos;

		private StreamReader m_fic_cam;

		private double a, b;
		private double inter_x, inter_y;

		private int nb_anl;
		List<def_anl> anl;

		/// <summary>
		/// Only the parameterless constructor allocates these 100-character buffers; on objects
		/// built with CCam(string) they are null.
		/// </summary>
		private char[] str;
		private char[] ind;



		private string m_cur_bloc;
		public string cur_bloc
		{
			get
			{
				return m_cur_bloc;
			}
			set
			{
				m_cur_bloc = value;
			}
		}
		private string[] m_bloc;
		public string[] bloc
		{
			get
			{
				return m_bloc;
			}
			set
			{
				m_bloc = value;
			}
		}
		private List<string> m_old_key;
		public List<string> old_key
		{
			get
			{
				return m_old_key;
			}
			set
			{
				m_old_key = value;
			}
		}

		private List<string> m_new_key;
		public List<string> new_key
		{
			get
			{
				return m_new_key;
			}
			set
			{
				m_new_key = value;
			}
		}

		private figure[] m_tab_figure;
		public figure[] tab_figure
		{
			get
			{
				return m_tab_figure;
			}
			set
			{
				m_tab_figure = value;
			}
		}

		private int MAX_BLOC;
		private int MAX_KEY;
		private int NB_FIGURE;


		public List<CamGuid> Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}

		/// <summary>
		/// Created only when Param.CodePage is not Undefined; otherwise it is null unless assigned
		/// through the Encoder property.
		/// </summary>
		private Encoder encoder;

		public Encoder Encoder { get => encoder; set => encoder = value; }
		public List<ValvoNia.Cad.Cam.Blocs.Welding.CamWeld> Weld { get => weld; set => weld = value; }

		protected ValvoNia.Cad.Cam.Blocs.CamIsoList m_iso;
		public ValvoNia.Cad.Cam.Blocs.CamIsoList Iso
		{
			get
			{
				return m_iso;
			}
			set
			{
				m_iso = value;
			}
		}

		protected List<ValvoNia.Cad.Cam.Blocs.CamToolPath> toolpath;
		public List<ValvoNia.Cad.Cam.Blocs.CamToolPath> Toolpath
		{
			get
			{
				return toolpath;
			}
			set
			{
				toolpath = value;
			}
		}

		/// <summary>
		/// InitTableau runs before the lists are created, and type starts as CAM_UNKNOW until
		/// content sets it.
		/// </summary>
		public CCam()
		{
			type = CamEntitee.CAM_UNKNOW;
			deb_pos = 0;
			pos = 0;
			alpha = 0d;
			str = new char[100];
			ind = new char[100];
			InitTableau();
			Head = new List<CamHead>();
			Outline = new List<CamContour>();
			Inline = new List<CamContour>();
			Hole = new List<CamHole>();
			Mark = new List<CamMark>();
			Grugeage = new List<CamGrugeage>();
			Fold = new List<CamFold>();
			Item = new List<CamItem>();
			PosItem = new List<CamPosItem>();
			Cnc = new List<CamCncCollec>();
			Machining = new List<CamMachining>();
			Post = new List<CamPost>();
			Job = new List<CamJob>();
			Unknown = new List<CamUnknown>();
			Input = new List<CamInput>();
			Revision = new List<CamRevision>();
			Macro = new List<CamMacro>();
			MacroFold = new List<CamMacro>();
			Notch = new List<CamMacro>();
			Prevision = new List<CamPrevision>();
			Path = new List<CamPath>();
			Path3D = new List<CamPath3D>();
			Scribing = new List<CamPath>();
			Milling = new List<CamPath>();
			Probing = new List<CamHole>();
			guid = new List<CamGuid>();
			Shape = new CamShape();
			Break = new CamBreak();
			weld = new List<ValvoNia.Cad.Cam.Blocs.Welding.CamWeld>();
			Iso = new CamIsoList();
			toolpath = new List<CamToolPath>();
			deb_cou = new List<CamContour>();
			entraxe = new List<CamContour>();
			fin_cou = new List<CamContour>();
			coin = new List<CamContour>();
			anl = new List<def_anl>();

			// With an Undefined code page no InternalEncoder is created, leaving encoder null.
			if (Param.CodePage != ValvoNia.Base.Enums.CodePage.Undefined)
			{
				encoder = new InternalEncoder();
			}
		}

		/// <summary>
		/// Stores the path in nom without opening it, so IsValid then depends on the file existing
		/// until a reader is held.
		/// </summary>
		public CCam(string name)
		{
			type = CamEntitee.CAM_UNKNOW;
			deb_pos = 0;
			pos = 0;
			alpha = 0d;
			nom = name;
			InitTableau();
			Head = new List<CamHead>();
			Outline = new List<CamContour>();
			Inline = new List<CamContour>();
			Hole = new List<CamHole>();
			Mark = new List<CamMark>();
			Grugeage = new List<CamGrugeage>();
			Fold = new List<CamFold>();
			Item = new List<CamItem>();
			PosItem = new List<CamPosItem>();
			Cnc = new List<CamCncCollec>();
			Machining = new List<CamMachining>();
			Post = new List<CamPost>();
			Job = new List<CamJob>();
			Unknown = new List<CamUnknown>();
			Input = new List<CamInput>();
			Revision = new List<CamRevision>();
			Macro = new List<CamMacro>();
			MacroFold = new List<CamMacro>();
			Notch = new List<CamMacro>();
			Prevision = new List<CamPrevision>();
			Path = new List<CamPath>();
			Path3D = new List<CamPath3D>();
			Scribing = new List<CamPath>();
			Milling = new List<CamPath>();
			Probing = new List<CamHole>();
			guid = new List<CamGuid>();
			Shape = new CamShape();
			Break = new CamBreak();
			weld = new List<ValvoNia.Cad.Cam.Blocs.Welding.CamWeld>();
			Iso = new CamIsoList();
			toolpath = new List<CamToolPath>();
			deb_cou = new List<CamContour>();
			entraxe = new List<CamContour>();
			fin_cou = new List<CamContour>();
			coin = new List<CamContour>();
			anl = new List<def_anl>();

			if (Param.CodePage != ValvoNia.Base.Enums.CodePage.Undefined)
			{
				encoder = new InternalEncoder();
			}
		}

		/// <summary>
		/// Chaining to this() creates every list and the encoder before Lire fills them. Only
		/// FileName is copied, not the full path: a source with nom "C:\parts\a.cam" gives a copy
		/// whose nom is "a.cam".
		/// </summary>
		public CCam(CCam clone) : this()
		{
			if (!String.IsNullOrEmpty(clone.FileName))
				nom = (String)clone.FileName.Clone();

			// When the source's text is null or empty Lire is skipped, and the copy keeps its
			// empty lists and CAM_UNKNOW type.
			var s = clone.ToString();
			if(!String.IsNullOrEmpty(s))
				this.Lire((String)s.Clone());
		}

		/// <summary>
		/// Returns true here; being virtual, a derived type can return false.
		/// </summary>
		public virtual bool IsConverter()
		{
			return true;
		}

		/// <summary>
		/// The result is true whenever Open returns, so it does not report what was read; any
		/// exception thrown by Open propagates to the caller.
		/// </summary>
		public bool Read()
		{
			Open();
			return true;
		}

		/// <summary>
		/// Ecrire takes the text buffer by ref, starting from an empty string.
		/// </summary>
		public void Write()
		{
			var s = string.Empty;
			Ecrire(ref s);
		}
		/// <summary>
		/// Ecrire runs before the file is opened, so an exception while serializing leaves an
		/// existing target untouched; File.CreateText then overwrites or creates the file and
		/// writes UTF-8 text.
		/// </summary>
		public void WriteTo(string fileName)
		{
			var s = string.Empty;
			Ecrire(ref s);
			using (StreamWriter sw = File.CreateText(fileName))
			{
				sw.Write(s);
			}
		}

		/// <summary>
		/// These four helpers look up dialog data in CadFile by FileType, which is always
		/// CadFileType.CAM here.
		/// </summary>
		public string[] GetExtensions()
		{
			return CadFile.GetExtensionForType(FileType);
		}
		public string GetFileTitle()
		{
			return CadFile.GetTitleForType(FileType);
		}
		public string GetFilter()
		{
			return CadFile.GetFilterExtensionForType(FileType);
		}
		public string GetFileDialogFilter()
		{
			return CadFile.GetFileDialogFilterForType(FileType);
		}

		/// <summary>
		/// The whole object is handed to CamConverter.ToCam3D, which builds the result.
		/// </summary>
		public Cam3D.Cam3D ConvertToCam3D(object options = null)
		{
			return CamConverter.ToCam3D(this);
		}
	}
}
