/*
 * Holds the cutting and nesting settings of one workstation, identified by WsID, and turns them
 * into nesting input. SetParam reads this WsID's settings from a WSPARAM_Table into fields and
 * properties, and it picks which keys to read from flags it has already read and from WsType.
 * NewLinearNestingParameters copies those values into a new LinearNestingParameters, and a
 * matching per-profile row can replace some of them. GetSl resolves a kerf value from
 * WsCutParamSetTable and caches it for each argument set. WsType, Brand, CncType and the tables
 * are assigned from outside and must be set before the methods that read them run.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Profile;
using NormeLin.Plm.Enums;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsParam_Profile;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace NormeLin.Plm.LinearAuto
{
   /// <summary>
   /// Instances are compared by WsID alone through Equals and GetHashCode, so two objects built for
   /// the same id count as the same workstation in hashed collections.
   /// </summary>
   public class WsAuto : IEquatable<WsAuto>
   {
      /// <summary>
      /// Memo for GetSl, keyed by WsAutoKerfArgs equality. Nothing in this class clears it, so once
      /// a key is stored it keeps that value for the life of the instance.
      /// </summary>
      private readonly Dictionary<WsAutoKerfArgs, Double> _dctKerf = new Dictionary<WsAutoKerfArgs, Double>();

      /// <summary>
      /// Values that SetParam fills in. Many are read only when a controlling flag or mode is on.
      /// Otherwise they keep their earlier value, which is 0 or false on a new instance.
      /// </summary>
      private Boolean _cNC_R90;
      private Boolean _cNC_UNI;
      private Boolean _cNC_COMMON_CUT;
      private Double _cNC_UNI_LARGEUR;
      private Boolean _cNC_UNI_TOUJO;
      private Boolean _cNC_SAWING_MACRO_PINCHER_SIDE;
      private Boolean _cNC_SAW_MACO_BAS_DISK_SAW;
      private Double _cNC_SAW_MACO_BAS_ALESAGE;
      private Boolean _cncSirio;
      private Double _cNC_GEN1349;
      private Double _cNC_GEN1350;
      private Boolean _cNC_BENCH_ENTRY;
      private Boolean _cNC_NESTING_HAUNCH;
      private Boolean _cNCCtrlLongUnloadingMachine;
      private Boolean _mixTechno;
      private Boolean _cNC_PACKET;
      private Double _cNC_PACKET_WIDTH;
      private Double _cNC_PACKET_HEIGHT;
      private Boolean _cNC_PACKET_IMBU;
      /// <summary>
      /// Starts as true and is overwritten only when CNC_PACKET is on. A workstation without
      /// packets therefore still reports CncPacketRect as true.
      /// </summary>
      private Boolean _cncPacketRect = true;
      private Double _cNC_PACKET_SP;
      /// <summary>
      /// These four hold the separate plasma and oxy ranges. They are filled only on the Laser2D
      /// PlasmaOxy path of SetParam and are copied out only when WorkstationTechnology is
      /// PlasmaOxy.
      /// </summary>
      private Double _minPl;
      private Double _maxPl;
      private Double _minOx;
      private Double _maxOx;

      #region Workstation
      public Int32 WsID { get; private set; }
      public Core.Base.WorkstationType.WsType WsType { get; set; }
      #endregion
      #region Cnc
      public Double CNC_SC { get; private set; }
      public Double CNC_SP { get; private set; }
      public Double CNC_SRS { get; private set; }
      public Boolean CNC_ASL { get; private set; }
      public LinearNestingTec CNC_TEC { get; private set; }
      /// <summary>
      /// Angle flange cutting forces this flag on whatever CNC_R90 was read as. The stored value
      /// matters only when CNC_ANGLE_FLANGE_CUT is false.
      /// </summary>
      public Boolean CNC_R90 { get { return CNC_ANGLE_FLANGE_CUT ? true : _cNC_R90; } }
      public Boolean CNC_ANGLE_FLANGE_CUT { get; private set; }
      public Double CNC_SL { get; private set; }
      public Boolean CNC_CUT { get; private set; }
      public Double CNC_MIN { get; private set; }
      public Double CNC_MAX_CUT_LENGTH { get; private set; }
      public Double CNC_MAX { get; private set; }
      #endregion
      #region Cnc_TRU
      public Boolean CNC_TRU { get; private set; }
      public Int32 TRU_MAX_AME { get; private set; }
      public Int32 TRU_MAX_AILE_SUP { get; private set; }
      public Int32 TRU_MAX_AILE_INF { get; private set; }
      public Int32 TRU_MAX_AME_ARRIERE { get; private set; }
      public Boolean CNC_DIA { get; private set; }
      public Int32 DIA_MAX_AME { get; private set; }
      public Int32 DIA_MAX_AILE_SUP { get; private set; }
      public Int32 DIA_MAX_AILE_INF { get; private set; }
      public Int32 DIA_MAX_AME_ARRIERE { get; private set; }
      public Boolean CNC_REP { get; private set; }
      public Int32 REP_MAX { get; private set; }
      public Int32 CNC_NOTCH { get; private set; }
      public Int32 CNC_SAWING_MACO { get; private set; }
      public Double CNC_SLN { get; private set; }
      public Boolean CNC_UNI { get { return _cNC_UNI; } }
      public WsCutParamset_Table WsCutParamSetTable { get; set; }
      public WsHoleParamset_Table WsHoleParamSetTable { get; set; }

      #endregion
      #region Nesting
      /// <summary>
      /// Filled from the comma-separated CNC_NOTCH_GEN2104 value when CNC_NOTCH is 3.
      /// SetupPossibleWs returns this same list object, not a copy.
      /// </summary>
      private readonly List<Core.Base.Enums.SetupWorkstation> _bradavanGsWorkstation = new List<Core.Base.Enums.SetupWorkstation>(); 
      public Boolean CNC_BENCH_ENTRY { get { return _cNC_BENCH_ENTRY; } }
      public Double CNC_LEN_MAX { get; private set; }
      public Double CNC_LEN_GRP_MACRO_MILLING { get; private set; }
      public Boolean CNC_2_2_MACRO_NESTING { get; private set; }
      public Double CNC_WEIGHT_MAX { get; private set; }
      public Double CNC_TUBE_HEIGHT_MAX { get; private set; }
      public SmallPartPosition CNC_POS_SMALL { get; private set; }
      /// <summary>
      /// The 2500 applies only until SetParam runs, because SetParam always overwrites it with the
      /// table value.
      /// </summary>
      private Double _valueLengthUnloadingMachine = 2500;
      public UManagement CNC_U_MANAGEMENT { get; private set; }
      public MachineType CNC_MACHINE_TYPE { get; private set; }
      public SplitT CNC_SPLIT_T { get; private set; }
      public bool CNC_NESTING_HAUNCH { get { return _cNC_NESTING_HAUNCH; } }
      public WksCuttingTechno WorkstationTechnology { get; private set; }
      public WsParam_Profile_Table WsParamProfileTable { get; set; }
      public Boolean MixTechno { get { return _mixTechno; } }
      public Boolean CncPacket { get { return _cNC_PACKET; } }
      public Double CncPacketWidth { get { return _cNC_PACKET_WIDTH; } }
      public Double CncPacketHeight { get { return _cNC_PACKET_HEIGHT; } }
      public Boolean CncPacketImbU { get { return _cNC_PACKET_IMBU; } }
      public Boolean CncPacketRect { get { return _cncPacketRect; } }
      public Double CncPacketSp { get { return _cNC_PACKET_SP; } }

      public Double CNC_NOTCH_RUB { get; private set; }
      public Double CNC_NOTCH_SBUT { get; private set; }
      public Double CNC_NOTCH_LUR { get; private set; }
      public Double CNC_NOTCH_DMINSTZ { get; private set; }
      public Double CNC_NOTCH_GEN_413 { get; private set; }
      public Double CNC_NOTCH_GEN_415 { get; private set; }
      public Double CNC_NOTCH_GEN157 { get; private set; }
      public Double CNC_NOTCH_GEN632 { get; private set; }
      public Double CNC_NOTCH_GEN023 { get; private set; }
      public Double CNC_NOTCH_GEN024 { get; private set; }
      public Double CNC_NOTCH_GEN367 { get; private set; }
      public Double CNC_NOTCH_GEN1352 { get; private set; }
      public Double CNC_NOTCH_GEN1353 { get; private set; }
      public Boolean CNC_NOTCH_ANGLE_CUTTING { get; private set; }
      public Boolean CNC_NOTCH_504PS { get; private set; }
      public Boolean CNC_NOTCH_TIPOD { get; private set; }

      public Double CNC_DIST_MACRO_MILLING { get; private set; }
      public List<Core.Base.Enums.SetupWorkstation> SetupPossibleWs { get { return _bradavanGsWorkstation; } }
      public WorkstationBrand Brand { get; internal set; }
      public WorkstationCnc CncType { get; internal set; }

      #endregion
      /// <summary>
      /// Only WsID is fixed here. Every setting keeps its type default, or its field initializer,
      /// until SetParam is called.
      /// </summary>
      public WsAuto(Int32 wsId)
      {
         WsID = wsId;
      }

      /// <summary>
      /// Returns the kerf width for one technology, material and thickness combination. If the cut
      /// parameter table has kerfs for it, the largest Sl among them is used. If there are none, or
      /// GetByMaxSl yields null, the workstation-wide CNC_SL is used. The result is cached in
      /// _dctKerf, so call SetParam first: a value cached while CNC_SL was still 0 would otherwise
      /// keep being returned.
      /// </summary>
      internal Double GetSl(WsAutoKerfArgs args)
      {
         Double sl;
         // A cache hit returns at once and skips the table lookup, including for cached values
         // that came from CNC_SL.
         if (_dctKerf.TryGetValue(args, out sl)) return sl;
         sl = CNC_SL;
         KerfList kList;
         // WsCutParamSetTable must already be assigned, because it is dereferenced on every cache
         // miss.
         if (WsCutParamSetTable.TryGetKerf(args.TechnoBar, WsID, args.MatId, args.Thickness, out kList))
         {
            Kerf k = kList.GetByMaxSl();
            if (k != null) sl = k.Sl;
         }
         // The fallback is cached as well as table hits, so a combination with no kerf costs only
         // one lookup.
         _dctKerf[args] = sl;
         return sl;
      }

      /// <summary>
      /// Equality is decided only by WsID; the other settings are not compared.
      /// </summary>
      public Boolean Equals(WsAuto other)
      {
         return WsID == other.WsID;
      }

      public override Int32 GetHashCode()
      {
         return WsID.GetHashCode();
      }

      /// <summary>
      /// Reads every setting for this WsID. WsType must already be set, because it decides which
      /// min and max keys are read. When a flag is off, the values it controls are not read and not
      /// reset. Entries are appended to the setup workstation list without clearing it, so each
      /// call that takes the CNC_NOTCH 3 path adds another copy of those entries.
      /// </summary>
      public void SetParam(WSPARAM_Table  wsParamTable)
      {
         
         //Cnc 
         CNC_SC = wsParamTable.GetParameterValue(WsID, "CNC_SC", WsParamType.Numeric).ToDouble(0);
         CNC_CUT = wsParamTable.GetParameterValue(WsID, "CNC_CUT", WsParamType.Numeric).ToBoolean();
         _cNC_UNI = wsParamTable.GetParameterValue(WsID, "CNC_UNI", WsParamType.Numeric).ToBoolean();
         CNC_SP = wsParamTable.GetParameterValue(WsID, "CNC_SP", WsParamType.Numeric).ToDouble(0);
         CNC_SRS = wsParamTable.GetParameterValue(WsID, "CNC_SRS", WsParamType.Numeric).ToDouble(0);
         CNC_MACHINE_TYPE = (Core.Base.Enums.MachineType)wsParamTable.GetParameterValue(WsID, "CNC_MACHINE_TYPE", WsParamType.Numeric).ToInt32(0);
         CNC_TEC = (LinearNestingTec)wsParamTable.GetParameterValue(WsID, "CNC_TEC", WsParamType.Numeric).ToInt32(0);
         CNC_ASL = wsParamTable.GetParameterValue(WsID, "CNC_ASL", WsParamType.Numeric).ToBoolean();
         _cNC_R90 = wsParamTable.GetParameterValue(WsID, "CNC_R90", WsParamType.Numeric).ToBoolean();
         // Reset on each call and read again only for a Plasma workstation that cuts, so any other
         // type always passes 0 as MaxCutLength.
         CNC_MAX_CUT_LENGTH = 0;
         _cNC_NESTING_HAUNCH = wsParamTable.GetParameterValue(WsID, "CNC_NESTING_HAUNCH", WsParamType.Numeric).ToBoolean();
         CNC_ANGLE_FLANGE_CUT = wsParamTable.GetParameterValue(WsID, "CNC_ANGLE_FLANGE_CUT", WsParamType.Numeric).ToBoolean();

         _mixTechno = wsParamTable.GetParameterValue(WsID, "MIX_TECHNO", WsParamType.Numeric).ToBoolean();
         
         CNC_SL = wsParamTable.GetParameterValue(WsID, "CNC_SL", WsParamType.Numeric).ToDouble(0);
         CNC_LEN_GRP_MACRO_MILLING = wsParamTable.GetParameterValue(WsID, "CNC_LEN_GRP_MACRO_MILLING", WsParamType.Numeric).ToDouble(0);
         CNC_2_2_MACRO_NESTING = wsParamTable.GetParameterValue(WsID, "CNC_2_2_MACRO_NESTING", WsParamType.Numeric).ToBoolean();

         _cNC_COMMON_CUT = wsParamTable.GetParameterValue(WsID, "CNC_COMMON_CUT", WsParamType.Numeric).ToBoolean();
         _cNC_SAWING_MACRO_PINCHER_SIDE = wsParamTable.GetParameterValue(WsID, "CNC_SAWING_MACRO_PINCHER_SIDE", WsParamType.Numeric).ToBoolean();
         _cNC_UNI_LARGEUR = wsParamTable.GetParameterValue(WsID, "CNC_UNI_LARGEUR", WsParamType.Numeric).ToDouble(0);
         _cNC_UNI_TOUJO = wsParamTable.GetParameterValue(WsID, "CNC_UNI_TOUJO", WsParamType.Numeric).ToBoolean();
         CNC_U_MANAGEMENT = (UManagement)wsParamTable.GetParameterValue(WsID, "CNC_U_MANAGEMENT", WsParamType.Numeric).ToInt32(0);
         _cNCCtrlLongUnloadingMachine = wsParamTable.GetParameterValue(WsID, "CNC_CTRL_LONG_UNLOADING_MACHINE", WsParamType.Numeric).ToBoolean();
         // The fallback given here is 0, not the 2500 from the field initializer.
         _valueLengthUnloadingMachine = wsParamTable.GetParameterValue(WsID, "CNC_VALUE_LENGTH_UNLOADING_MACHINE", WsParamType.Numeric).ToDouble(0);

         // The value is narrowed to UInt16 before the enum conversion. In the default unchecked
         // context 65537 becomes 1, so only the low 16 bits choose the technology.
         WorkstationTechnology = (WksCuttingTechno)(UInt16)wsParamTable.GetParameterValue(WsID, "CNC_WORKSTATION_TECHNO", WsParamType.Numeric).ToInt32(0);
         _cNC_BENCH_ENTRY = wsParamTable.GetParameterValue(WsID, "CNC_BENCH_ENTRY", WsParamType.Numeric).ToBoolean();
         CNC_LEN_MAX = wsParamTable.GetParameterValue(WsID, "CNC_LEN_MAX", WsParamType.Numeric).ToDouble(99999);
         CNC_WEIGHT_MAX = wsParamTable.GetParameterValue(WsID, "CNC_WEIGHT_MAX", WsParamType.Numeric).ToDouble(99999);
         CNC_TUBE_HEIGHT_MAX = wsParamTable.GetParameterValue(WsID, "CNC_TUBE_HEIGHT_MAX", WsParamType.Numeric).ToDouble(400);
         CNC_DIST_MACRO_MILLING = wsParamTable.GetParameterValue(WsID, "CNC_DIST_MACRO_MILLING", WsParamType.Numeric).ToInt32(0);
         CNC_POS_SMALL = (SmallPartPosition)wsParamTable.GetParameterValue(WsID, "CNC_POS_SMALL", WsParamType.Numeric).ToInt32(0);
         CNC_SPLIT_T = (SplitT)wsParamTable.GetParameterValue(WsID, "CNC_SPLIT_T", WsParamType.Numeric).ToInt32(0);

         // CNC_MIN and CNC_MAX are read only for cutting workstations. On a Laser2D workstation
         // whose technology is not handled in the switch they are also not read, and they keep
         // their earlier values.
         if (CNC_CUT)
         {
            if (WsType == Core.Base.WorkstationType.WsType.Laser2D)
            {
               switch (WorkstationTechnology)
               {
                  case WksCuttingTechno.Oxycutting:
                     CNC_MIN = wsParamTable.GetParameterValue(WsID, "CNC_MIN_OX", WsParamType.Numeric).ToDouble(0);
                     CNC_MAX = wsParamTable.GetParameterValue(WsID, "CNC_MAX_OX", WsParamType.Numeric).ToDouble(0);
                     break;
                  case WksCuttingTechno.Plasma:
                  case WksCuttingTechno.Laser:
                     CNC_MIN = wsParamTable.GetParameterValue(WsID, "CNC_MIN_PL", WsParamType.Numeric).ToDouble(0);
                     CNC_MAX = wsParamTable.GetParameterValue(WsID, "CNC_MAX_PL", WsParamType.Numeric).ToDouble(0);
                     break;
                  // A combined plasma and oxy station reports the union of both ranges. For
                  // example, oxy 10 to 60 and plasma 5 to 45 give CNC_MIN 5 and CNC_MAX 60. The
                  // separate ranges are kept in the four private fields.
                  case WksCuttingTechno.PlasmaOxy:
                  {
                     _minOx = wsParamTable.GetParameterValue(WsID, "CNC_MIN_OX", WsParamType.Numeric).ToDouble(0);
                     _maxOx = wsParamTable.GetParameterValue(WsID, "CNC_MAX_OX", WsParamType.Numeric).ToDouble(0);

                     CNC_MIN = _minOx;
                     CNC_MAX = _maxOx;

                     _minPl = wsParamTable.GetParameterValue(WsID, "CNC_MIN_PL", WsParamType.Numeric).ToDouble(0);
                     if (_minPl < CNC_MIN) CNC_MIN = _minPl;
                     _maxPl = wsParamTable.GetParameterValue(WsID, "CNC_MAX_PL", WsParamType.Numeric).ToDouble(0);
                     if (_maxPl > CNC_MAX) CNC_MAX = _maxPl;
                  }
                     break;
               }
            }
            else
            {
               // Non-Laser2D workstations use the generic CNC_MIN and CNC_MAX keys. Only the
               // Plasma type also reads a maximum cut length.
               if (WsType == Core.Base.WorkstationType.WsType.Plasma)
               {
                  CNC_MAX_CUT_LENGTH = wsParamTable.GetParameterValue(WsID, "CNC_MAX_CUT_LENGTH", WsParamType.Numeric).ToDouble(0);
               }
               CNC_MIN = wsParamTable.GetParameterValue(WsID, "CNC_MIN", WsParamType.Numeric).ToDouble(0);
               CNC_MAX = wsParamTable.GetParameterValue(WsID, "CNC_MAX", WsParamType.Numeric).ToDouble(0);
            }
         }
         // Keeps CNC_MIN no greater than CNC_MAX whatever the table held. For example, min 50 and
         // max 30 become min 30 and max 50. This runs after every branch, including when neither
         // value was read.
         if (CNC_MAX.ToDouble(0) < CNC_MIN.ToDouble(0))
         {
            Double tempValue = CNC_MAX.ToDouble(0);
            CNC_MAX = CNC_MIN.ToDouble(0);
            CNC_MIN = tempValue;
         }
         // The four TRU limits are read only when CNC_TRU is on. DIA and REP below follow the same
         // pattern with their own flags.
         CNC_TRU = wsParamTable.GetParameterValue(WsID, "CNC_TRU", WsParamType.Numeric).ToBoolean();
         if (CNC_TRU)
         {
            TRU_MAX_AME = wsParamTable.GetParameterValue(WsID, "TRU_MAX_AME", WsParamType.Numeric).ToInt32(0);
            TRU_MAX_AILE_SUP = wsParamTable.GetParameterValue(WsID, "TRU_MAX_AILE_SUP", WsParamType.Numeric).ToInt32(0);
            TRU_MAX_AILE_INF = wsParamTable.GetParameterValue(WsID, "TRU_MAX_AILE_INF", WsParamType.Numeric).ToInt32(0);
            TRU_MAX_AME_ARRIERE = wsParamTable.GetParameterValue(WsID, "TRU_MAX_AME_ARRIERE", WsParamType.Numeric).ToInt32(0);
         }
         CNC_DIA = wsParamTable.GetParameterValue(WsID, "CNC_DIA", WsParamType.Numeric).ToBoolean();
         if (CNC_DIA)
         {
            DIA_MAX_AME = wsParamTable.GetParameterValue(WsID, "DIA_MAX_AME", WsParamType.Numeric).ToInt32(0);
            DIA_MAX_AILE_SUP = wsParamTable.GetParameterValue(WsID, "DIA_MAX_AILE_SUP", WsParamType.Numeric).ToInt32(0);
            DIA_MAX_AILE_INF = wsParamTable.GetParameterValue(WsID, "DIA_MAX_AILE_INF", WsParamType.Numeric).ToInt32(0);
            DIA_MAX_AME_ARRIERE = wsParamTable.GetParameterValue(WsID, "DIA_MAX_AME_ARRIERE", WsParamType.Numeric).ToInt32(0);
         }
         CNC_REP = wsParamTable.GetParameterValue(WsID, "CNC_REP", WsParamType.Numeric).ToBoolean();
         if (CNC_REP)
         {
            REP_MAX = wsParamTable.GetParameterValue(WsID, "REP_MAX", WsParamType.Numeric).ToInt32(0);
         }
         CNC_NOTCH = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH", WsParamType.Numeric).ToInt32(0);
         // CNC_NOTCH 1 reads only CNC_SLN. CNC_NOTCH 3 reads the full notch set and the setup
         // workstation list. Any other value reads no notch parameters.
         if (CNC_NOTCH == 1)
         {
            CNC_SLN = wsParamTable.GetParameterValue(WsID, "CNC_SLN", WsParamType.Numeric).ToDouble(0);
         }
           else if (CNC_NOTCH == 3)
         {
            CNC_NOTCH_RUB = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_RUB", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_SBUT = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_SBUT", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_LUR = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_LUR", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_DMINSTZ = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_DMINSTZ", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN_413 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN_413", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN_415 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN_415", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN157 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN157", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN1352 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN1352", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN1353 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN1353", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN632 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN632", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN023 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN023", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN024 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN024", WsParamType.Numeric).ToDouble(0);
            CNC_NOTCH_GEN367 = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN367", WsParamType.Numeric).ToDouble(0);

            CNC_NOTCH_ANGLE_CUTTING = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_ANGLE_CUTTING", WsParamType.Numeric).ToBoolean();
            CNC_NOTCH_504PS = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_504PS", WsParamType.Numeric).ToBoolean();
            CNC_NOTCH_TIPOD = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_TIPOD", WsParamType.Numeric).ToBoolean();

            // This key is read as a Multi parameter and split on commas. For example, "3,5" adds
            // the SetupWorkstation values 3 and 5 in that order.
            Object value = wsParamTable.GetParameterValue(WsID, "CNC_NOTCH_GEN2104", WsParamType.Multi);
            string[] valueList = value.ToString().Split(',');
            for (int i = 0; i < valueList.Length; ++i)
            {
               string st = valueList[i];
               // Each piece goes through ToInt32(0) and is then cast to the enum without a range
               // check.
               _bradavanGsWorkstation.Add((Core.Base.Enums.SetupWorkstation) st.ToInt32(0));
            }
         }
         CNC_SAWING_MACO = wsParamTable.GetParameterValue(WsID, "CNC_SAWING_MACO", WsParamType.Numeric).ToInt32(0);
         // Mode 1 reads only a flag and mode 2 reads only a numeric value.
         // NewLinearNestingParameters uses the same mode numbers to decide which of the two to
         // copy.
         switch (CNC_SAWING_MACO)
         {
            case 1:
               _cNC_SAW_MACO_BAS_DISK_SAW = wsParamTable.GetParameterValue(WsID, "CNC_SAW_MACO_BAS_DISK_SAW", WsParamType.Numeric).ToBoolean();
               break;
            case 2:
               _cNC_SAW_MACO_BAS_ALESAGE = wsParamTable.GetParameterValue(WsID, "CNC_SAW_MACO_BAS_ALESAGE", WsParamType.Numeric).ToDouble(0);
               break;
         }

         // The two distance values are read only when the CNC_TRANSFERT flag is on, and they are
         // passed on only under the same flag.
         _cncSirio = wsParamTable.GetParameterValue(WsID, "CNC_TRANSFERT", WsParamType.Numeric).ToBoolean();
         if (_cncSirio)
         {
            _cNC_GEN1349 = wsParamTable.GetParameterValue(WsID, "CNC_DIST_TRANSFERT", WsParamType.Numeric).ToDouble(0);
            _cNC_GEN1350 = wsParamTable.GetParameterValue(WsID, "CNC_DIST_TRANSFERTLONG", WsParamType.Numeric).ToDouble(0);
         }

         // The packet dimensions and options are read only when CNC_PACKET is on.
         _cNC_PACKET = wsParamTable.GetParameterValue(WsID, "CNC_PACKET", WsParamType.Numeric).ToBoolean();
         if (_cNC_PACKET)
         {
            _cNC_PACKET_WIDTH = wsParamTable.GetParameterValue(WsID, "CNC_PACKET_WIDTH", WsParamType.Numeric).ToDouble(0);
            _cNC_PACKET_HEIGHT = wsParamTable.GetParameterValue(WsID, "CNC_PACKET_HEIGHT", WsParamType.Numeric).ToDouble(0);
            _cNC_PACKET_IMBU = wsParamTable.GetParameterValue(WsID, "CNC_PACKET_IMBU", WsParamType.Numeric).ToBoolean();
            _cncPacketRect = wsParamTable.GetParameterValue(WsID, "CNC_PACKET_RECT", WsParamType.Numeric).ToBoolean();
            _cNC_PACKET_SP = wsParamTable.GetParameterValue(WsID, "CNC_PACKET_SP", WsParamType.Numeric).ToDouble(0);
         }
      }

      /// <summary>
      /// Builds a new parameter object from the values SetParam stored. The workstation values go
      /// first, then the per-profile overrides, and then the settings that depend on technology,
      /// type and brand. The order matters: values set after the override block cannot be replaced
      /// by a profile row. Brand and CncType must be assigned before this call because AllowBothCut
      /// reads them.
      /// </summary>
      public LinearNestingParameters NewLinearNestingParameters(Profile_Row profileRow)
      {
         // The arguments are positional and follow the constructor's parameter order. The literal
         // false and 0 are fixed for every workstation.
         var v = new LinearNestingParameters(CNC_SC, CNC_SL, CNC_SLN, CNC_SRS, CNC_SP, CNC_ASL,
            false, CNC_TEC, CNC_CUT, CNC_MIN, CNC_MAX, CNC_NOTCH, CNC_SAWING_MACO, 0, CNC_SPLIT_T, CNC_DIST_MACRO_MILLING);

         // Only the setting that belongs to the active sawing mode is copied. For any other mode
         // both stay as the constructor leaves them.
         switch (CNC_SAWING_MACO)
         {
            case 1:
               v.SawingMacroBandSaw = _cNC_SAW_MACO_BAS_DISK_SAW;
               break;
            case 2:
               v.ValueSawingMacro = _cNC_SAW_MACO_BAS_ALESAGE;
               break;
         }
         // The common cut, unloading length and macro settings have no per-profile override, so
         // they always come from the workstation.
         v.CommonCut = _cNC_COMMON_CUT;
         v.CommonCutWidth = _cNC_UNI_LARGEUR;
         v.CommonCutAlways = _cNC_UNI_TOUJO;
         v.CheckUnloadLength = _cNCCtrlLongUnloadingMachine;
         v.CheckUnloadLengthValue = _valueLengthUnloadingMachine;
         v.MaxCutLength = CNC_MAX_CUT_LENGTH;
         v.SawingMacroPincherSide = _cNC_SAWING_MACRO_PINCHER_SIDE;
         v.MillingMacroLengthGroup = CNC_LEN_GRP_MACRO_MILLING;

         #region TechnoBarParameter

         // A per-profile row replaces the cut values (Sl, Sc, Srs, Jalvavel) and the technology
         // for this profile only. Empty fields become 0, not the workstation value.
         if (WsParamProfileTable != null && WsParamProfileTable.Count > 0)
         {
            var row = WsParamProfileTable.GetWsParamProfileRowForProfileRow(profileRow, WsID);
            if (row != null)
            {
               v.Sl = row.WSPR_SL.ToDouble(0);
               v.Sc = row.WSPR_SC.ToDouble(0);
               v.Srs = row.WSPR_SRS.ToDouble(0);
               v.Sp = row.WSPR_SP.ToDouble(0);
               v.Tec = row.WSPR_TEC.ToEnumType(default(LinearNestingTec));
            }
         }

         #endregion


         // The separate plasma and oxy ranges are copied only for PlasmaOxy. They hold values only
         // if SetParam took the Laser2D PlasmaOxy branch, and are 0 otherwise.
         if (WorkstationTechnology == WksCuttingTechno.PlasmaOxy)
         {
            v.MinCutAnglePlasma = _minPl;
            v.MaxCutAnglePlasma = _maxPl;
            v.MinCutAngleOxy = _minOx;
            v.MaxCutAngleOxy = _maxOx;
         }

         // Both cuts are allowed on every Laser2D workstation. A Plasma workstation allows them
         // only for one specific brand combined with one specific CNC type.
         v.AllowBothCut = WsType == Core.Base.WorkstationType.WsType.Laser2D || (WsType == WorkstationType.WsType.Plasma && Brand == WorkstationBrand.Fictor && CncType == WorkstationCnc.XBlade);


         v.MachineType = CNC_MACHINE_TYPE;
         v.UManagement = CNC_U_MANAGEMENT;
         v.Brand = Brand;
         v.CncSirio = _cncSirio;
         // The transfer distances are copied only when the flag is on; otherwise Gen1349 and
         // Gen1350 keep whatever the new object holds.
         if (v.CncSirio)
         {
            v.Gen1349 = _cNC_GEN1349;
            v.Gen1350 = _cNC_GEN1350;
         }
         return v;
      }
   }
}
