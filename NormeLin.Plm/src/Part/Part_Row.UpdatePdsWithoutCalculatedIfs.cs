/*
 * Computes a part's weights, rebuilds its CAM buffer, chooses its fabrication group, and reads or
 * writes drilling references and the scribing process on the manager's CAM model. SetGrpProfil
 * walks the group rows in order and keeps the first row that passes four tests in turn: profile
 * details, machine tools, length/weight/width properties and name prefix. IsPrfGrpAllowed applies
 * the same four tests to a single group found by id. Both tests load the part's tool lists lazily
 * into BradavanUsi and BradavanUsiNotMachine, and the CAM setters push each change to the 3D model
 * through UpdateCam3DWithCam.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.DllImport;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin.Base.Profile;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Services.Cad.Modeler;
using NormeLin.Plm.GrpDet;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.GrpFabPrefix;
using NormeLin.Plm.GrpTool;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Part
{
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Plates get gross weight from ComputeWeight(false) and net weight from
        /// ComputeWeight(true). Other profiles always get gross weight; net weight copies gross
        /// when the CAM allows the fast computation, and otherwise is recomputed in detailed mode
        /// unless beamCalucaltedIfs is true.
        /// </summary>
        private void UpdatePdsWithoutCalculatedIfs(bool beamCalucaltedIfs = false)
        {
            if (this.Prf.PRF_CAT.ToProfileCategory().IsPlate())
            {
                this.PCE_PDS_BRUT = this.ComputeWeight(false);
                this.PCE_PDS = this.ComputeWeight(true);
                return;
            }
            this.PCE_PDS_BRUT = this.ComputeWeight(false);
            CCam cam = this.GetManager().Cam;
            // When the fast path is not taken and beamCalucaltedIfs is true, PCE_PDS keeps
            // whatever value it already had.
            if (cam != null && CanUseComputeWeightFast(cam))
                this.PCE_PDS = this.PCE_PDS_BRUT;
            else if (!beamCalucaltedIfs)
                this.PCE_PDS = (object)this.ComputeWeight(ModelComputationData.Weight, ModelComputationProfileModelling.Detailed);
        }

        public void RefreshCam(string sCOM_NAM, string sPRF_NAM)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Presizes the buffer; longer content still grows it as needed.
            stringBuilder.Capacity = 10000;
            stringBuilder.Append(this.GetManager().CamString);
            // Null or unconvertible length, width and unit fields reach Init_Piece as 0.
            Dessin.Init_Piece(sCOM_NAM, this.PCE_NAM.ToString(), sPRF_NAM, this.PCE_LEN.ToDouble(0.0), this.PCE_WDT.ToDouble(0.0), this.PCE_UNI.ToInt32(0), stringBuilder, Variables.AppName);
            this.GetManager().CamString = stringBuilder.ToString();
            // PCE_CAM is read from the manager's Cam only after CamString has been replaced with
            // the rebuilt text.
            this.PCE_CAM = CamHelper.GetCamBytes(this.GetManager().Cam);
        }

        /// <summary>
        /// Does nothing when PCE_MAN is nonzero, so such a part keeps its GRP_ID. A negative weight
        /// asks for GetWeightForProfilGroup instead. Any exception clears GRP_ID and is rethrown
        /// only when throwException is true.
        /// </summary>
        public void SetGrpProfil(
          DataSet dsGrpFab,
          Profile_Row profileRow,
          double weight,
          bool next,
          bool throwException = false)
        {
            bool flag = false;
            GrpFab_Row grpFab = (GrpFab_Row)null;
            if (Convert.ToInt32(this.PCE_MAN) == 0)
            {
                try
                {
                    bool valid = false;
                    // An empty group table or a null or zero PRF_ID leaves valid false, so GRP_ID
                    // is cleared.
                    if (dsGrpFab.Tables[0].Rows.Count > 0 && (int)ConversionFunctions.ZeroSiNull(this.PRF_ID) > 0)
                    {
                        CCam cam = this.GetManager().Cam;
                        this.InitializeGrpProfilProperties(profileRow);
                        Dictionary<string, double> unifiedCache = this.GetUnifiedCache(cam);
                        if (weight < 0.0)
                            weight = this.GetWeightForProfilGroup();
                        foreach (DataRow row in dsGrpFab.Tables[0].Rows)
                        {
                            // With next set, rows are skipped up to and including the current
                            // group, and testing resumes after it. For rows A, B, C with current
                            // group B: A is skipped, B sets flag and is skipped, C is tested. If
                            // the current group is not among the rows, every row is skipped and
                            // GRP_ID is cleared; if GRP_ID is null, no row is skipped.
                            if (next && !flag && this.GRP_ID != DBNull.Value)
                            {
                                flag = Convert.ToInt32(this.GRP_ID) == Convert.ToInt32(row["GRP_ID"]);
                            }
                            else
                            {
                                // Assigning here resets valid for each tested row.
                                valid = GrpDet_Factory.TestGrpDetWithProfile(row.GetChildRows("GRP_FAB_GRP_DET"), this.Prf);
                                if (valid)
                                {
                                    if (this.BradavanUsiNotMachine == null)
                                        this.LoadBradavanUsiNotMachine();
                                    if (this.BradavanUsi == null)
                                        this.LoadBradavanUsi();
                                    // The tool test runs only when a tool list exists; otherwise
                                    // the detail result stands.
                                    if (this.BradavanUsi != null)
                                    {
                                        // Tools listed as not machined are removed before the
                                        // test, e.g. tools [3, 5, 7] minus [5] leave [3, 7].
                                        List<int> all = this.BradavanUsi;
                                        // les outils manuelles n'interviennent pas pur calculer le groupe
                                        if (this.BradavanUsiNotMachine != null)
                                            all = this.BradavanUsi.Where(t => !this.BradavanUsiNotMachine.Contains(t)).ToList();

                                        valid = GrpTool_Factory.TestGrpToolForUsi(row.GetChildRows("GRP_FAB_GRP_TOOL"), all);
                                    }
                                }
                                if (valid)
                                {
                                    grpFab = new GrpFab_Row(row);
                                    // For the three listed category codes the part width (0 when
                                    // null) is passed; every other category passes -1.
                                    double num2 = (this.Prf.PRF_CAT.ToString() == "501" || this.Prf.PRF_CAT.ToString() == "502" || this.Prf.PRF_CAT.ToString() == "504") ? (double)ConversionFunctions.ZeroSiNull(this.PCE_WDT) : -1.0;
                                    valid = grpFab.TestPropertyForPart((double)ConversionFunctions.ZeroSiNull(this.PCE_LEN), unifiedCache, weight, num2, false, this.PCE_DORREVIK.ToBoolean(false));
                                }
                                if (valid && this.PCE_NAM != DBNull.Value)
                                    valid = GrpFabPrefix_Factory.TestPrefixForPart(row.GetChildRows("GRP_FAB_GRP_FAB_PREFIX"), this.PCE_NAM.ToString());
                                // The first row passing all tests wins, so row order sets
                                // priority.
                                if (valid)
                                    break;
                            }
                        }
                    }
                    // valid can only be true after a row passed the property test, so grpFab is
                    // set here.
                    if (valid)
                        this.GRP_ID = (object)grpFab.GRP_ID;
                    else
                        this.GRP_ID = DBNull.Value;
                }
                catch
                {
                    this.GRP_ID = DBNull.Value;
                    if (throwException)
                        throw;
                }
            }
        }

        /// <summary>
        /// Unlike SetGrpProfil, this applies no PCE_MAN check and no exception handling, always
        /// computes its own weight, and tests against the given profileRow rather than this.Prf.
        /// The group rows are those of the current company.
        /// </summary>
        internal bool IsPrfGrpAllowed(int GRP_ID, Profile_Row profileRow)
        {
            DataSet dataSetGrpFab = GrpFab_Factory.GetDataSetGrpFab(GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID).GetTable(), CurrentCompany.ID);
            DataRow dataRow = null;
            CCam cam = this.GetManager().Cam;
            Dictionary<string, double> unifiedCache = this.GetUnifiedCache(cam);
            double weightForProfilGroup = this.GetWeightForProfilGroup();
            foreach (DataRow row in dataSetGrpFab.Tables[0].Rows)
            {
                // Row ids that do not convert become 0 for this comparison.
                if (GRP_ID == row["GRP_ID"].ToInt32(0))
                {
                    dataRow = row;
                    break;
                }
            }
            // An id missing from the company's groups is not allowed.
            if (dataRow == null)
                return false;
            bool flag2 = GrpDet_Factory.TestGrpDetWithProfile(dataRow.GetChildRows("GRP_FAB_GRP_DET"), profileRow);
            if (flag2)
            {
                if (this.BradavanUsiNotMachine == null)
                    this.LoadBradavanUsiNotMachine();
                if (this.BradavanUsi == null)
                    this.LoadBradavanUsi();
                if (this.BradavanUsi != null)
                {
                    // Manual tools are excluded exactly as in SetGrpProfil.
                    List<int> all = this.BradavanUsi;
                    // les outils manuelles n'interviennent pas pur calculer le groupe
                    if (this.BradavanUsiNotMachine != null)
                        all = this.BradavanUsi.Where(t => !this.BradavanUsiNotMachine.Contains(t)).ToList();

                    flag2 = GrpTool_Factory.TestGrpToolForUsi(dataRow.GetChildRows("GRP_FAB_GRP_TOOL"), all);
                }
            }
            if (flag2)
            {
                GrpFab_Row grpFab = new GrpFab_Row(dataRow);
                double num2 = (profileRow.PRF_CAT.ToString() == "501" || profileRow.PRF_CAT.ToString() == "502" || profileRow.PRF_CAT.ToString() == "504") ? (double)ConversionFunctions.ZeroSiNull(this.PCE_WDT) : -1.0;
                flag2 = grpFab.TestPropertyForPart((double)ConversionFunctions.ZeroSiNull(this.PCE_LEN), unifiedCache, weightForProfilGroup, num2, false, this.PCE_DORREVIK.ToBoolean(false));
            }
            if (flag2 && this.PCE_NAM != DBNull.Value)
                flag2 = GrpFabPrefix_Factory.TestPrefixForPart(dataRow.GetChildRows("GRP_FAB_GRP_FAB_PREFIX"), this.PCE_NAM.ToString());
            return flag2;
        }

        /// <summary>
        /// Loads the part's full tool list, or an empty list when PCE_ID is null, so the null
        /// checks in the group tests trigger loading only once.
        /// </summary>
        public void LoadBradavanUsi() => this.BradavanUsi = this.PCE_ID.IsNotNullOrDbNull() ? PartTool_Factory.BradavanTolIdForPart(Convert.ToInt32(this.PCE_ID), false) : new List<int>();

        /// <summary>
        /// Same query with the flag set to true; the group tests subtract this list from
        /// BradavanUsi as manual tools.
        /// </summary>
        public void LoadBradavanUsiNotMachine()
        {
            if (this.PCE_ID.IsNotNullOrDbNull())
                this.BradavanUsiNotMachine = PartTool_Factory.BradavanTolIdForPart(Convert.ToInt32(this.PCE_ID), true);
            else
                this.BradavanUsiNotMachine = new List<int>();
        }

        /// <summary>
        /// Returns false and changes nothing when there is no CAM or its type is PROFILE; otherwise
        /// it stores the four references and refreshes the 3D model.
        /// </summary>
        public bool SetPercageReference(
          PercageRef RefAme,
          PercageRef RefAileSup,
          PercageRef RefAileInf,
          PercageRef RefAmeArriere)
        {
            CCam cam = this.GetManager().Cam;
            if (cam != null && cam.type != CamEntitee.PROFILE)
            {
                cam.SetPercageRef(RefAme, RefAileSup, RefAileInf, RefAmeArriere);
                this.UpdateCam3DWithCam(cam, false);
                return true;
            }
            return false;
        }

        public void GetPercageReference(
          out PercageRef ameRef,
          out PercageRef aileSupRef,
          out PercageRef aileInfRef,
          out PercageRef ameArriereRef,
          out bool ameHolePresent,
          out bool aileSupHolePresent,
          out bool aileInfHolePresent,
          out bool ameArriereHolePresent)
        {
            CCam cam = this.GetManager().Cam;
            // Defaults make every output defined when there is no CAM.
            ameRef = aileInfRef = aileSupRef = ameArriereRef = PercageRef.None;
            aileSupHolePresent = ameHolePresent = aileInfHolePresent = ameArriereHolePresent = false;
            if (cam != null)
                cam.GetPercageReference(out ameRef, out aileSupRef, out aileInfRef, out ameArriereRef,
                    out ameHolePresent, out aileSupHolePresent, out aileInfHolePresent, out ameArriereHolePresent);
        }

        /// <summary>
        /// Returns true only when the CAM exists, is not of type PROFILE, the second output of
        /// GetScribingProcess is true and the requested process differs from the current one.
        /// Asking for the current process returns false without touching the model.
        /// </summary>
        public bool SetScribingProcess(ScribingProcess process)
        {
            CCam cam = this.GetManager().Cam;
            if (cam != null && cam.type != CamEntitee.PROFILE)
            {
                ScribingProcess process1;
                GetScribingProcess(out process1, out var b);
                if (b && process1 != process)
                {
                    cam.SetScribingProcess(process);
                    this.UpdateCam3DWithCam(cam, false);

                    // With part checking enabled, a changed scribing process resets PCE_CHK to 0.
                    if (ValvoNia.Base.Param.PartChecking)
                        PCE_CHK = 0;

                    return true;
                }
            }
            return false;
        }
    }
}
