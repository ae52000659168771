using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ElnoRa.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
	[DebuggerNonUserCode]
	internal partial class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null ? 0 : 1) == 0)
				{
					resourceMan = new ResourceManager(cp.eab(27927), typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Icon _lock => (Icon)ResourceManager.GetObject(cp.eab(28150), resourceCulture);

		internal static Icon Aborted16 => (Icon)ResourceManager.GetObject(cp.eab(28108), resourceCulture);

		internal static Icon About => (Icon)ResourceManager.GetObject(cp.eab(28068), resourceCulture);

		internal static Icon Activate16_16 => (Icon)ResourceManager.GetObject(cp.eab(28090), resourceCulture);

		internal static Icon actualiser_stock => (Icon)ResourceManager.GetObject(cp.eab(28040), resourceCulture);

		internal static Icon AddIco => (Icon)ResourceManager.GetObject(cp.eab(28059), resourceCulture);

		internal static Icon affaire_standard => (Icon)ResourceManager.GetObject(cp.eab(27754), resourceCulture);

		internal static Icon affaires_catalogue => (Icon)ResourceManager.GetObject(cp.eab(27761), resourceCulture);

		internal static Icon AnyPartialQty_16 => (Icon)ResourceManager.GetObject(cp.eab(27714), resourceCulture);

		internal static Bitmap Archivage_archive => (Bitmap)ResourceManager.GetObject(cp.eab(27733), resourceCulture);

		internal static Bitmap Archivage_en_cours => (Bitmap)ResourceManager.GetObject(cp.eab(27687), resourceCulture);

		internal static Icon ArrowInput => (Icon)ResourceManager.GetObject(cp.eab(27656), resourceCulture);

		internal static Icon ArrowOutput => (Icon)ResourceManager.GetObject(cp.eab(27888), resourceCulture);

		internal static Icon Assembly16 => (Icon)ResourceManager.GetObject(cp.eab(27852), resourceCulture);

		internal static Icon BarInTwo => (Icon)ResourceManager.GetObject(cp.eab(27865), resourceCulture);

		internal static Icon BeamNesting => (Icon)ResourceManager.GetObject(cp.eab(27856), resourceCulture);

		internal static Icon blueprint16 => (Icon)ResourceManager.GetObject(cp.eab(27820), resourceCulture);

		internal static Icon BlueprintHold => (Icon)ResourceManager.GetObject(cp.eab(27832), resourceCulture);

		internal static Icon btn3DCutting_Icon => (Icon)ResourceManager.GetObject(cp.eab(27830), resourceCulture);

		internal static Bitmap btnNext_HoverImage => (Bitmap)ResourceManager.GetObject(cp.eab(27792), resourceCulture);

		internal static Bitmap btnNext_Image => (Bitmap)ResourceManager.GetObject(cp.eab(37733), resourceCulture);

		internal static Bitmap btnPrevious_HoverImage => (Bitmap)ResourceManager.GetObject(cp.eab(37747), resourceCulture);

		internal static Bitmap btnPrevious_Image => (Bitmap)ResourceManager.GetObject(cp.eab(37720), resourceCulture);

		internal static Icon Bundle => (Icon)ResourceManager.GetObject(cp.eab(37667), resourceCulture);

		internal static Icon Button_Green32x32 => (Icon)ResourceManager.GetObject(cp.eab(37694), resourceCulture);

		internal static Icon Button_Grey32x32 => (Icon)ResourceManager.GetObject(cp.eab(37648), resourceCulture);

		internal static Icon Button_Red32x32 => (Icon)ResourceManager.GetObject(cp.eab(37862), resourceCulture);

		internal static Bitmap Camembert_30_1_1tier => (Bitmap)ResourceManager.GetObject(cp.eab(37878), resourceCulture);

		internal static Bitmap Camembert_30_2tiers => (Bitmap)ResourceManager.GetObject(cp.eab(37845), resourceCulture);

		internal static Bitmap Camembert_30grise => (Bitmap)ResourceManager.GetObject(cp.eab(37769), resourceCulture);

		internal static Bitmap Camembert_30plein => (Bitmap)ResourceManager.GetObject(cp.eab(37787), resourceCulture);

		internal static Bitmap Camembert_30vide => (Bitmap)ResourceManager.GetObject(cp.eab(37474), resourceCulture);

		internal static Icon Carriage_Incoming => (Icon)ResourceManager.GetObject(cp.eab(37574), resourceCulture);

		internal static Icon Carriage_Outgoing => (Icon)ResourceManager.GetObject(cp.eab(37544), resourceCulture);

		internal static Icon chanf_0 => (Icon)ResourceManager.GetObject(cp.eab(37552), resourceCulture);

		internal static Icon chanf_1 => (Icon)ResourceManager.GetObject(cp.eab(37521), resourceCulture);

		internal static Icon chanf_2 => (Icon)ResourceManager.GetObject(cp.eab(37225), resourceCulture);

		internal static Icon chanf_3 => (Icon)ResourceManager.GetObject(cp.eab(37217), resourceCulture);

		internal static Icon chanf_4 => (Icon)ResourceManager.GetObject(cp.eab(37241), resourceCulture);

		internal static Icon chanf_5 => (Icon)ResourceManager.GetObject(cp.eab(37233), resourceCulture);

		internal static Icon chanf_6 => (Icon)ResourceManager.GetObject(cp.eab(37185), resourceCulture);

		internal static Icon CncSent32 => (Icon)ResourceManager.GetObject(cp.eab(37209), resourceCulture);

		internal static Icon control_imbrication => (Icon)ResourceManager.GetObject(cp.eab(37203), resourceCulture);

		internal static Icon Controle_colis => (Icon)ResourceManager.GetObject(cp.eab(37176), resourceCulture);

		internal static Icon Controle_expedition => (Icon)ResourceManager.GetObject(cp.eab(37129), resourceCulture);

		internal static Icon Controle_transport => (Icon)ResourceManager.GetObject(cp.eab(37149), resourceCulture);

		internal static Icon CutToLength_16x16 => (Icon)ResourceManager.GetObject(cp.eab(37347), resourceCulture);

		internal static Icon DataTypeAutomatic => (Icon)ResourceManager.GetObject(cp.eab(37337), resourceCulture);

		internal static Icon DataTypeManual => (Icon)ResourceManager.GetObject(cp.eab(36876), resourceCulture);

		internal static Icon Delayed => (Icon)ResourceManager.GetObject(cp.eab(36887), resourceCulture);

		internal static Icon Delivered16x16 => (Icon)ResourceManager.GetObject(cp.eab(37103), resourceCulture);

		internal static Icon Diagrammede_gantt => (Icon)ResourceManager.GetObject(cp.eab(37116), resourceCulture);

		internal static Icon Dimension_commerciale => (Icon)ResourceManager.GetObject(cp.eab(37070), resourceCulture);

		internal static Icon DocViewer_16x16 => (Icon)ResourceManager.GetObject(cp.eab(37076), resourceCulture);

		internal static Icon DownArrow => (Icon)ResourceManager.GetObject(cp.eab(38734), resourceCulture);

		internal static Icon EmployeeMoodBad => (Icon)ResourceManager.GetObject(cp.eab(38744), resourceCulture);

		internal static Icon EmployeeMoodGood => (Icon)ResourceManager.GetObject(cp.eab(38696), resourceCulture);

		internal static Icon EmployeeMoodHappy => (Icon)ResourceManager.GetObject(cp.eab(38715), resourceCulture);

		internal static Icon EmployeeMoodHuffy => (Icon)ResourceManager.GetObject(cp.eab(38669), resourceCulture);

		internal static Icon EmployeeMoodUndefined => (Icon)ResourceManager.GetObject(cp.eab(38673), resourceCulture);

		internal static Icon empty => (Icon)ResourceManager.GetObject(cp.eab(38887), resourceCulture);

		internal static Icon Error_Import => (Icon)ResourceManager.GetObject(cp.eab(38909), resourceCulture);

		internal static Icon Error_Import_OK => (Icon)ResourceManager.GetObject(cp.eab(38816), resourceCulture);

		internal static Icon Error16x16 => (Icon)ResourceManager.GetObject(cp.eab(38832), resourceCulture);

		internal static Icon ErrorState => (Icon)ResourceManager.GetObject(cp.eab(38797), resourceCulture);

		internal static Icon Feedback => (Icon)ResourceManager.GetObject(cp.eab(38808), resourceCulture);

		internal static Icon FilSta__Unknown => (Icon)ResourceManager.GetObject(cp.eab(38803), resourceCulture);

		internal static Icon FilSta_0Default => (Icon)ResourceManager.GetObject(cp.eab(38527), resourceCulture);

		internal static Icon FilSta_1Entry => (Icon)ResourceManager.GetObject(cp.eab(38479), resourceCulture);

		internal static Icon FilSta_2ATD => (Icon)ResourceManager.GetObject(cp.eab(38493), resourceCulture);

		internal static Icon FilSta_3Result => (Icon)ResourceManager.GetObject(cp.eab(38176), resourceCulture);

		internal static Icon FinishedPartBoth => (Icon)ResourceManager.GetObject(cp.eab(38193), resourceCulture);

		internal static Icon GrayNormal => (Icon)ResourceManager.GetObject(cp.eab(38144), resourceCulture);

		internal static Icon Haut => (Icon)ResourceManager.GetObject(cp.eab(38173), resourceCulture);

		internal static Icon Import => (Icon)ResourceManager.GetObject(cp.eab(38160), resourceCulture);

		internal static Icon Import_fichier => (Icon)ResourceManager.GetObject(cp.eab(38395), resourceCulture);

		internal static Icon Information16x16 => (Icon)ResourceManager.GetObject(cp.eab(38344), resourceCulture);

		internal static Icon InHandling => (Icon)ResourceManager.GetObject(cp.eab(38363), resourceCulture);

		internal static Icon InProduction => (Icon)ResourceManager.GetObject(cp.eab(38356), resourceCulture);

		internal static Icon Ko16 => (Icon)ResourceManager.GetObject(cp.eab(38307), resourceCulture);

		internal static Icon LISTS_TABS___Assembly => (Icon)ResourceManager.GetObject(cp.eab(38332), resourceCulture);

		internal static Icon LISTS_TABS___Master_part => (Icon)ResourceManager.GetObject(cp.eab(38274), resourceCulture);

		internal static Icon LISTS_TABS___Part_Component => (Icon)ResourceManager.GetObject(cp.eab(37917), resourceCulture);

		internal static Icon LISTS_TABS_Normal_part => (Icon)ResourceManager.GetObject(cp.eab(38137), resourceCulture);

		internal static Icon LISTS_TABS_Part_with_drawing_CAM => (Icon)ResourceManager.GetObject(cp.eab(38094), resourceCulture);

		internal static Icon LISTS_TABS_Part_with_rotation => (Icon)ResourceManager.GetObject(cp.eab(38049), resourceCulture);

		internal static Icon LISTS_TABS_Part_with_X_symetry => (Icon)ResourceManager.GetObject(cp.eab(38031), resourceCulture);

		internal static Icon LISTS_TABS_Part_with_Y_symetry => (Icon)ResourceManager.GetObject(cp.eab(39788), resourceCulture);

		internal static Icon LISTS_TABS_Phase => (Icon)ResourceManager.GetObject(cp.eab(39757), resourceCulture);

		internal static Icon Managed_with_GUID => (Icon)ResourceManager.GetObject(cp.eab(39772), resourceCulture);

		internal static Icon MasterPartBoth => (Icon)ResourceManager.GetObject(cp.eab(39737), resourceCulture);

		internal static Icon MEB_MET => (Icon)ResourceManager.GetObject(cp.eab(39847), resourceCulture);

		internal static Icon mise_en_barre_control => (Icon)ResourceManager.GetObject(cp.eab(39863), resourceCulture);

		internal static Icon mise_en_tole_control => (Icon)ResourceManager.GetObject(cp.eab(39837), resourceCulture);

		internal static Icon Nester_16x16 => (Icon)ResourceManager.GetObject(cp.eab(39520), resourceCulture);

		internal static Icon nesting_small_black => (Icon)ResourceManager.GetObject(cp.eab(39543), resourceCulture);

		internal static Icon Ok16 => (Icon)ResourceManager.GetObject(cp.eab(39515), resourceCulture);

		internal static Icon Ok16x16 => (Icon)ResourceManager.GetObject(cp.eab(39518), resourceCulture);

		internal static Icon OkState => (Icon)ResourceManager.GetObject(cp.eab(39510), resourceCulture);

		internal static Icon OkUser16x16 => (Icon)ResourceManager.GetObject(cp.eab(39459), resourceCulture);

		internal static Icon Package_16x16 => (Icon)ResourceManager.GetObject(cp.eab(39487), resourceCulture);

		internal static Icon PackingCut => (Icon)ResourceManager.GetObject(cp.eab(39428), resourceCulture);

		internal static Icon Paperclip => (Icon)ResourceManager.GetObject(cp.eab(39662), resourceCulture);

		internal static Icon Paperclip32x32 => (Icon)ResourceManager.GetObject(cp.eab(39672), resourceCulture);

		internal static Icon Part_Anomaly => (Icon)ResourceManager.GetObject(cp.eab(39625), resourceCulture);

		internal static Icon Part_Error => (Icon)ResourceManager.GetObject(cp.eab(39620), resourceCulture);

		internal static Icon Part_Exported => (Icon)ResourceManager.GetObject(cp.eab(39592), resourceCulture);

		internal static Icon Part_NotExported => (Icon)ResourceManager.GetObject(cp.eab(39605), resourceCulture);

		internal static Icon part_small => (Icon)ResourceManager.GetObject(cp.eab(39581), resourceCulture);

		internal static Icon Part16 => (Icon)ResourceManager.GetObject(cp.eab(39574), resourceCulture);

		internal static Icon Partial => (Icon)ResourceManager.GetObject(cp.eab(39265), resourceCulture);

		internal static Icon Parts => (Icon)ResourceManager.GetObject(cp.eab(39289), resourceCulture);

		internal static Icon PathFinder_16x16 => (Icon)ResourceManager.GetObject(cp.eab(39247), resourceCulture);

		internal static Bitmap PauseChecking_32 => (Bitmap)ResourceManager.GetObject(cp.eab(39262), resourceCulture);

		internal static Icon PDE_TYP_1_BAR => (Icon)ResourceManager.GetObject(cp.eab(39201), resourceCulture);

		internal static Icon PDE_TYP_100_FBK_NOT_PLM => (Icon)ResourceManager.GetObject(cp.eab(39231), resourceCulture);

		internal static Icon PDE_TYP_2_PART => (Icon)ResourceManager.GetObject(cp.eab(39175), resourceCulture);

		internal static Icon PDE_TYP_3_BAR_BUNDLE => (Icon)ResourceManager.GetObject(cp.eab(39188), resourceCulture);

		internal static Icon PDE_TYP_4_STOCK_ITEM => (Icon)ResourceManager.GetObject(cp.eab(39419), resourceCulture);

		internal static Icon PDE_TYP_5_PART_BUNDLE => (Icon)ResourceManager.GetObject(cp.eab(39360), resourceCulture);

		internal static Icon PDE_TYP_6_BAR_PACK => (Icon)ResourceManager.GetObject(cp.eab(39347), resourceCulture);

		internal static Icon PDE_TYP_6_BAR_PACK32 => (Icon)ResourceManager.GetObject(cp.eab(39300), resourceCulture);

		internal static Icon PlanningChecking16 => (Icon)ResourceManager.GetObject(cp.eab(39019), resourceCulture);

		internal static Icon PlanningProjectStateError => (Icon)ResourceManager.GetObject(cp.eab(39036), resourceCulture);

		internal static Icon PlanningProjectStateOk => (Icon)ResourceManager.GetObject(cp.eab(38982), resourceCulture);

		internal static Icon PlanningProjectStateWarning => (Icon)ResourceManager.GetObject(cp.eab(38959), resourceCulture);

		internal static Icon PlateNesting => (Icon)ResourceManager.GetObject(cp.eab(38923), resourceCulture);

		internal static Icon Prepared16x16 => (Icon)ResourceManager.GetObject(cp.eab(38918), resourceCulture);

		internal static Icon PriorityHigh16x16 => (Icon)ResourceManager.GetObject(cp.eab(38932), resourceCulture);

		internal static Icon PriorityLow16x16 => (Icon)ResourceManager.GetObject(cp.eab(39142), resourceCulture);

		internal static Icon PriorityNormal16x16 => (Icon)ResourceManager.GetObject(cp.eab(39113), resourceCulture);

		internal static Icon Product_16x16 => (Icon)ResourceManager.GetObject(cp.eab(39133), resourceCulture);

		internal static Icon Project_Locked => (Icon)ResourceManager.GetObject(cp.eab(39083), resourceCulture);

		internal static Icon Ready16 => (Icon)ResourceManager.GetObject(cp.eab(39096), resourceCulture);

		internal static Bitmap RecordChecking_32 => (Bitmap)ResourceManager.GetObject(cp.eab(39088), resourceCulture);

		internal static Icon RemoveIco => (Icon)ResourceManager.GetObject(cp.eab(39042), resourceCulture);

		internal static Icon Riblon16x16 => (Icon)ResourceManager.GetObject(cp.eab(39068), resourceCulture);

		internal static Icon SELECTION_PROCESS_Processing => (Icon)ResourceManager.GetObject(cp.eab(40808), resourceCulture);

		internal static Icon SELECTION_PROCESS_Processingx16 => (Icon)ResourceManager.GetObject(cp.eab(40823), resourceCulture);

		internal static Icon SELECTION_PROCESS_Send_to_fabrication => (Icon)ResourceManager.GetObject(cp.eab(40737), resourceCulture);

		internal static Icon SEND_TO_FABRICATION => (Icon)ResourceManager.GetObject(cp.eab(40711), resourceCulture);

		internal static Icon Sent16 => (Icon)ResourceManager.GetObject(cp.eab(40939), resourceCulture);

		internal static Icon Sent16x16 => (Icon)ResourceManager.GetObject(cp.eab(40928), resourceCulture);

		internal static Icon site => (Icon)ResourceManager.GetObject(cp.eab(40956), resourceCulture);

		internal static Bitmap SpInfoDefaultImage => (Bitmap)ResourceManager.GetObject(cp.eab(40947), resourceCulture);

		internal static Icon Stock_Anomaly => (Icon)ResourceManager.GetObject(cp.eab(40900), resourceCulture);

		internal static Icon Stock_Created => (Icon)ResourceManager.GetObject(cp.eab(40914), resourceCulture);

		internal static Icon Stock_NextStep => (Icon)ResourceManager.GetObject(cp.eab(40864), resourceCulture);

		internal static Icon Style => (Icon)ResourceManager.GetObject(cp.eab(40881), resourceCulture);

		internal static Icon SubContracting => (Icon)ResourceManager.GetObject(cp.eab(40887), resourceCulture);

		internal static Icon SubExt_16 => (Icon)ResourceManager.GetObject(cp.eab(40836), resourceCulture);

		internal static Icon SubInt_16 => (Icon)ResourceManager.GetObject(cp.eab(40862), resourceCulture);

		internal static Icon SubIntExt_16 => (Icon)ResourceManager.GetObject(cp.eab(40552), resourceCulture);

		internal static Icon TeamViewer_32x32 => (Icon)ResourceManager.GetObject(cp.eab(40561), resourceCulture);

		internal static Icon Thresholds => (Icon)ResourceManager.GetObject(cp.eab(40512), resourceCulture);

		internal static Icon Trad_Allemand => (Icon)ResourceManager.GetObject(cp.eab(40541), resourceCulture);

		internal static Icon Trad_Anglais => (Icon)ResourceManager.GetObject(cp.eab(40491), resourceCulture);

		internal static Icon Trad_Chinois => (Icon)ResourceManager.GetObject(cp.eab(40486), resourceCulture);

		internal static Icon Trad_Coreen => (Icon)ResourceManager.GetObject(cp.eab(40501), resourceCulture);

		internal static Icon Trad_Espagnol => (Icon)ResourceManager.GetObject(cp.eab(40449), resourceCulture);

		internal static Icon Trad_Francais => (Icon)ResourceManager.GetObject(cp.eab(40479), resourceCulture);

		internal static Icon Trad_Hollandais => (Icon)ResourceManager.GetObject(cp.eab(40685), resourceCulture);

		internal static Icon Trad_Italien => (Icon)ResourceManager.GetObject(cp.eab(40701), resourceCulture);

		internal static Icon Trad_Polonais => (Icon)ResourceManager.GetObject(cp.eab(40648), resourceCulture);

		internal static Icon Trad_Portugais => (Icon)ResourceManager.GetObject(cp.eab(40646), resourceCulture);

		internal static Icon Trad_Russe => (Icon)ResourceManager.GetObject(cp.eab(40663), resourceCulture);

		internal static Icon Translator => (Icon)ResourceManager.GetObject(cp.eab(40608), resourceCulture);

		internal static Bitmap tshadowdown => (Bitmap)ResourceManager.GetObject(cp.eab(40637), resourceCulture);

		internal static Bitmap tshadowdownleft => (Bitmap)ResourceManager.GetObject(cp.eab(40585), resourceCulture);

		internal static Bitmap tshadowdownright => (Bitmap)ResourceManager.GetObject(cp.eab(40601), resourceCulture);

		internal static Bitmap tshadowright => (Bitmap)ResourceManager.GetObject(cp.eab(40296), resourceCulture);

		internal static Bitmap tshadowtopright => (Bitmap)ResourceManager.GetObject(cp.eab(40295), resourceCulture);

		internal static Icon UnitedStates => (Icon)ResourceManager.GetObject(cp.eab(40311), resourceCulture);

		internal static Icon UpArrow => (Icon)ResourceManager.GetObject(cp.eab(40260), resourceCulture);

		internal static Icon User => (Icon)ResourceManager.GetObject(cp.eab(40284), resourceCulture);

		internal static Icon User_Translate => (Icon)ResourceManager.GetObject(cp.eab(40275), resourceCulture);

		internal static Icon Userx16 => (Icon)ResourceManager.GetObject(cp.eab(40224), resourceCulture);

		internal static Icon warning => (Icon)ResourceManager.GetObject(cp.eab(40248), resourceCulture);

		internal static Icon Warning16x16 => (Icon)ResourceManager.GetObject(cp.eab(40240), resourceCulture);

		internal static Icon WarningState => (Icon)ResourceManager.GetObject(cp.eab(39967), resourceCulture);

		internal static Icon Workstation => (Icon)ResourceManager.GetObject(cp.eab(33391), resourceCulture);

		internal Resources()
		{
		}
	}
}
