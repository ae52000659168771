using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
namespace Jalvavel.Solrozo.Base{
  public static partial class SolrozoConstants {
    // The offcut drawing's and program list's file extensions the 4.1.2 CAM wrapper (178) names offcut files with (chosen).
    public const string dpr = ".dpr";
    public const string pgmlist = ".pgmlist";
    public const string MinTrapDoorUnload = "UNLO_TRAP_MIN";
    public const string MaxTrapDoorUnload = "UNLO_TRAP_MAX";
    public const int TrapDoorUnloadWidth = 2500;
    public const string PlmTempDirRoot = "SelbeRel";
    public const string SolrozoCamTempDirRoot = "SPSolrozo";
    // The class id of the resource editor's automation object (ARsc34.ActcutRsc), as the 3.6 library creates it.
    public const string RscEditorClass = "ff76b566-fa4f-11dc-8aff-000e0c77e4c8";
    // The drafter's file extensions the 3.7 library (058) opens and saves its part files with: the part file and its
    // ini (the other versions' drafters write the same two literally); the companion file's suffix (Cdpr) nothing shows.
    public static class DrafterExtensions {
      public const string Ini = ".ini";
      public const string Dpr = ".dpr";
      public static string Cdpr => throw new System.NotSupportedException("SolrozoConstants.DrafterExtensions.Cdpr: no part gives its value");
    }
    // The tool description the 3.7 drafter (058) replaces by another cut-hole tool when the workstation lacks it; the 3.5
    // drafter (190) tests the same routine's tool under this name.
    public static class SolrozoTools {
      public const string EmptyDescription = "DECOUPE";
    }
    #region ;;;;;;;;;;;;;;;;;;;;; ToolCodes
    /// <summary>
    /// Each call builds new instances, so callers may change the returned objects without affecting
    /// later calls.
    /// </summary>
    public static class ToolCodes {
      public static List<ActcutToolCodes> GetTurretCodes() {
        return new List<ActcutToolCodes> {
          new Punching(),
          new MilledHole(),
          new Drilling(),
          new Countersink(),
          new Tapping(),
          new Milling(),
          new Pocketing(),
          new Slotted()
        };
      }

      /// <summary>
      /// Only these main codes map to a tool type; any other value gives null. Milling (10002) and
      /// Pocketing (10003) both count as milling.
      /// </summary>
      public static ToolType? GetByMainCode(int mainCode) {
        switch (mainCode) {
          case 10002: case 10003: return ToolType.Milling;
          // Punching and MilledHole share main code 10051, so this case returns Punching for both.
          case 10051: return ToolType.Punching;
          // Drilling and Countersink share main code 10151, so this case returns Drilling for
          // both.
          case 10151: return ToolType.Drilling;
          case 10358: return ToolType.Tapping;
        }
        return null;
      }
      /// <summary>
      /// A tool type with no case here, such as Pointing, gives an empty list, never null.
      /// </summary>
      public static List<ActcutToolCodes> GetByType(ToolType toolType) {
        var result = new List<ActcutToolCodes>();
        switch (toolType) {
          case ToolType.Drilling: 
            result.Add(new Drilling());
            break;
          case ToolType.Punching:
            result.Add(new Punching());
            result.Add(new Slotted());
            result.Add(new Rectangle());
            break;
          case ToolType.Tapping: 
            result.Add(new Tapping());
            break;
          case ToolType.Countersink:
            result.Add(new Countersink());
            break;
          case ToolType.Milling: 
            result.Add(new Milling());
            result.Add(new Pocketing());
            break;
          // Plain Mark comes first, followed by one entry per marking process.
          case ToolType.Marking:
            result.Add(new Mark());
            result.Add(new MarkLaserQ1());
            result.Add(new MarkLaserQ2());
            result.Add(new MarkInkJet());
            result.Add(new MarkPlasma());
            result.Add(new MarkScribing());
            result.Add(new MarkDotMarking());
            break;
        }
        return result;
      }

      public sealed class Unknown : ActcutToolCodes {
        public Unknown() {
          this.MainCode      = MainCodes.Unknown;
          this.ClassToolCode = ClassToolCodes.Unknown;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Unknown;
        }
      }
      public sealed class Chamfer : ActcutToolCodes {
        public Chamfer() {
          this.MainCode      = MainCodes.Chamfer;
          this.ClassToolCode = ClassToolCodes.Chamfer;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Chamfer;
        }
      }
      public sealed class Countersink : ActcutToolCodes {
        public Countersink() {
          this.MainCode        = MainCodes.Countersink; 
          this.ClassToolCode   = ClassToolCodes.Countersink;
          this.Code            = SolrozoConstants.ToolCodes.Codes.Countersink;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Countersink;
          this.DefaultToolCode = DefaultCountersinkToolCode;
        }
      }
      public sealed class Cut : ActcutToolCodes {
        public Cut(){
          this.MainCode      = MainCodes.Cut;
          this.ClassToolCode = ClassToolCodes.Cut;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Cut;
        }
      }
      public sealed class Drilling : ActcutToolCodes {
        public Drilling() {
          this.MainCode        = MainCodes.Drilling;
          this.ClassToolCode   = ClassToolCodes.Drilling;
          this.Code            = SolrozoConstants.ToolCodes.Codes.Drilling;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Drilling;
          this.DefaultToolCode = DefaultDrillingToolCode;
        }
      }
      public sealed class Mark : ActcutToolCodes {
        public Mark() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          // Plain marking has no default tool number of its own, unlike the marking processes
          // below, which derive theirs from the class code.
          this.DefaultToolCode = 0;
          this.ClassToolCode   = ClassToolCodes.Mark;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkScribing: ActcutToolCodes {
        public MarkScribing() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          // The default tool number is the class code minus 30: 32 - 30 = 2. The same rule gives
          // Plasma 3, InkJet 4, LaserQ1 5, LaserQ2 6 and DotMarking 7, which match the values of
          // IniFile.Styles.
          this.DefaultToolCode = ClassToolCodes.MarkScribing - 30;
          this.ClassToolCode   = ClassToolCodes.MarkScribing;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkPlasma: ActcutToolCodes {
        public MarkPlasma() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          this.DefaultToolCode = ClassToolCodes.MarkPlasma - 30;
          this.ClassToolCode   = ClassToolCodes.MarkPlasma;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkLaserQ1 : ActcutToolCodes {
        public MarkLaserQ1() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          this.DefaultToolCode = ClassToolCodes.MarkLaserQ1 - 30;
          this.ClassToolCode   = ClassToolCodes.MarkLaserQ1;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkLaserQ2 : ActcutToolCodes {
        public MarkLaserQ2() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          this.DefaultToolCode = ClassToolCodes.MarkLaserQ2 - 30;
          this.ClassToolCode   = ClassToolCodes.MarkLaserQ2;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkInkJet : ActcutToolCodes {
        public MarkInkJet() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          this.DefaultToolCode = ClassToolCodes.MarkInkJet - 30;
          this.ClassToolCode   = ClassToolCodes.MarkInkJet;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MarkDotMarking : ActcutToolCodes {
        public MarkDotMarking() {
          this.Code            = SolrozoConstants.ToolCodes.Codes.Mark;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Marking;
          this.DefaultToolCode = ClassToolCodes.MarkDotMarking - 30;
          this.ClassToolCode   = ClassToolCodes.MarkDotMarking;
          this.MainCode        = MainCodes.Mark;
        }
      }
      public sealed class MilledHole : ActcutToolCodes {
        public MilledHole() {
          this.MainCode      = MainCodes.MilledHole;
          this.ClassToolCode = ClassToolCodes.MilledHole;
          this.Code          = SolrozoConstants.ToolCodes.Codes.MilledHole;
          this.ToolType      = ValvoNia.Base.Enums.ToolType.Milling;
        }
      }
      public sealed class Milling : ActcutToolCodes {
        public Milling() {
          this.MainCode      = MainCodes.Milling;
          this.ClassToolCode = ClassToolCodes.Milling;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Milling;
          this.ToolType      = ValvoNia.Base.Enums.ToolType.Milling;
        }
      }
      public sealed class Pocketing : ActcutToolCodes {
        public Pocketing() {
          this.MainCode      = MainCodes.Pocketing;
          this.ClassToolCode = ClassToolCodes.Pocketing;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Pocketing;
          this.ToolType      = ValvoNia.Base.Enums.ToolType.Milling;
        }
      }
      public sealed class Pointing : ActcutToolCodes {
        public Pointing() {
          this.MainCode        = MainCodes.Pointing;
          this.ClassToolCode   = ClassToolCodes.Pointing;
          this.Code            = SolrozoConstants.ToolCodes.Codes.Pointing;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Pointing;
        }
        /// <summary>
        /// The suffix added here is the same text as PointingPostFix. Keep the two in step.
        /// </summary>
        public override string GetToolName() {
          return base.GetToolName() + "_POINT";
        }
      }
      public sealed class Punching : ActcutToolCodes {
        public Punching() {
          this.MainCode        = MainCodes.Punching;
          this.ClassToolCode   = ClassToolCodes.Punching;
          this.Code            = SolrozoConstants.ToolCodes.Codes.Punching;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Punching;
        }
      }
      public sealed class Rectangle : ActcutToolCodes {
        public Rectangle() {
          this.MainCode      = MainCodes.Rectangle;
          this.ClassToolCode = ClassToolCodes.Rectangle;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Rectangle;
          this.ToolType      = ValvoNia.Base.Enums.ToolType.Punching;
        }
      }
      public sealed class Slotted : ActcutToolCodes {
        public Slotted() {
          this.MainCode      = MainCodes.Slotted;
          this.ClassToolCode = ClassToolCodes.Slotted;
          this.Code          = SolrozoConstants.ToolCodes.Codes.Slotted;
          this.ToolType      = ValvoNia.Base.Enums.ToolType.Punching;
        }
      }
      public sealed class Tapping : ActcutToolCodes {
        public Tapping() {
          this.MainCode        = MainCodes.Tapping;
          this.ClassToolCode   = ClassToolCodes.Tapping;
          this.Code            = SolrozoConstants.ToolCodes.Codes.Tapping;
          this.ToolType        = ValvoNia.Base.Enums.ToolType.Tapping;
          this.DefaultToolCode = DefaultTappingToolCode;
        }
      }

      /// <summary>
      /// The underscores are digit separators only, so 1_0_0_2_9 is 10029. Several entries share a
      /// value (Countersink and Drilling are both 10151, Punching and MilledHole are both 10051),
      /// so a main code alone cannot always identify a tool.
      /// </summary>
      public static class MainCodes {
        public const int Unknown   = 0_0_0;
        public const int Chamfer   = 1_0_0_2_9;
        public const int Countersink = 1_0_1_5_1;
        public const int Cut       = 1_0_0_0_1;
        public const int Milling   = 1_0_0_0_2;
        public const int Pocketing = 1_0_0_0_3;
        public const int Punching  = 1_0_0_5_1;
        public const int Drilling  = 1_0_1_5_1;
        public const int Tapping   = 1_0_3_5_8;
        public const int MilledHole = 1_0_0_5_1;
        public const int Pointing  = 1_0_0_1_1;
        public const int Rectangle = 1_0_0_5_2;
        public const int Mark      = 1_0_0_3_1;
        public const int Slotted   = 1_0_0_5_3;
      }
      /// <summary>
      /// Several tools share code 51, so they are told apart by ClassToolCodes rather than by this
      /// value.
      /// </summary>
      public static class Codes {
        public const int Unknown          = 0;
        public const int ContourInterieur = 22;
        public const int Chamfer          = 29; 
        public const int Countersink      = 51;
        public const int Cut              = 1;
        public const int Drilling         = 51;
        public const int Mark             = 31;
        public const int MilledHole       = 51;
        public const int Milling          = 2;
        public const int Pocketing        = 3;
        public const int Punching         = 51;
        public const int Pointing         = 11;
        public const int Rectangle        = 52;
        public const int Slotted          = 53;
        public const int Tapping          = 58;
      }
      /// <summary>
      /// The marking values 31 to 37 are the same numbers as MarkProcess. Changing one set without
      /// the other breaks the mapping between them.
      /// </summary>
      public static class ClassToolCodes {
        public const int Unknown          = 0;
        public const int Chamfer          = 29;
        public const int Countersink      = 58;
        public const int Punching         = 57;
        public const int Cut              = 1;
        public const int Drilling         = 51;
        public const int Tapping          = 59;
        public const int MilledHole       = 51; 
        public const int Milling          = 2;
        public const int Pocketing        = 3;
        public const int Pointing         = 11;
        public const int Mark             = 31;
        public const int MarkScribing     = 32;
        public const int MarkPlasma       = 33;
        public const int MarkLaserQ1      = 35;
        public const int MarkLaserQ2      = 36;
        public const int MarkInkJet       = 34;
        public const int MarkDotMarking   = 37;
        public const int Rectangle        = 52;
        public const int Slotted          = 53;
      }
      /// <summary>
      /// Automatique is -1, outside the 1 and 2 used for an explicit side.
      /// </summary>
      public enum KerfType {
        Automatique      = -1,
        MatiereGauche    = 1,
        MatiereDroite    = 2
      }
      /// <summary>
      /// Each value equals the matching ClassToolCodes marking value, so a process can be cast to
      /// and from its class code.
      /// </summary>
      public enum MarkProcess {
        Default          = 31,
        Scribing         = 32,
        Plasma           = 33,
        Inkjet           = 34,
        LaserQ1          = 35,
        LaserQ2          = 36,
        DotMarking       = 37,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Divider          = 38,
        Punch            = 39,
        PunchSmall       = 40,
        PunchBig         = 41,
        PunchAutomatic   = 42,
        PunchLaser       = 43,
        InkJet           = 44,
        Laser            = 45,
        PlasmaCoarse     = 46,
        PlasmaFine       = 47,
        Punching         = 48,
        Standard         = 49
      }
      #region ;;;;;;;;;;;;;;;;;;;;;       DEFAULT ToolCode

      public const int DefaultDrillingToolCode = 33;
      public const int DefaultDrillingNibblingToolCode = 32;
      public const int DefaultTappingToolCode = 41;
      public const int DefaultCountersinkToolCode = 35;

      #endregion

      #region;;;;;;;;;;;;;;;;;;;;;;;;;;;;                                               Mch ToolCodes
      public const string PPCParameterPrefix = "TOOL_PPC_";
      /// <summary>
      /// A leading '*' marks an entry as inactive.
      /// </summary>
      public const char InactiveSymbolChar = '*';
      public const string HMillPrefix = "H_MILL";
      #endregion

      public const string CutBefore  = "10001_0_2";
      public const string TrueHole   = "10004_0_1";
      public const string CutStd     = "10001_0_1";
      public const string PointingPostFix = "_POINT";
    }
    #endregion
    public static partial class Common {
      public enum FileType {
        Dpr = 1,
        Ini = 7
      }
      public enum GetDprToolMethod {
        Api = 0,
        File = 1
      }
      public const string TmpExtension          = ".tmp";
      public const string BakExtension          = ".bak";
      public const string AgiExtension          = ".agi";
      public const string EmfExtension          = ".emf";
      public const string EmfPrefixExtension    = ".r";
      public const string ActcutPathBasicConstant = "$$ACTCUT_PATH";
      public const string ActCutRscBasicConstant  = "$$ACTCUT_RSC";
      public const string AgiUserName           = "SP.PLM";
      public const string SolrozoName              = "Solrozo";
      public const string BasExtension          = ".bas";
      public const string BatchSpModuleName     = "batch_SP.bas";
      /// <summary>
      /// One minute, in milliseconds: 1 × 60000 = 60000.
      /// </summary>
      public const int    DefaultWaitForExitMs  = 1*60000;
      public const string FncExtension          = ".fnc";
      public const string InterfModuleName      = "Interf.bas";
      public const string PartsListFileName     = "parts.lis";
      public const string AgiListFileName       = "agi.lis";
      public const string NESTER_RECUP_ZONES_BASIC_NAME = "RecupZonesPlm.bas"; 
      public const string MachineFileName       = "Machine.xml";
      public const string PgmName               = "NAMEPGM";
      public const string PgmName2              = "NAMEPGM2";
      public const int DrafterMenuComment       = 10597;
      public const int DrafterMenuMaterial      = 10354;

      #region ;;;;;;;;;;;;;;;;;;;;;;;;; Version 
      /// <summary>
      /// The regex is built on the first read and reused after that. The pattern must stay
      /// identical to Registry.ActcutVersionRegExPattern. For example, "Actcut-3.12" matches, with
      /// Version "3.12"; the match ignores case.
      /// </summary>
      public static Regex ActcutVersionRegEx {
        get {
          if (actcutVersionRegEx == null) {
            // The version is one digit, a dot, then one or two digits, so "actcut-10.1" does not
            // match from its start.
            actcutVersionRegEx = new Regex(@"(?<Root>actcut-)(?<Version>\d\.(\d){1,2})", RegexOptions.IgnoreCase|RegexOptions.Compiled);
          }
          return actcutVersionRegEx;
        }
      }
      private static Regex actcutVersionRegEx;
      #endregion
    }
    public static partial class DprFile {
      public const string Extension = ".dpr";
      public const string SectionHeader = "/HEADER";
      public const string SectionGeo = "/GEO";
      public const string OffcutSuffix = "_01";
      public const string SectionSeparator = "/";
      
      public static class Fields {
        public const string Id = "$ID";
        public const string Unit = "$UNIT";
        public const string Thickness = "$THICK";
        public const string Dimension = "$DIMENS";
        public const string MaterialCode = "$MATERIAL";
        public const string Surface = "$SURFACE";
        public const string Turret = "/TURRET";
        public const string Points = "*PNT";
        public const string Contours = "*CTR";
        public const string Prefix = "$";
        public const string SectionPrefix = "/";
        public const string ToolPrefix = "$TOOL";
        
        public const string Extools = "/EXTOOLS";
        /// <summary>
        /// Only the header fields are listed. Section names, tool and geometry markers are left
        /// out.
        /// </summary>
        public static List<string> GetAll() {
          return new List<string> {
            Id,
            Unit,
            Thickness,
            Dimension,
            MaterialCode
          };
        }
      }
      public enum Unit {
        Imperial = 0,
        Metric = 1,
        // Other-version member that SolrozoPathHelper writes by name; a value of its own.
        MetricButInches = 2
      }
    }
    /// <summary>
    /// Each description holds the key name used for its path.
    /// </summary>
    public enum SolrozoKeyPathName {
      [Description("INTERF")]   LocalInterface,
      [Description("LOG")]      LocalLog,
      // Other-version member that 082's DrafterDprFileCreator asks the CAM application's path of; its key name (chosen).
      [Description("MET")]      Met,
    }
    #region ;;;;;;;;;;;;;;;;;;;;;   performMultiplicity
    /// <summary>
    /// The TradKeyWord texts are keys for the translated labels. Renaming one changes which label
    /// is shown.
    /// </summary>
    public enum AutoMultiplicity {
      [TradKeyWord("Aucune")]                 None                = 0,
      [TradKeyWord("Minimiser la perte")]     MinimizeLoss        = 1,
      [TradKeyWord("Minimiser les placements")]MinimizeNesting     = 2,
      // Other-version member: the expected value of 082's AutoMultiplicityChecker when it is made without one; own value (chosen).
      Uncheck = -1,
      // Other-version members that 082's Met drafter family names (the value its REQUIRE_AUTO_MULTIPLICITIES check expects; the stored-JSON kind); own values (chosen).
      RIGHT_RESOLVE = 3,
      AlmacenarJson = 4,
    }
    #endregion
    #region ;;;;;;;;;;;;;;;;;;;;; Bin
    public static class Binaries {
      public const string DllAinfo = "Ainfo.dll";
      public const string ExeActcut = "Actcut.exe";
      public const string ExeDocViewer = "DocViewer.exe";
      public const string ExeDrafter = "Drafter.exe";
      public const string ExeNester = "Nester.exe";
      public const string ExePathFinder = "Pathfinder.exe";
      public const string ExeRscEditor34 = "RscEditor34.exe";
      public const string ExeRscEditor40 = "RscEditor40.exe";
      public const string ExeRunBasic = "RunBasic.exe";

      public const string ExeLicenceApi = "Actcut";
    }
    #endregion
    #region ;;;;;;;;;;;;;;;;;;;;;;;;;; Drafter
    public enum DrafterAttackType
    {
      ATTA_AUTO            = 0,
      ATTA_DROIT_DROIT     = 1,
      ATTA_DROIT_POINT     = 2,
      ATTA_DROIT_ROND      = 3,
      ATTA_POINT_DROIT     = 4,
      ATTA_POINT_POINT     = 5,
      ATTA_POINT_ROND      = 6,
      ATTA_ROND_DROIT      = 7,
      ATTA_ROND_POINT      = 8,
      ATTA_ROND_ROND       = 9,
      // Other-version members 082's DrafterIniFileCreator gives its slot and end updaters; own values (chosen).
      Slot                 = 10,
      End                  = 11
    }

    public static class DrafterParameters {
      public const int IDS_ANGLE                  = 10607;
      public const int IDS_TYPE_ATTAQUE           = 10709;
      public const int IDS_ATTA_VALUE_8           = 11204;

      public const int IDS_L_R_ENTREE             = 10702;
      public const int IDS_P_ENTREE               = 10703;

      public const int IDS_TYPE_CHAMFER           = 10676;
      public const int IDS_ANGLE_HAUT             = 10677;
      public const int IDS_POS_HAUTEUR_TALON      = 10679;
      public const int IDS_POS_TALON              = 10680;
    }
    #endregion
    public static class ErrorCodes {
      public const int LockFileError = 1002;
      public const string ErrorNoFormats = "Error no formats";
    }
    public enum FieldType {
      agiStringField    = 1,
      agiLongField      = 2,
      agiDoubleField    = 3,
      agiBooleanField   = 4,
      agiDateTimeField  = 5,
      agiLengthField    = 6,
      agiLongLengthField = 7,
      agiSurfaceField   = 8,
      agiWeightField    = 9,
      agiMoneyField     = 10,
      agiConstStringField    = 11,
      agiConstLongField      = 12,
      agiConstDoubleField    = 13,
      agiConstBooleanField   = 14,
      agiConstDateTimeField  = 15,
      agiConstLengthField    = 16,
      agiConstLongLengthField = 17,
      agiConstSurfaceField   = 18,
      agiConstWeightField    = 19,
      agiConstMoneyField     = 20
    }
    public static class Folders {
      public const string BinFolderName = "Bin";
      public const string Bin64FolderName = "Bin_x64";
      public const string ContextCnFolderName = "Cn";
      public const string ContextCnFileFolderName = "CnFile";
      public const string ContextIniFolderName = "Ini";
      public const string ContextOffcutsFolderName = "Offcuts";
      public const string ContextPartsFolderName = "Parts";
      public const string ContextResulFolderName = "Resul";
      public const string OriFolderName = "Ori";
      public const string ResourcesFolderName = "Rsc";
      public const string ResourcesCommonFolderName = "CommonRsc";
      public const string ResourcesDefaultFolderName = "Default";
      public const string SpBasicFolderName = "Basic\\Steelp";
      public const string WorkDocFolderName = "WorkDoc";
      public const string BackupFolderName = "Backup";

      public const string TubeFolderRoot = "Tube";
    }
    public static class FormatFields {
      public const string StockType   = "fmt_typ";
      public const string Warehouse   = "fmt_loc";
      public const string StorageLocation = "fmt_str";
      public const string Casting         = "fmt_cst";
      public const string CastingProduction = "fmt_cst_prod";
      public const string Comment1        = "fmt_cmt1";
      public const string Comment2        = "fmt_cmt2";
      public const string Comment3        = "fmt_cmt3";
      public const string Profile         = "fmt_prf";
      public const string Material        = "fmt_mat";
      public const string MaterialName    = "fmt_mat_nam";
      public const string BizLen          = "fmt_biz_len";
      public const string TreatmentName   = "fmt_trt";
      public const string FinishName      = "fmt_fnt";
      public const string Commande        = "fmt_cmd";
      public const string Priority        = "fmt_pri";
      public const string CertificateNumber = "fmt_cer";
      public const string HeatNumber        = "fmt_hea";
      public const string ControlNumber     = "fmt_ctl";
      public const string RollingNumber     = "fmt_rol";
      public const string Supplier          = "fmt_sup";
      public const string CertificateNumberProd = "fmt_cer_prod";
      public const string HeatNumberProd    = "fmt_hea_prod";
      public const string ControlNumberProd = "fmt_ctl_prod";
      public const string RollingNumberProd = "fmt_rol_prod";
      public const string SupplierProd      = "fmt_sup_prod";
    }
    public static class IniFile {
      public const string Extension = ".ini";
      public const string DateFormat = "MM/dd/yy";
      public const string SectionModel = "/MO";
      public const string SectionPart = "/PA";
      public static class Blocks {
        public const string ChamferTagLine     = "CHANFR";
        public const string DelardTagLine      = "DELARD";
        public const string Drawing            = "*MN";
        /// <summary>
        /// DrawRevisionNumber and PartRevisionNumber use the same tag "*RN", so a line with this
        /// tag cannot show which of the two it is.
        /// </summary>
        public const string DrawRevisionNumber = "*RN";
        public const string Date               = "*DC";
        public const string Unit               = "*UN";
        public const string Material           = "*MA";
        public const string Chamfer            = "*PR";
        public const string Default            = "*MU";
        public const string End                = "/END";
        public const string FileName           = "*ID";
        public const string Geometry           = "*GE";
        public const string PartName           = "*RE";
        public const string PartRevisionNumber = "*RN";
        public const string Project            = "*PN";
        public const string Thickness          = "*TH";
        public const string Weight             = "*WH";  
      }
      public enum ChamferCodes {
        V1          = 1,
        V2          = 2,
        Y1          = 3,
        Y2          = 4,
        X           = 5,
        K           = 6,
        Scalable    = 8,
        JPrep1      = 9,
        JPrep2      = 10,
        BevelPrep1  = 11,
        BevelPrep2  = 12
      }
      public enum Compensations {
        Undefined   = -1,
        None        = 0,
        Left        = 1,
        Right       = 2
      }
      public static class GeometryTypes {
        public const int Arc    = 1;
        public const int Ellipsis = 6;
        /// <summary>
        /// Points and StartingPoint share the value 2.
        /// </summary>
        public const int Points   = 2;
        public const int Segment  = 0;
        public const int StartingPoint = 2;
        public const int Text   = 9;
      }
      public enum MarkingStyleProcess {
        Text,
        Line,
        // Other-version member that NormeLin.Plm (WsParamGetter) starts from when no marking process matches; own value (chosen).
        Default = 2,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        Macro,
        // Other-version members that 082's Met drafter family names; own values (chosen).
        Punching,
        PlasmaArc
      }
      public enum Styles {
        Default             = 0,
        /// <summary>
        /// The description holds several accepted names separated by commas.
        /// </summary>
        [Description("punching,Style 1")]       StylePunching       = 1,
        [Description("scribing,Style 2")]       StyleScribing       = 2,
        [Description("laser,plasma,Style 3")]   StylePlasma         = 3,
        [Description("inkjet")]                 StyleInkjet         = 4,
        [Description("laser-Q1")]               StyleLaserLow       = 5,
        [Description("laser-Q2")]               StyleLaserHigh      = 6,
        [Description("micropercussion,micro percussion,dotmarking,dot marking")]  StyleDotMarking = 7,
      }
      public enum Toolings {
        Cut             = 0,
        Mark            = 1,
        Punch           = 2,
        NormalDrill     = 7
      }
    }
    public static class MacroHMill {
      #region ;;;;;;;;;;;;;;;;;;;;;;;;;;;       PPC Params
      public enum PPCParam
      {
        TypePreTrou      = 1,
        DiametrePreTrou  = 2,
        // The tool parameters the 3.10 library (014) and the 3.5 one (190) read in GetTypePreTrou; own values (chosen).
        TechnoType_Usure = 3,
        Usure            = 4,
        GraduationMin    = 5,
        PENParam         = 6
      }
      #endregion
      #region ;;;;;;;;;;;;;;;;;;;;;;;;; PPC Default Param
      public enum PreTrouType
      {
        Ignore           = 0,
        CutBefore        = 1,
        Drill            = 2
      }
      #endregion
    }
    public static class MaterialParameter {
      public const string CommonCut = "OFFSET_MATERIAL";
      public const string DefaultGap = "RIN_DEFAULT_GAP";
      public const string DefaultSheetLeft   = "RIN_DEFAULT_SHEET_ALEFT";
      public const string DefaultSheetRight  = "RIN_DEFAULT_SHEET_ARIGHT";
      public const string DefaultSheetTop    = "RIN_DEFAULT_SHEET_ATOP";
      public const string DefaultSheetBottom = "RIN_DEFAULT_SHEET_ABOTTOM";
      public const string DefaultSkeletonGap = "RIN_DEFAULT_SKELETON_GAP";
    }
    public static class NestingFields {
      public const string BarCode = "BAR_CODE";
      public const string BundleId = "BDL_ID";
      public const string Comment       = "nst_comment";
      /// <summary>
      /// This field name is the same as FormatFields.Commande.
      /// </summary>
      public const string Commande      = "fmt_cmd";
      public const string Contract = "CONTRACT";
      public const string MaterialCodTyp= "material_cod_typ";
      public const string Number        = "BAR_IDT";
      public const string PcsId         = "pcs_id";
      public const string PlmDprMethod  = "plm_dpr_method";
      public const string PlmUser       = "PLM_USR";
      public const string ProfileCat    = "profile_cat";
      public const string MefName       = "mef_name";
      public const string MefDescription = "mef_description";
      public const string Project       = "PROJECT";
      /// <summary>
      /// This is the same text as Common.PgmName2.
      /// </summary>
      public const string Pgm2Name      = "NAMEPGM2";
      public const string TechnoPPC     = "TECHNO_PPC";
      public const string PlateOffcutPath = "fmt_path";
    }
    public static class PartFields {
      public const string ContractName    = "prt_cnt";
      public const string ContractDescription = "prt_cnt_des";
      public const string ProjectName     = "prt_com";
      public const string ProjectDescription = "prt_com_des";
      public const string DrawingName     = "prt_dwg";
      public const string AssemblyName    = "prt_ass";
      public const string PartName        = "prt_nam";
      public const string MaterialName    = "prt_mat";
      public const string PartDescription = "prt_des";
      public const string Comment1        = "prt_cmt1";
      public const string Comment2        = "prt_cmt2";
      public const string Comment3        = "prt_cmt3";
      public const string Comment4        = "prt_cmt4";
      public const string TreatmentName   = "prt_trt";
      public const string FinishName      = "prt_fnt";
      public const string CustomerName    = "prt_clt";
      public const string ProjectComment1 = "prt_pcmt1";
      public const string ProjectComment2 = "prt_pcmt2";
      public const string ProjectComment3 = "prt_pcmt3";
      public const string ProjectSource   = "prt_comsrc";
      public const string PartSource      = "prt_src";
      public const string JobName         = "prt_job";
      public const string ExecutionClass  = "prt_exec_class";
      public const string PreparationDegree="prt_prep_deg";
      public const string PhaseName       = "prt_phase";
      
      public const string PlmNestdetId      = "plm_NestdetId";
      public const string PlmPalletizingGroup = "SortGroupId";
      public const string PlmPartLengthUnit = "prt_len_unit";
      public const string PlmPartWidthUnit  = "prt_width_unit";
      public const string PlmPartToolCodeList = "prt_tool_codes";
    }
    // The keywords the 4.0.1 CAM wrapper (123) finds a job file's reference lists by (the Imerman, standard and nesting
    // reference lists; FindNestingRefList); values chosen.
    public static class SolrozoComponentAndPart {
      public static class Material {
        public static class SearchKeyword {
          public const string ImermanReferenceList = "_IMERMAN_REFERENCE_LIST";
          public const string StandardReferenceList = "_STANDARD_REFERENCE_LIST";
          public const string NestingReferenceList = "_NESTING_REFERENCE_LIST";
        }
      }
    }
    public static class PlateNesting {
      // The suffix of a nesting's work set file in the result folder (the 4.0.2 CAM wrapper (135) deletes it when a nesting
      // moves to another machine); chosen.
      public const string workSetName = ".wks";
      public enum NestingStage {
        Unknown  = -1,
        Nester   =  0,
        PathFinder = 1,
        PPC      = 2,
        DocViewer  = 3,
        // Other-version members that NormeLin.Plm (PlateNestingHelper) names; own values (chosen).
        Nesting = 4,
        Cutting = 5,
        // The stage the 3.5 (190) and 3.10 (014) libraries reset every plate to when its workshop changes, so all is
        // computed again; a value of its own (chosen).
        Standby = 6,
        // The stage the 3.7 (058), 3.9 (148) and 3.6 (027) libraries give plate nestings merged in from another file; a
        // value of its own (chosen).
        CutOnly = 7,
        // The stages 186's DorviLia PathFinder asks the loader for the nestings at (the main reference lists on the
        // cutting and the laser machines, the folded nestings); values of their own (chosen).
        MainRefListOnCU = 8,
        MainRefListOnLM = 9,
        NestingFolded = 10,
        // The stage the 3.9 library (148) gives plates while a nesting file waits for the nester; a value of its own (chosen).
        Waiting = 11,
        // The stage the 3.8 library (180) gives every plate of a material whose workshop it updates; a value of its own (chosen).
        Processing = 12,
        // The stages 053's nesting tree (Nesting/NodeBarreTole) shows a plate nesting's run by (running, waiting for its
        // completion, complete); values of their own (chosen).
        Running = 13,
        WaitingForCompletion = 14,
        Complete = 15,
        // The stage 082's RecalcPlateNesting sets a recomputed plate to (another version); a value of its own (chosen).
        Verification = 16,
        // The stages the 4.1.3 CAM wrapper (042) lists nestings by (in progress, to cut, closed, cut) and gives a plate nesting
        // by its cutting process; values of their own (chosen), the processes in its order: only Oxygen and after carry
        // drilling and cut details.
        InProgress = 17,
        ToCut = 18,
        Closed = 19,
        Cut = 20,
        TopCut = 21,
        Router = 22,
        Oxygen = 23,
        Plasma = 24,
        NC4 = 25,
        // The stages the 4.1.2 CAM wrapper (178) lists nestings by (suggested, on the workshop's cutting machine, beta,
        // presetting); values of their own (chosen).
        TAJSuggested = 26,
        TAJWSCutMachine = 27,
        TAJBETA = 28,
        TAJPresetting = 29,
        // The stages the 4.1.1 CAM wrapper (040) gives a plate nesting by its engine state (initial, final, the engine's; Final and
        // after are converted, so the order counts) and lists part references by (the theoretical nesting); values of their own (chosen).
        Initial = 30,
        Final = 31,
        Engine = 32,
        TheoricalNesting = 33,
        // The stages the 4.1.1 CAM wrapper's tube manager (040) gives a tube nesting by its engine state (nested, calculated
        // only); values of their own (chosen).
        Nested = 34,
        CalculatedOnly = 35,
        // The stages the 4.1.2 R2 CAM wrapper (102) gives a plate nesting by its machine code (none, tubular, folding,
        // machining; Folding and after get lead-ins, so the order counts) and lists an agi's generated parts and sheets by;
        // values of their own (chosen).
        None = 36,
        Tubular = 37,
        Folding = 38,
        Machining = 39,
        NestedScrap = 40,
        NestedSheet = 41,
        // The stages the 4.1.2 CAM wrapper's tube manager (178) gives a tube nesting result by its engine activity (ended,
        // begun, interrupted); values of their own (chosen).
        End = 45,
        Begin = 46,
        Interrupted = 47,
        // The stages the 4.1.0 CAM wrapper (067) reads a nesting by (validated, to correct, cut out, machined, blocked);
        // values of their own (chosen).
        Validated = 50,
        ToCorrect = 51,
        Cutout = 52,
        Machined = 53,
        Blocked = 54,
        // The stage the 4.1.3 CAM wrapper's (042) tube results give a nesting made for a machine of no head type; a value of its own (chosen).
        Sequenced = 55,
        // The stages the 4.1.2 R2 CAM wrapper's tube manager (102) gives a tube nesting result by its stock tube's state (cut;
        // planned or initial); values of their own (chosen).
        CutOff = 80,
        Planned = 81,
        // The stages the 4.1.0 CAM wrapper's tube manager (067) gives a tube nesting result by its stock's standard (standard: a
        // final solution; scrap or used scrap: a single scrap solution); values of their own (chosen).
        FinalSolution = 85,
        SingleScrapSolution = 86,
        // The stages the 4.0.3 CAM wrapper (080) lists nestings by (calculated, adjusted, initial, manual) and gives a plate nesting
        // by its engine stage name (forced, finished, processed; Finished and after are converted, so the order counts);
        // values of their own (chosen).
        CalculatedNesting = 100,
        AdjustedNesting = 101,
        InitialNesting = 102,
        ManualNesting = 103,
        Forced = 104,
        Finished = 105,
        Processed = 106,
        // The stage the 4.0.3 CAM wrapper's tube manager (080) gives a tube nesting whose partitioning status is possible (the
        // 4.0.2 wrapper (135) maps it to a leftover stage no part holds; its required and missing statuses are Planned and None,
        // as 135 has them); a value of its own (chosen).
        Possible = 107,
        // The stages the 4.0.2 CAM wrapper (135) lists nestings by (appeared, in the nesting plan, in the plan for the SDF,
        // nested in the SDF, nothing); values of their own (chosen).
        Appeared = 110,
        NestingPlan = 111,
        NestingPlanForSDF = 112,
        NestedInSDF = 113,
        Nothing = 114,
        // The stages the 4.0.1 CAM wrapper (123) reads: a nesting above the optimizer, not validated yet, below Validated, and
        // one laid out (or to drill), above it (its pieces convert the plate data of Validated and the stages above); the
        // reference lists it searches by (Imerman, standards, inside sections); values of their own (chosen).
        Unvalidated = 48,
        LayedOut = 56,
        Imerman = 115,
        Standards = 116,
        InsideSections = 117,
        // The stages 053's plate nesting manager (FormPlateNestingManager) reads and sets on a plate nesting (its parts defined,
        // defined, recorded, its time emulation done, the plate sent to and imported from the nester); values of their own
        // (chosen; it compares Stage >= DefinePieces, so the order counts).
        DefinePieces = 180,
        Defined = 181,
        Recorded = 182,
        TimeEmulationDone = 183,
        Send_Plate = 184,
        Import_Plate = 185
      }
      public enum OptimizeMethod {
        Normal,
        BestFormat
      }
    }
    public static class PpcFile {
      public const string Extension = ".ppc";
      /// <summary>
      /// This whole line is the text searched for in a .ppc file. It must match exactly, including
      /// spacing.
      /// </summary>
      public const string LineToPatch = "SET_NEST_INFOS_NOPGM(1)=base";
    }
    public static class PpcParams {
      public const string DrillType = "COD";
    }
    public static partial class Registry {
      public const string SolrozoKey = "Solrozo";
      public const string ActcutVersionKeyPrefix = "actcut-";
      /// <summary>
      /// The same pattern is inlined in Common.ActcutVersionRegEx, so edit both together.
      /// </summary>
      public const string ActcutVersionRegExPattern = @"(?<Root>actcut-)(?<Version>\d\.(\d){1,2})";
      public const string AppPathKey = "AppPath";
      public const string CommonRscPathKey = "CommonRscPath";
      public const string ContextPathKey = "ContextPath";
      public const string ExplorerKey = "Explorer";
      public const string ImperialFull = "ImperialFull";
      public const string RscPathKey = "RscPath";
      public const string SetupContextPathKey ="SetupContextPath";
      public const string SetupRscPathKey = "SetupRscPath";
      public const string ShowSplashScreenKey = "ShowSplashScreen";
      public const string SystemKey = "System";
      public const string TechnologiesKey = "Technologies";
      public const string TechnologyDefaultKey = "__Default";
      public const string TechnologyKeyPrefix = "Technologie";
      public const string TechnologyNameKey = "TechnoName";
      public const string NbTechnoKey = "NbTechno";
    }
    [Flags]
    public enum RunBasicAction : ushort {
      None                    = 0,
      Printer                 = 1 << 0,
      DocViewer               = 1 << 1,
      PathFinder              = 1 << 2,
      Nester                  = 1 << 3,
      /// <summary>
      /// Combines every action: 1 | 2 | 4 | 8 = 15. Including None adds nothing.
      /// </summary>
      All                     = None | Printer | DocViewer | PathFinder | Nester,
    }
    [Serializable]
    public enum TechnoType {
      [Description("O")]  Oxycutting,
      [Description("M")]  Combined,
      [Description("P")]  Punching,
      [Description("L")]  Laser,
      [Description("J")]  Waterjet,
      [Description("F")]  Milling,
      // Other-version member that the 4.0.1 CAM wrapper (123) names; own value (chosen: the next after Milling).
      TP,
      // Other-version member that the 4.0.2 CAM wrapper (135) names; own value (chosen: the next after TP).
      TubeLogic,
      // Other-version member that the 4.1.3 CAM wrapper (042) names; own value (chosen: the next after TubeLogic).
      MULTITUB,
      // Other-version member that the 4.1.2 R1 CAM wrapper (178) names; own value (chosen: the next after MULTITUB).
      HYBRID,
      // Other-version member that the 4.1.0 CAM wrapper (067) names; own value (chosen: the next after HYBRID).
      Tube,
    }
    public enum TrapDoorType {
      Manual = 10,
      Auto   = 11,
      Trap   = 12
    }
    public static class UserParameterKey {
      public const string NormalDrill = "USI_P_NORMAL";
      public const string EvacuationTrapDoor = "EVACUATION_TRAP_DOOR";
    }
    public static class ZoneFields {
      public const string Position = "zone_pos";
      public const string Length   = "zone_dimx";
      public const string Width    = "zone_dimy";
      public const string NbClamps = "zone_nbclamps";
      public const string ClampxPos = "clampx_pos";
    }
  }
}
