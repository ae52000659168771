/*
 * Converts a profile's CAM geometry into machine-oriented coordinates before output. The
 * constructor sets defaults. initialise_postcam then picks a category index, the symmetry flags
 * and the origin, and reads header values and Post key/value entries; for gousset profiles it
 * calls rotation to set the pivot calc, the angle alpha and the offsets dx_rot and dy_rot. Each
 * remaining outline, inline, hole, mark, fold, path, scribing and milling element then goes
 * through calcul_coordonnees, and its angles and arcs get matching corrections. calcul_coordonnees
 * rotates (gousset only), applies yz_ref, remaps the level with niveau_reel, and mirrors X and Y
 * according to sym_x, sym_y and motrice. The loops read this shared state, so the Post loop and
 * rotation must run first.
 */
using ValvoNia.Cad.Cam.Blocs;
using System.Collections.Generic;
using System;

namespace ValvoNia.Cad.Cam
{
	//-----------------------------------------------------------------
	public class CPostCam : CCam
	//-----------------------------------------------------------------
	{
		/// <summary>
		/// Lookup used by initialise_postcam: the numeric value of Shape.Category is read as a
		/// character code, and its position in this array becomes ind_cat. A category not found
		/// gives index 0.
		/// </summary>
		public char [] m_cat_str ;
	#region Post 블럭 변수

		/// <summary>
		/// Written into Shape.Reference at the end of initialise_postcam. It is set from org_def,
		/// from the motrice switch for gousset profiles, or from the Post key ORG, and
		/// ajuste_origine mirrors it.
		/// </summary>
		private Origine m_origine ;
		public Origine origine {
			get { return m_origine ; }
			set { m_origine = value ; }
		}

		/// <summary>
		/// In rotation it chooses which neighbour of the base vertex is the pivot and which gives
		/// the direction. In calcul_coordonnees and niveau_reel it decides which axes are mirrored.
		/// The constructor sets it to Mot_4.
		/// </summary>
		private Motrice m_motrice ;
		public Motrice motrice {
			get { return m_motrice ; }
			set { m_motrice = value ; }
		}

		private bool m_mark_auto ;
		public bool mark_auto {
			get { return m_mark_auto ; }
			set { m_mark_auto = value ; }
		}

		private char m_mark_sens ;
		public char mark_sens {
			get { return m_mark_sens ; }
			set { m_mark_sens = value ; }
		}

		/// <summary>
		/// Passed through niveau_reel to give the level of the mark built from a MAR Post entry.
		/// </summary>
		private Niveau m_mark_niv ;
		public Niveau mark_niv {
			get { return m_mark_niv ; }
			set { m_mark_niv = value ; }
		}

		private double m_mark_x ;
		public double mark_x {
			get { return m_mark_x ; }
			set { m_mark_x = value ; }
		}

		private double m_mark_y ;
		public double mark_y {
			get { return m_mark_y ; }
			set { m_mark_y = value ; }
		}

		private double m_mark_xmin ;
		public double mark_xmin {
			get { return m_mark_xmin ; }
			set { m_mark_xmin = value ; }
		}

		private double m_mark_off ;
		public double mark_off {
			get { return m_mark_off ; }
			set { m_mark_off = value ; }
		}

		private int m_mark_nbcar ;
		public int mark_nbcar {
			get { return m_mark_nbcar ; }
			set { m_mark_nbcar = value ; }
		}

		private int m_mark_lgcar ;
		public int mark_lgcar {
			get { return m_mark_lgcar ; }
			set { m_mark_lgcar = value ; }
		}

		private int m_mark_htcar ;
		public int mark_htcar {
			get { return m_mark_htcar ; }
			set { m_mark_htcar = value ; }
		}

		private string m_mark_cod ;
		public string mark_cod {
			get { return m_mark_cod ; }
			set { m_mark_cod = value ; }
		}

		private int m_mark_typ ;
		public int mark_typ {
			get { return m_mark_typ ; }
			set { m_mark_typ = value ; }
		}

		private string m_mark_sep ;
		public string mark_sep {
			get { return m_mark_sep ; }
			set { m_mark_sep = value ; }
		}

		private string m_mark_cat ;
		public string mark_cat {
			get { return m_mark_cat ; }
			set { m_mark_cat = value ; }
		}

		/// <summary>
		/// Caps how many '/'-separated values a PINCE entry writes into vpince. When nbhorz is 0
		/// and this is nonzero, rotation turns alpha by a quarter turn.
		/// </summary>
		private int m_nbvert ;
		public int nbvert {
			get { return m_nbvert ; }
			set { m_nbvert = value ; }
		}

		/// <summary>
		/// Caps how many '/'-separated values a PINCEV entry writes into hpince.
		/// </summary>
		private int m_nbhorz ;
		public int nbhorz {
			get { return m_nbhorz ; }
			set { m_nbhorz = value ; }
		}

		private double m_vlarg ;
		public double vlarg {
			get { return m_vlarg ; }
			set { m_vlarg = value ; }
		}

		private double m_vprof ;
		public double vprof {
			get { return m_vprof ; }
			set { m_vprof = value ; }
		}

		private double m_hlarg ;
		public double hlarg {
			get { return m_hlarg ; }
			set { m_hlarg = value ; }
		}

		private double m_hprof ;
		public double hprof {
			get { return m_hprof ; }
			set { m_hprof = value ; }
		}

		private double m_srs ;
		public double srs {
			get { return m_srs ; }
			set { m_srs = value ; }
		}

		private double m_sl ;
		public double sl {
			get { return m_sl ; }
			set { m_sl = value ; }
		}

		private double m_sp ;
		public double sp {
			get { return m_sp ; }
			set { m_sp = value ; }
		}

		private double m_sc ;
		public double sc {
			get { return m_sc ; }
			set { m_sc = value ; }
		}

		private int m_tec ;
		public int tec {
			get { return m_tec ; }
			set { m_tec = value ; }
		}

		private int m_asl ;
		public int asl {
			get { return m_asl ; }
			set { m_asl = value ; }
		}

		/// <summary>
		/// Position of the category in m_cat_str. It indexes org_def and prf_def, so both need at
		/// least ind_cat + 1 characters.
		/// </summary>
		private int m_ind_cat ;
		public int ind_cat {
			get { return m_ind_cat ; }
			set { m_ind_cat = value ; }
		}

		/// <summary>
		/// Its character at index 19 is tested for 'O' to make a CSEC profile gousset. The default
		/// "AHN" is too short for that test, so the test stays false until a longer string is
		/// assigned.
		/// </summary>
		private string m_prf_cat ;
		public string prf_cat {
			get { return m_prf_cat ; }
			set { m_prf_cat = value ; }
		}

		/// <summary>
		/// The character at ind_cat selects mirroring: 'X' sets sym_x, 'Y' sets sym_y, 'R' sets
		/// both, and anything else sets neither. With the default "AARRAAA", indexes 2 and 3 mirror
		/// both axes.
		/// </summary>
		private string m_prf_def ;
		public string prf_def {
			get { return m_prf_def ; }
			set { m_prf_def = value ; }
		}

		private string m_prf_xsy ;
		public string prf_xsy {
			get { return m_prf_xsy ; }
			set { m_prf_xsy = value ; }
		}

		private string m_prf_ysy ;
		public string prf_ysy {
			get { return m_prf_ysy ; }
			set { m_prf_ysy = value ; }
		}

		private string m_prf_rot ;
		public string prf_rot {
			get { return m_prf_rot ; }
			set { m_prf_rot = value ; }
		}

		/// <summary>
		/// The digit at ind_cat becomes origine when no positive origin is set yet. The character
		/// code of '0' (48) is subtracted, so '5' gives 5.
		/// </summary>
		private string m_org_def ;
		public string org_def {
			get { return m_org_def ; }
			set { m_org_def = value ; }
		}

		/// <summary>
		/// Stored as a char, but every test casts it to int and compares with zero, so (char)1
		/// means on and '\0' means off. Values from the Post keys SYMX and SYMY count as on
		/// whenever they are nonzero.
		/// </summary>
		private char m_sym_x ;
		public char sym_x {
			get { return m_sym_x ; }
			set { m_sym_x = value ; }
		}

		private char m_sym_y ;
		public char sym_y {
			get { return m_sym_y ; }
			set { m_sym_y = value ; }
		}

		private char m_r90 ;
		public char r90 {
			get { return m_r90 ; }
			set { m_r90 = value ; }
		}

		/// <summary>
		/// Orientation found by rotation and combined there with motrice through XOR to pick the
		/// pivot and the direction vertex.
		/// </summary>
		private bool m_trigo ;
		public bool trigo {
			get { return m_trigo ; }
			set { m_trigo = value ; }
		}

		/// <summary>
		/// True for QSPEC, ISO, RCT and the CSEC case. Points are rotated, rotation is called and
		/// ajuste_origine acts only when it is true.
		/// </summary>
		private bool m_gousset ;
		public bool gousset {
			get { return m_gousset ; }
			set { m_gousset = value ; }
		}

		/// <summary>
		/// Index of the outline vertex that rotation uses as its base. With -1, rotation leaves
		/// calc and alpha as they were before the quarter-turn step. The Post key BASE sets it and
		/// decale_base advances it.
		/// </summary>
		private int m_base ;
		public int _base {
			get { return m_base ; }
			set { m_base = value ; }
		}

		/// <summary>
		/// Added by x_rotation after turning. rotation sets it to -xmin.
		/// </summary>
		private double m_dx_rot ;
		public double dx_rot {
			get { return m_dx_rot ; }
			set { m_dx_rot = value ; }
		}

		/// <summary>
		/// Added by y_rotation after turning. rotation sets it from ymin and Shape.H according to
		/// Shape.Reference.
		/// </summary>
		private double m_dy_rot ;
		public double dy_rot {
			get { return m_dy_rot ; }
			set { m_dy_rot = value ; }
		}

		/// <summary>
		/// Set once a MAR Post entry has built mark; initialise_postcam clears it each time it
		/// runs.
		/// </summary>
		private bool m_mark_post ;
		public bool mark_post {
			get { return m_mark_post ; }
			set { m_mark_post = value ; }
		}

		private CamMark m_mark ;
		public CamMark mark {
			get { return m_mark; }
			set { m_mark = value; }
		}

		private List <CMark> m_tab ;
		public List <CMark> tab {
			get { return m_tab ; }
			set { m_tab = value ; }
		}

		/// <summary>
		/// Set once a PINCE or PINCEV Post entry is read; initialise_postcam clears it each time it
		/// runs.
		/// </summary>
		private bool m_pince_post ;
		public bool pince_post {
			get { return m_pince_post ; }
			set { m_pince_post = value ; }
		}

		/// <summary>
		/// The constructor gives it ten slots, which bounds how many PINCE values fit.
		/// </summary>
		private double [] m_vpince ;
		public double [] vpince {
			get { return m_vpince ; }
			set { m_vpince = value ; }
		}

		private double [] m_hpince ;
		public double [] hpince {
			get { return m_hpince ; }
			set { m_hpince = value ; }
		}

		/// <summary>
		/// Set to 1 or -1 according to motrice for gousset categories; the constructor starts it at
		/// 1.
		/// </summary>
		private double m_rx ;
		public double rx {
			get { return m_rx ; }
			set { m_rx = value ; }
		}

		private double m_ry ;
		public double ry {
			get { return m_ry ; }
			set { m_ry = value ; }
		}

		#endregion

	//-----------------------------------------------------------------
		public CPostCam ()
	//-----------------------------------------------------------------
		{
			m_cat_str = "QMUNPOHFLWTAEIX".ToCharArray();
			m_tab = new List < CMark > () ;
			m_origine = Origine.NULL ;
			m_motrice = Motrice.Mot_4 ;
			m_ind_cat = 0 ;
			sym_y = sym_x = '\0' ;
			m_r90 = '\0' ;
			m_gousset = false ;
			m_trigo = false ;
			// -1 leaves rotation without a base vertex until the Post key BASE or decale_base sets
			// one.
			m_base = -1 ;
			m_dx_rot = 0 ;
			m_dy_rot = 0 ;
			rx = ry = 1 ;
			m_mark_typ = 1 ;
			m_nbhorz = 0 ;
			m_nbvert = 0 ;
			// These seven-character defaults have an entry for ind_cat values 0 to 6.
			org_def = "0000000" ;
			prf_cat = "AHN" ;
			prf_def = "AARRAAA" ;
			prf_xsy = prf_ysy = prf_rot = "0000000" ;
			mark_cat = "?" ;
			mark_sep = "-" ;
			// Fixed at ten entries. PINCE and PINCEV parsing write at most nbvert and nbhorz of
			// them respectively.
			vpince = new double [10] ;
			hpince = new double [10] ;
		}

	//-----------------------------------------------------------------
		public override bool IsConverter ()
	//-----------------------------------------------------------------
		{
			return ( false ) ;
		}

	//-----------------------------------------------------------------
		public void rotation ()
	//-----------------------------------------------------------------
		{
			// No extra angle is added, and false is passed on to Rectangle_Exinscrit.
			rotation ( false, 0.0 );
		}

	//-----------------------------------------------------------------
		public void rotation ( bool recalc, double angleDelta = 0 )
		//-----------------------------------------------------------------
		{
			// Finds the pivot calc and the angle alpha of the base edge, then the offsets that
			// shift rotated points. Only the base-vertex part needs _base >= 0; the quarter turn,
			// angleDelta and the offsets always apply.
			double x, y ;
			CheckPart () ;
			if ( _base >= 0 ) {
				// k and l are the neighbours of _base with wraparound. For Count 5, _base 4 gives
				// k 0 and l 3, and _base 0 gives k 1 and l 4.
				int i, j, prev, k = _base + 1 ;
				if ( _base == Outline.Count - 1 ) k = 0 ;
				int l = _base - 1 ; if ( _base == 0 ) l = Outline.Count - 1 ;
				bool clock = false ;
				// The last SENH entry wins. A nonzero value makes the orientation come from the
				// outline geometry.
				for ( int m = 0 ; m < Post.Count ; m++ ) {
					if ( Post [ m ].GetCle() == "SENH" ) {
						clock = Convert.ToUInt32( Post [ m ].GetVal ()) != 0 ;
					}
				}
				// Without a nonzero SENH value, trigo is simply the negation of GetTrigo().
				if ( ! clock ) trigo = ! this.GetTrigo () ;
				//-------------------------------------------------------------
				else {
					trigo = false ;
					// The centre here is the plain average of the vertices, not an area centroid.
					x = y = 0 ;
					for ( i = 0 ; i < Outline.Count ; i++ ) {
						x += Outline [ i ].X;
						y += Outline [ i ].Y;
					}
					x /= Outline.Count ;
					y /= Outline.Count ;
					int lft, rht, temp_lft, temp_rht ;
					temp_lft = temp_rht = lft = rht = 0 ;
					// Cross product of centre→i and centre→i+1. A positive value counts toward
					// lft, a negative one toward rht. With the centre at (0,0), i=(1,0) and
					// j=(0,1), n is 1, so lft grows.
					for ( i = 0 ; i < Outline.Count ; i++ ) {
						j = ( ( i < Outline.Count - 1 ) ? ( i + 1 ) : 0 ) ;
						double n = ( Outline [ i ].X - x ) * ( Outline [ j ].Y - y ) - ( Outline [ i ].Y - y ) * ( Outline [ j ].X - x ) ;
						if ( n > 0 ) lft ++ ;
						if ( n < 0 ) rht ++  ;
					}
					temp_lft = lft ;
					temp_rht = rht ;
					// On a tie, each vertex gets a second vote from its corner turn
					// (prev−i)×(next−i). A negative centre product adds to rht when the corner
					// product is positive, and a positive one adds to lft when it is negative.
					if ( lft == rht ) {
						temp_rht = temp_lft = 0 ;
						for ( i = 0 ; i < Outline.Count ; i++ ) {
							j = ( ( i < Outline.Count - 1 ) ? ( i + 1 ) : 0 ) ;
							double n = ( Outline [ i ].X - x ) * ( Outline [ j ].Y - y ) - ( Outline [ i ].Y - y ) * ( Outline [ j ].X - x ) ;
							if ( n < 0 ) {
								prev = ( ( i > 0 ) ? ( i - 1 ) : ( Outline.Count - 1 ) ) ;
								j = ( ( i < Outline.Count - 1 ) ? ( i + 1 ) : 0 ) ;
								n = ( Outline [ prev ].X - Outline [ i ].X ) * ( Outline [ j ].Y - Outline [ i ].Y ) - ( Outline [ prev ].Y - Outline [ i ].Y ) * ( Outline [ j ].X - Outline [ i ].X ) ;
								if ( n > 0 ) temp_rht ++ ;
							}
							else if ( n > 0 ) {
								prev = ( ( i > 0 ) ? ( i - 1 ) : ( Outline.Count - 1 ) ) ;
								j = ( ( i < Outline.Count - 1 ) ? ( i + 1 ) : 0 ) ;
								n = ( Outline [ prev ].X - Outline [ i ].X ) * ( Outline [ j ].Y - Outline [ i ].Y ) - ( Outline [ prev ].Y - Outline [ i ].Y ) * ( Outline [ j ].X - Outline [ i ].X ) ;
								if ( n < 0 ) temp_lft ++ ;
							}//else
						}
						rht += temp_rht ;
						lft += temp_lft ;
					}
					// Counts that are still equal after the tie-break give false.
					trigo = ( lft > rht ) ;
				}
				//-------------------------------------------------------------
				i = j = _base ;
				// i becomes the pivot and j the direction target. Mot_2 and Mot_3 move the pivot,
				// while Mot_1 and Mot_4 move the target. With trigo false, Mot_4 pivots at _base
				// toward k, and Mot_2 pivots at k toward _base.
				switch ( motrice ) {
				case Motrice.Mot_2 :
				case Motrice.Mot_3 :
					if ( ( motrice == Motrice.Mot_2 ) ^ trigo ) i = k ; else i = l ;
					break ;
				}
				switch ( motrice ) {
				case Motrice.Mot_1 :
				case Motrice.Mot_4 :
					if ( ( motrice == Motrice.Mot_1 ) ^ trigo ) j = l ; else j = k ;
					break;
				}
				calc.X = Outline [ i ].X ;
				calc.Y = Outline [ i ].Y ;
				calc.Z = Outline [ i ].Z ;
				//----------
				x  = Outline [ j ].X - calc.X ;
				y  = Outline [ j ].Y - calc.Y ;
				// alpha is the angle of pivot→target. Axis-aligned vectors get explicit values in
				// [0, 2π), so straight down is 3π/2 where Atan2 would give −π/2. Coincident points
				// end at π because the y == 0 test runs last.
				if ( x != 0 && y != 0 ) alpha = Math.Atan2 ( y, x ) ;
				if ( x == 0 ) {
					if ( y > 0 ) alpha = 1.5707963267948966192313216916398 ; else alpha = 4.7123889803846898576939650749193;
				}
				if ( y == 0 ) {
					if ( x > 0 ) alpha = 0 ; else alpha = 3.1415926535897932384626433832795 ;
				}
			}
			// With vertical settings only, Mot_1 and Mot_3 add a quarter turn and the others
			// subtract one. This runs whether or not a base vertex exists.
			if ( nbhorz == 0 && nbvert != 0 ) {
				if ( motrice == Motrice.Mot_1 || motrice == Motrice.Mot_3 ) alpha += 1.5707963267948966192313216916398 ;
				else alpha -= 1.5707963267948966192313216916398 ;
			}
			alpha += angleDelta ;
			Rectangle_Exinscrit ( recalc ) ;
			Shape.H = Shape.Width ;
			// Since x_rotation adds dx_rot, a point whose rotated x equals xmin maps to 0.
			dx_rot = ( - xmin ) ;
			dy_rot = ( - ymin ) ;
			// With H = 200, references 1, 4 and 7 give dy_rot = −ymin − 200, references 2, 5 and 8
			// give −ymin + 100, and other values keep −ymin. initialise_postcam assigns
			// Shape.Reference from origine only after calling this, so the switch sees the
			// reference already on Shape.
			switch ( (int) Shape.Reference ) {
				case 1 :
				case 4 :
				case 7 :
					dy_rot -= Shape.H;
					break ;
				case 2 :
				case 5 :
				case 8 :
					dy_rot += Shape.H / 2;
					break ;
			}
		}

	//-----------------------------------------------------------------
		public void initialise_postcam ()
	//-----------------------------------------------------------------
		{
			// Runs with post, controle and deleteWrongStateElement all true.
			initialise_postcam ( true, true ) ;
		}		

	//-----------------------------------------------------------------
		public void initialise_postcam ( bool post, bool deleteWrongStateElement = true)
	//-----------------------------------------------------------------
		{
			// controle is always true through this overload.
			initialise_postcam ( post, true, deleteWrongStateElement ) ;
		}

		//-----------------------------------------------------------------
		public void initialise_postcam(bool post, bool controle, bool deleteWrongStateElement = true)
		//-----------------------------------------------------------------
		{
			int i,j,k;
			double x, y, z ;
			Niveau niv ;
			// Resetting alpha matters even without rotation. The hole, mark and arc angle
			// corrections subtract alpha, so they turn by zero unless rotation runs for a gousset
			// profile.
			alpha = 0 ;
			calc.X = calc.Y = 0 ;
			sym_y = sym_x = r90 = '\0' ;
			string w = new string ( m_cat_str );
			ind_cat = w.IndexOf ( ((char) ( (int) Shape.Category ) ) );
			if ( ind_cat < 0 || ind_cat >= w.Length ) ind_cat = 0;
			// Gousset profiles take their origin and the rx/ry signs from motrice instead of from
			// org_def.
			if ( Shape.Category == Base.Enums.Profile_Category.QSPEC
				|| Shape.Category == Base.Enums.Profile_Category.ISO
				|| Shape.Category == Base.Enums.Profile_Category.RCT
				|| ( Shape.Category == Base.Enums.Profile_Category.CSEC && prf_cat.Length > 19 && prf_cat [ 19 ] == 'O' )) {
				gousset = true ;
				// For example, Mot_3 gives Org_7 with rx −1 and ry −1. Any other value, including
				// the default Mot_4, gives Org_4 with rx 1 and ry −1.
				switch ( motrice ) {
				case Motrice.Mot_1 :
					origine = Origine.Org_6 ;
					rx = 1 ;
					ry = 1 ;
					break;
				case Motrice.Mot_2 :
					origine = Origine.Org_9 ;
					rx = -1 ;
					ry = 1 ;
					break;
				case Motrice.Mot_3 :
					origine = Origine.Org_7 ;
					rx = -1 ;
					ry = -1 ;
					break;
				default :
					origine = Origine.Org_4 ;
					rx = 1 ;
					ry = -1 ;
					break;
				}
				// After this reset, only a BASE Post entry can give a gousset profile a base
				// vertex before rotation runs.
				_base = -1 ;
			}
			else {
				gousset = false ;
				// An origin that is already positive, for instance from an earlier call, is kept
				// for non-gousset profiles.
				if ( (int) origine <= 0 ) origine = (Origine) Convert.ToInt32 ( org_def [ ind_cat ] - 48 ) ;
			}
			switch ( prf_def [ ind_cat ] ) {
			case 'X' : sym_x = (char) 1 ; break ;
			case 'Y' : sym_y = (char) 1 ; break ;
			case 'R' : sym_y = sym_x = (char) 1 ; break ;
			}
			string val = "" ;
			if ( bReadHead ( "SC", ref val) ) sc = Base.Tools.ConversionFunctions.StringToDouble ( val );
			if ( bReadHead ( "SP", ref val) ) sp = Base.Tools.ConversionFunctions.StringToDouble ( val );
			if ( bReadHead ( "SL", ref val) ) sl = Base.Tools.ConversionFunctions.StringToDouble ( val );
			if ( bReadHead ( "SRS", ref val) ) srs = Base.Tools.ConversionFunctions.StringToDouble ( val );
			if ( bReadHead ( "TEC", ref val) )
				tec = Convert.ToInt32 ( val );
			// ASL falls back to 1 when the header lacks it, while TEC keeps its previous value.
			if ( bReadHead ( "ASL", ref val) )
				asl = Convert.ToInt32 ( val );
			else asl = 1;
			mark_post = pince_post = false ;
			// Entries are applied in order, so a later entry with the same key overrides an
			// earlier one. Because this loop runs after the category defaults, ORG, BASE, SYMX and
			// SYMY override them.
			for ( int k0 = 0 ; k0 < Post.Count ; k0++ ) {
				if ( Post [ k0 ].GetCle() == "ORG" ) origine = (Origine) Convert.ToInt32 ( Post [ k0 ].GetVal () );
				if ( Post [ k0 ].GetCle() == "BASE" ) _base = Convert.ToInt32 ( Post [ k0 ].GetVal () );
				if ( Post [ k0 ].GetCle() == "SYMX" ) sym_x = (char) Convert.ToInt32 ( Post [ k0 ].GetVal () );
				if ( Post [ k0 ].GetCle() == "SYMY" ) sym_y = (char) Convert.ToInt32 ( Post [ k0 ].GetVal () );
				if ( Post [ k0 ].GetCle() == "MAR" ) {
					mark = new CamMark () ;
					val = Post [ k0 ].GetVal() ;
					// The MAR value is split into four fields in the order X, Y, angle, text.
					string [] split = CCam.space_separation ( val, 4, true ) ;
					mark.X = Base.Tools.ConversionFunctions.StringToDouble ( split [ 0 ] );
					mark.Y = Base.Tools.ConversionFunctions.StringToDouble ( split [ 1 ] );
					mark.Angle = Base.Tools.ConversionFunctions.StringToDouble ( split [ 2 ] );
					mark.niv = niveau_reel ( mark_niv );
					mark.Text = split [ 3 ] ;
					//-----------
					mark_post = true ;
				}
				if ( Post [ k0 ].GetCle() == "PINCE" ) {
					pince_post = true ;
					// The appended '/' closes the last field. For "10/20" with nbvert 3, vpince[0]
					// is 10 and vpince[1] is 20; the loop then finds no more '/' and vpince[2]
					// keeps its old value.
					string str = Post [ k0 ].GetVal ()+ '/';
					i = 0 ;
					int index = 0 ;
					while ( i < nbvert && -1 != ( j = str.IndexOf ( '/', index) ) ) {
						vpince [ i ++ ] = Base.Tools.ConversionFunctions.StringToDouble ( str.Substring ( index, j - index ) );
						index = j + 1 ;
					}
				}
				if ( Post [ k0 ].GetCle() == "PINCEV" ) {
					pince_post = true ;
					string str = Post [ k0 ].GetVal ()+ '/';
					i = 0 ;
					int index = 0 ;
					while ( i < nbhorz && -1 != ( j = str.IndexOf ( '/', index) ) ) {
						hpince [ i ++ ] = Base.Tools.ConversionFunctions.StringToDouble ( str.Substring ( index, j - index ) );
						index = j + 1 ;
					}
				}
			}
			// Mirroring the origin and computing the rotation must come before the element loops,
			// which read alpha, calc, dx_rot and dy_rot through calcul_coordonnees.
			if ( gousset ) {
				if ( (int) sym_x != 0 ) ajuste_origine ();
				rotation ( true, 0 );
			}
			for ( i = 0 ; i < Outline.Count ; i++ ) {
				calcul_coordonnees ( Outline [ i ], post ) ;
				if ( Outline [ i ].Radius != 0 ) calcul_arc ( Outline [ i ] ) ;
			}
			for ( i = 0 ; i < Inline.Count ; i++ ) {
				calcul_coordonnees ( Inline [ i ], post ) ;
				if ( Inline [ i ].Radius != 0 ) calcul_arc ( Inline [ i ] ) ;
			}
			List < CamHole > tmpPercage = new List < CamHole > () ;

			//Manage Hole
			//-----------
			for ( i = 0 ; i < Hole.Count ; i ++ ) {
				// Removing with i-- makes the next pass revisit index i, which now holds the
				// following hole.
				if (deleteWrongStateElement && controle && (int) Hole[i].Status > 0 ) {
					Hole.RemoveAt(i--);
					continue ;
				}

				niv = Hole [ i ].niv ;
				x = Hole [ i ].X ;
				y = Hole [ i ].Y ;
				z = Hole [ i ].Z ;
				calcul_coordonnees ( ref niv, ref x, ref y, ref z, post ) ;
				Hole[i].niv = niv ;
				Hole[i].X = x ;
				Hole[i].Y = y ;
				Hole[i].Z = z ;
				// After calcul_coordonnees with post, niv is already the level remapped by
				// niveau_reel. For example, with only sym_x set, level 0, V1 = 30 and alpha = 0,
				// V1 becomes −30 and the XOR branch adds 0.
				if ( post )
				{
					if ( Hole [ i ].Type == CamHoleType.P_OBLONG ) {
						if ( (int) Hole [ i ].niv == 0 && ( (int) sym_x != 0 ) ) Hole [ i ].V1 *= -1 ;
						if ( (int) Hole [ i ].niv == 0 && ( (int) sym_y != 0 ) ) Hole [ i ].V1 = 180 - Hole [ i ].V1 ;
						if ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) Hole [ i ].V1 += alpha * 180 / System.Math.PI;
						else Hole [ i ].V1 -= alpha * 180 / System.Math.PI;
					}
					if ( Hole [ i ].Type == CamHoleType.P_RECT ) {
						if ( (int) Hole [ i ].niv == 0 && ( (int) sym_x != 0 ) ) Hole [ i ].V2 *= -1 ;
						if ( (int) Hole [ i ].niv == 0 && ( (int) sym_y != 0 ) ) Hole [ i ].V2 = 180 - Hole [ i ].V2 ;
						if ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) Hole [ i ].V2 += alpha * 180 / System.Math.PI;
						else Hole [ i ].V2 -= alpha * 180 / System.Math.PI ;
					}
				}
				// inverse is true when exactly one of "sym_x set" and "motrice is Mot_1 or Mot_2"
				// holds. It decides when Haut and Bas swap on the web faces.
				bool inverse = ( (int) sym_x != 0 ) ^ ( motrice == Motrice.Mot_1 || motrice == Motrice.Mot_2 ) ;
				if ( Shape.NbFace == 2 ) {
					if ( ( (int) Hole [ i ].niv != 0 && ! inverse ) || ( (int) Hole [ i ].niv == 0 && inverse ) ) {
						if ( Hole [ i ].Ref == PercageRef.Haut ) Hole [ i ].Ref = PercageRef.Bas ;
						else if ( Hole [ i ].Ref == PercageRef.Bas ) Hole [ i ].Ref = PercageRef.Haut ;
					}
				}
				else {
					if ( ( ( (int) Hole [ i ].niv == 0 || Hole [ i ].niv == Niveau.AME_ARRIERE ) && inverse )
						|| ( ( Hole [ i ].niv == Niveau.AILE_SUP || Hole [ i ].niv == Niveau.AILE_INF ) && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) ) {
						if ( Hole [ i ].Ref == PercageRef.Haut ) Hole [ i ].Ref = PercageRef.Bas ;
						else if ( Hole [ i ].Ref == PercageRef.Bas ) Hole [ i ].Ref = PercageRef.Haut ;
					}
				}
				// Every kept hole is copied, Hole is rebuilt from those copies, and HoleComparer
				// sets the final order.
				tmpPercage.Add( new CamHole ( Hole [ i ] ) ) ;
			}
			Hole.Clear () ;
			for ( i = 0 ; i < tmpPercage.Count ; i ++ ) Hole.Add ( new CamHole ( tmpPercage [ i ] ) ) ;
			tmpPercage.Clear ()	 ;
			HoleComparer p = new HoleComparer ();	
			Hole.Sort ( p ) ;

			//Manage mark
			//-----------
			for ( i = 0 ; i < Mark.Count ; i ++ ) {
				if (deleteWrongStateElement && controle && (int) Mark[i].Status > 0) {
					Mark.RemoveAt(i--);
					continue;
				}
				calcul_coordonnees ( Mark [ i ], post ) ;
				if ( post )
				{
					// Example: a mark on a nonzero level with sym_y set and Angle 30 becomes 210
					// before the alpha term is applied.
					if ( (int) Mark [ i ].niv == 0 && ( (int) sym_x != 0 ) ) Mark [ i ].Angle *= -1;
					if ( (int) Mark [ i ].niv == 0 && ( (int) sym_y != 0 ) ) Mark [ i ].Angle = 180 - Mark [ i ].Angle ;
					if ( (int) Mark [ i ].niv != 0 && ( (int) sym_y != 0 ) ) Mark [ i ].Angle = 180 + Mark [ i ].Angle ;
					if ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) Mark [ i ].Angle += alpha * 180 / System.Math.PI;
					else Mark [ i ].Angle -= alpha * 180 / System.Math.PI ;
				}
			}

			//Manage fold
			//-----------
			for ( i = 0 ; i < Fold.Count ; i ++ ) {
				// Folds are removed only for the DoNotMachine status.
				if (deleteWrongStateElement && controle && Fold[i].Status == FoldStatus.DoNotMachine) {
					Fold.RemoveAt(i--);
					continue;
				}

				// The original level is saved so that both the start and the end are transformed
				// from it. The fold keeps the level produced by the end transform, and the z
				// results are discarded.
				niv = Fold [ i ].niv ;
				Niveau niv1 = Fold [ i ].niv ;
				double fx = Fold [ i ].StartX ;
				double fy = Fold [ i ].StartY ;
				double fz = Fold [ i ].StartY ;
				calcul_coordonnees ( ref niv1, ref fx, ref fy, ref fz, post ) ;
				Fold [ i ].niv = niv1 ;
				Fold [ i ].StartX = fx ;
				Fold [ i ].StartY = fy ;
				Fold [ i ].niv = niv ;
				niv1 = Fold [ i ].niv ;
				double ex = Fold [ i ].EndX ;
				double ey = Fold [ i ].EndY ;
				double ez = Fold [ i ].EndY ;
				calcul_coordonnees ( ref niv1, ref ex, ref ey, ref ez, post ) ;
				Fold [ i ].niv = niv1 ;
				Fold [ i ].EndX = ex ;
				Fold [ i ].EndY = ey ;
			}
			//Manage path
			//-----------
			for ( i = 0 ; i < Path.Count ; i ++ ) {
				// Paths are never removed, whatever their state.
				calcul_coordonnees ( Path [ i ], post ) ;
				if ( post )
				{
					if ( (int) Path [ i ].niv == 0 && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) {
						Path [ i ].Radius *= -1 ;
						// The part of Chamfer from bit 15 up holds a code in which 2 and 3 are
						// swapped. The value is rebuilt from the low byte plus k << 15, so bits 8
						// to 14 are not kept. For example, k = 2 with low code 1 becomes k = 3
						// with low code 1.
						k = (int) Path [ i ].Chamfer >> 15 ;
						if(k==2)k=3;
						else if(k==3)k=2;
						Path [ i ].Chamfer = ( (PathChamfer) ( ( (int) Path [ i ].Chamfer & 0x00ff ) + ( k << 15) ) ) ;
					}//if
					// Low codes 1 and 2 swap, and other low codes stay as they are. V0 and V1 are
					// exchanged whenever the low byte is nonzero. Continuing the example, (3 <<
					// 15) + 1 becomes (3 << 15) + 2.
					if ( ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) && ( ( (int) Path [ i ].Chamfer & 0x00ff ) != 0 ) ) {
						k = (int) Path [ i ].Chamfer >> 15 ;
						switch ( (int) Path [ i ].Chamfer & 0x00ff ) {
						case 0x0001 :
							Path [ i ].Chamfer = ( (PathChamfer) ( ( k << 15 ) + 0x0002 ) ) ; break ;
						case 0x0002 :
							Path [ i ].Chamfer = ( (PathChamfer) ( ( k << 15 ) + 0x0001 ) ) ; break ;
						}
						x = Path [ i ].V0 ;
						Path [ i ].V0 = Path [ i ].V1 ;
						Path [ i ].V1 = x ;
					}//if
				}//if
			}//for 
			//Manage scribing
			//---------------
			for ( i = 0 ; i < Scribing.Count ; i ++ ) {
				if (deleteWrongStateElement && controle && (int) Scribing[i].Status > 0) {
					Scribing.RemoveAt(i--);
					continue;
				}
				calcul_coordonnees ( Scribing [ i ], post ) ;
				if ( post && (int) Scribing [ i ].niv == 0 && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) Scribing [ i ].Radius *= -1;
			}//for
			//Manage Milling
			//--------------
			for ( i = 0 ; i < Milling.Count ; i++ ) {
				// Milling entries are never removed; only their radius sign changes under
				// single-axis mirroring.
				calcul_coordonnees ( Milling [ i ], post ) ;
				if ( post && (int) Milling [ i ].niv == 0 && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) Milling [ i ].Radius *= -1;
			}//for
			//Manage Reference
			//----------------
			Shape.Reference = origine ;
		}

	//-----------------------------------------------------------------
		public void ajuste_origine ()
	//-----------------------------------------------------------------
		{
			if ( ! gousset ) return ;
			// Mirrors the origin for sym_x on gousset profiles: 1 and 3 swap, 4 and 9 swap, 5 and
			// 8 swap, 6 and 7 swap, and 2 stays 2. Values outside 1 to 9 are left unchanged.
			switch ( (int) origine ) {
			case 1 :
				origine = Origine.Org_3 ;
				break;
			case 2 :
				origine = Origine.Org_2 ;
				break;
			case 3 :
				origine = Origine.Org_1 ;
				break;
			case 4 :
				origine = Origine.Org_9 ;
				break;
			case 5 :
				origine = Origine.Org_8 ;
				break;
			case 6 :
				origine = Origine.Org_7 ;
				break;
			case 7 :
				origine = Origine.Org_6 ;
				break;
			case 8 :
				origine = Origine.Org_5 ;
				break;
			case 9 :
				origine = Origine.Org_4 ;
				break;
			}
		}

	//-----------------------------------------------------------------
		public double x_rotation ( double x, double y )
	//-----------------------------------------------------------------
		{
			// Turns by −alpha about calc, then shifts. With calc (0,0), alpha π/2 and dx_rot 0,
			// the point (0,1) gives 1, so an edge pointing along +Y lands on +X.
			return ( ( x - calc.X ) * Math.Cos ( alpha ) + ( y - calc.Y ) * Math.Sin ( alpha ) + dx_rot ) ;
		}

	//-----------------------------------------------------------------
		public double y_rotation ( double x, double y )
	//-----------------------------------------------------------------
		{
			// Second half of the same turn. For the point (0,1) with alpha π/2 it gives 0 before
			// dy_rot is added.
			return ( ( y - calc.Y ) * Math.Cos ( alpha ) - ( x - calc.X ) * Math.Sin ( alpha ) + dy_rot ) ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( CamContour contour, bool post )
	//-----------------------------------------------------------------
		{
			// The fields are copied into locals, transformed by the ref overload and written back.
			// The core never changes z, so Z is restored unchanged.
			double x = contour.X, y = contour.Y, z = contour.Z ;
			Niveau niv = contour.niv ;
			calcul_coordonnees ( ref niv, ref x, ref y, ref z, post );
			contour.X = x ;
			contour.Y = y ;
			contour.Z = z ;
			contour.niv = niv ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( CamHole hole, bool post )
	//-----------------------------------------------------------------
		{
			double x = hole.X, y = hole.Y, z = hole.Z ;
			Niveau niv = hole.niv ;
			calcul_coordonnees ( ref niv, ref x, ref y, ref z, post );
			hole.X = x ;
			hole.Y = y ;
			hole.Z = z ;
			hole.niv = niv ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( CamMark mark, bool post )
	//-----------------------------------------------------------------
		{
			double x = mark.X, y = mark.Y, z = mark.Z ;
			Niveau niv = mark.niv ;
			calcul_coordonnees ( ref niv, ref x, ref y, ref z, post );
			mark.X = x ;
			mark.Y = y ;
			mark.Z = z ;
			mark.niv = niv ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( CamPath path, bool post )
	//-----------------------------------------------------------------
		{
			double x = path.X, y = path.Y, z = path.Z ;
			Niveau niv = path.niv ;
			calcul_coordonnees ( ref niv, ref x, ref y, ref z, post );
			path.X = x ;
			path.Y = y ;
			path.Z = z ;
			path.niv = niv ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( ref Niveau niv, ref double x, ref double y, ref double z )
	//-----------------------------------------------------------------
		{
			// post defaults to true here, so levels are remapped and axes mirrored.
			calcul_coordonnees ( ref niv, ref x, ref y, ref z, true ) ;
		}

	//-----------------------------------------------------------------
		public void calcul_coordonnees ( ref Niveau niv, ref double x, ref double y, ref double z, bool post )
	//-----------------------------------------------------------------
		{
			double xt = 0, yt = 0 ;
			// Only gousset profiles are rotated; other profiles keep their raw X and Y before
			// yz_ref.
			if ( gousset ) {
				xt = x_rotation ( x, y ) ;
				yt = y_rotation ( x, y ) ;
			}
			else {
				xt = x ;
				yt = y ;
			}
			yt = yz_ref ( Shape.Reference, origine, yt, z, niv ) ;
			if ( post ) {
				// The level is remapped first, so the mirror tests below see the machine level
				// rather than the drawing level.
				niv = niveau_reel ( niv ) ;
				// X mirrors across the length when exactly one of "sym_y set" and "motrice is
				// Mot_2 or Mot_3" holds. With Length 1000 and xt 200, that gives 800.
				if ( ( (int) sym_y != 0 ) ^ ( motrice == Motrice.Mot_2 || motrice == Motrice.Mot_3 ) ) xt = Shape.Length - xt ;
				if ( Shape.NbFace == 2 ) {
					if ( niv == Niveau.AILE_SUP && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) yt *= -1 ;
					if ( (int) niv == 0 && ( ( (int) sym_x != 0 ) ^ ( motrice == Motrice.Mot_3 || motrice == Motrice.Mot_4 ) ) ) yt *= -1 ;
				}
				else {
					if ( ( niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF ) && ( ( (int) sym_x != 0 ) ^ ( (int) sym_y != 0 ) ) ) yt *= -1 ;
					// On profiles with three or more faces, web levels flip Y when exactly one of
					// "sym_x set" and "motrice is Mot_3 or Mot_4" holds. Flange levels flip Y when
					// exactly one symmetry flag is set.
					if ( (int) niv == 0 || niv == Niveau.AME_ARRIERE ) if ( ( (int) sym_x != 0 ) ^ ( motrice == Motrice.Mot_3 || motrice == Motrice.Mot_4 ) ) yt *= -1 ;
				}
			}
			x = xt ;
			y = yt ;
		}

	//-----------------------------------------------------------------
		public Niveau niveau_reel ( Niveau niv )
	//-----------------------------------------------------------------
		{
			// return niv approprié au sens machine
			Niveau vtmp = niv;
			// Two-face profiles swap level 0 with AILE_SUP when exactly one of "sym_x set" and
			// "motrice is Mot_1 or Mot_2" holds. AILE_SUP becomes AME.
			if ( Shape.NbFace == 2 ) {
				if ( ( (int) sym_x != 0 ) ^ ( ( motrice == Motrice.Mot_1 ) || ( motrice == Motrice.Mot_2 ) ) )  {
					if ( (int) niv == 0 ) vtmp = Niveau.AILE_SUP ;
					else if ( niv == Niveau.AILE_SUP ) vtmp = Niveau.AME ;
				}
			}
			else {
				if ( (int) sym_x != 0 ) {
					int nbFace = Shape.NbFace ;
					if ( nbFace == 3 || nbFace == 4 ) {
						if ( nbFace == 4 ) {
							if ( (int) niv == 0 ) vtmp = Niveau.AME_ARRIERE ;
							else if ( niv == Niveau.AME_ARRIERE ) vtmp = Niveau.AME ;
						}
						// This switch tests the original niv. The web swap above and this flange
						// swap therefore act on the same input and never on each other's result.
						switch ( niv ) {
							case Niveau.AILE_SUP :
								vtmp = Niveau.AILE_INF ;
								break ;
							case Niveau.AILE_INF :
								vtmp = Niveau.AILE_SUP ;
								break ;
						}
					}
				}
				// This step reads vtmp. With both flags set on a four-face profile, level 0
				// becomes AME_ARRIERE above and then AME here.
				if ( (int) sym_y != 0 && Shape.NbFace == 4 ) {
					if ( (int) vtmp == 0 ) vtmp = Niveau.AME_ARRIERE ;
					else if ( vtmp == Niveau.AME_ARRIERE ) vtmp = Niveau.AME ;
				}
			}
			return ( vtmp ) ;
		}

	//-----------------------------------------------------------------
		public void calcul_arc ( Niveau niv, ref double sangle, ref double eangle )
	//-----------------------------------------------------------------
		{
			// Uses the current alpha and symmetry flags, so it must run after initialise_postcam
			// has set them.
			calcul_arc ( alpha, ( (int) sym_x ), ( (int) sym_y ), niv, ref sangle, ref eangle );
		}

	//-----------------------------------------------------------------
		public static void calcul_arc ( double alpha, int sym_x, int sym_y, Niveau niv, ref double sangle, ref double eangle )
	//-----------------------------------------------------------------
		{
			double tmp;
			// Both angles first lose alpha in degrees, then tmp picks the new end angle for the
			// mirror case. On level 0 with alpha 0 and start 30, end 90: sym_x alone gives
			// 270..330, sym_y alone gives 90..150, and both give 210..270.
			sangle = ( sangle - alpha * 180 / Math.PI );
			eangle = ( eangle - alpha * 180 / Math.PI );
			tmp = eangle ;
			if ( (int) niv == 0 ) {
				if ( sym_y != 0 && sym_x == 0 ) tmp = 180 - sangle;
				if ( sym_x != 0 && sym_y == 0 ) tmp = 360 - sangle;
				if ( sym_x != 0 && sym_y != 0 ) tmp = 180 + eangle;
			}
			else {
				if ( sym_y != 0 && sym_x == 0 ) tmp = 180 + eangle;
				if ( sym_x != 0 && sym_y != 0 ) tmp = 180 + eangle;
			}
			// The new start is the new end minus the original sweep, so the sweep is kept before
			// both angles are normalized.
			double ls = tmp - ( eangle - sangle ) ;
			eangle = modulo360 ( tmp ) ;
			sangle = modulo360 ( ls ) ;
		}

	//-----------------------------------------------------------------
		public static void calcul_arc ( CamContour contour, double alpha, int sym_x, int sym_y )
	//-----------------------------------------------------------------
		{
			double sangle = contour.StartAngle ;
			double eangle = contour.EndAngle ;
			calcul_arc ( alpha, sym_x, sym_y, contour.niv, ref sangle, ref eangle );
			contour.StartAngle = sangle ;
			contour.EndAngle = eangle ;
		}

	//-----------------------------------------------------------------
		public void calcul_arc ( CamContour contour )
	//-----------------------------------------------------------------
		{
			double sangle = contour.StartAngle ;
			double eangle = contour.EndAngle ;
			calcul_arc ( contour.niv, ref sangle, ref eangle );
			contour.StartAngle = sangle ;
			// An end of 360 that the transform returns as 0 is kept at 360, so such an arc does
			// not collapse.
			contour.EndAngle = ( contour.EndAngle == 360 && eangle == 0 ) ? 360 : eangle ;
		}


	//-----------------------------------------------------------------
		public void decale_base ()
	//-----------------------------------------------------------------
		{
			int firstR ;
			do {
				// m_base moves to the next index. It jumps back to 0 when it passes the end or
				// lands on a vertex whose level is not 0. For Count 4 and m_base 3, it becomes 0
				// and firstR becomes 1.
				if ( ++ m_base >= Outline.Count || (int) Outline [ m_base ].niv != 0 ) m_base = 0 ;
				if ( m_base == Outline.Count - 1 ) firstR = 0 ;
				else firstR = m_base + 1 ;
			} while ( Outline [ firstR ].Radius != 0 || Outline [ m_base ].Radius != 0 ) ;
		}

	//-----------------------------------------------------------------
		private bool equation_droite ( double x1, double y1, double x2, double y2, ref double a, ref double b )
	//-----------------------------------------------------------------
		{
			// Returns y = a·x + b. For (0,1) and (2,5), a is 2 and b is (0·5 − 2·1)/(0 − 2) = 1.
			if ( x1 - x2 != 0 ) {
				a = ( y1 - y2 ) / ( x1 - x2 ) ;
				b = ( x1 * y2 - x2 * y1 ) / ( x1 - x2 ) ;
				return true ;
			}
			// A vertical line returns false, with a = −99999 as a marker and b holding its x.
			a = -99999 ;
			b = x1 ;
			return false ;
		}

	//-----------------------------------------------------------------
		private bool intersection_droites ( double a1, double b1, double a2, double b2, ref double x, ref double y )
	//-----------------------------------------------------------------
		{
			// Equal slopes, including two vertical lines, count as no intersection, and x and y
			// are left untouched.
			if ( a1 == a2 ) return false ;
			// A vertical first line fixes x at b1 and takes y from the second line; the next
			// branch mirrors this.
			if ( a1 == -99999 ) {
				x = b1 ;
				y = a2 * b1 + b2 ;
				return true ;
			}
			if ( a2 == -99999 ) {
				x = b2 ;
				y = a1 * b2 + b1 ;
				return true ;
			}
			// For a1 = 2, b1 = 1, a2 = −1, b2 = 4: x = 3/3 = 1 and y = (8 + 1)/3 = 3, which lies
			// on both lines.
			x = ( b2 - b1 ) / ( a1 - a2 ) ;
			y = ( a1 * b2 - b1 * a2 ) / ( a1 - a2 ) ;
			return true ;
		}

	//-----------------------------------------------------------------
		private bool point_entre ( double x1, double y1, double x2, double y2, double x, double y )
	//-----------------------------------------------------------------
		{
			// True when the vectors from (x,y) to the two ends point in opposing directions. For
			// ends (0,0) and (2,0), the point (1,0) gives −1 and so is between them.
			return ( ( x1 - x ) * ( x2 - x ) + ( y1 - y ) * ( y2 - y ) < 0 ) ;
		}
		
		private struct Coord {
			private double m_x;
			private double m_y;
			public double x {
				get { return m_x; }
				set { m_x = value; }
			}
			public double y {
				get { return m_y; }
				set { m_y = value; }
			}
		}
		
	}//class
}//namespace
