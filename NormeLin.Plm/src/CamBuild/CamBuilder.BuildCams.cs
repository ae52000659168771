/*
 * Turns a set of DataTables into CCam objects and writes them to a stream, for the CAM-bloc rows
 * attached to each part. The part, CAM-bloc and detail tables are joined in a working DataSet
 * through two relations on ICamBuild.LigneID. For each part, a CCam is either unpacked from its
 * stored zip or initialised from its profile, and its machining list is rebuilt from the detail
 * rows. When cnc is set, the CNC tables drive origins, mirrors and do-not-machine flags. For each
 * CAM-bloc row, the same CCam gets a freshly cleared header filled from that row, then it is
 * written and progress events are raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Services.Cad;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Math = System.Math;
using Directory = System.IO.Directory;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Classe permettant la constitution d'une structure C#
    /// d'un CAM à partir de plusieurs DataTables de la DataSource.
    /// Le fichier retour est obtenu par l'appel d'une des méthodes Write().
    /// </summary>
    public partial class CamBuilder
    {
        /// <summary>
        /// Needs sw, dtPart, dtPartBlocCam and dtPartBlocDet to be non-null. Those three tables are
        /// moved into a new DataSet, so ADO.NET throws if one of them already belongs to another
        /// DataSet. The relations are built with default constraints, so LigneID must be unique in
        /// dtPart, and every child LigneID must exist in dtPart. The other tables may be null; each
        /// one is only read after its own null check or behind the cnc flag. The CAM-bloc rows are
        /// the unit of work: iCount is their total, and each written CAM counts one.
        /// </summary>
        void BuildCams(StreamWriter sw,
            DataTable dtPart,
            DataTable dtPartBlocCam,
            DataTable dtPartBlocDet,
            DataTable dtPartBlocCncBar,
            DataTable dtPartBlocCncDet,
            DataTable dtPartBlocCncDetGrp,
            DataTable dtCycleFolder,
            DataTable dtUnknown,
            DataTable dtAdd,
            DataTable dtOpTitle,
            NestdetFile_Table tblnestdetfile)
        {
            // The same information entry is logged on entry and on exit, whether or not any CAM is
            // written.
            Log.WriteLog( LogEventType.Information, lm.Comp(lg.PLM.CAM), "", "");
            var iPercent = 0;
            var iCount = 0;
            var iDone = 0;
            CncDataSet cds = null;
            // One exception without a parameter name covers the four required arguments.
            if ((null == sw) || (null == dtPart) || (null == dtPartBlocCam) || (null == dtPartBlocDet))
                throw new ArgumentNullException();
            // With no CAM-bloc rows, nothing is written and no progress event is raised; only the
            // two log entries occur.
            iCount = dtPartBlocCam.Rows.Count;
            if (iCount > 0)
            {
                // Progress starts at 0 here and is raised again only when the rounded percentage
                // changes, down to the final 100.
                OnProgressChanged(0, lm.Comp(lg.PLM.CamBuilding));
                var boDones = false;
                var _CamTri = new CCam();
                _CamTri.Encoder = encoder;
                var dsWork = new DataSet();
                dsWork.Tables.Add(dtPart);
                dsWork.Tables.Add(dtPartBlocCam);
                dsWork.Tables.Add(dtPartBlocDet);
                // CAMPARENT links each part to its CAM-bloc rows, and DETAILPARENT links it to its
                // detail rows. Both relations use the LigneID column, and GetChildRows below
                // depends on these exact names.
                dsWork.Relations.Add("CAMPARENT", dsWork.Tables[0].Columns[ICamBuild.LigneID], dsWork.Tables[1].Columns[ICamBuild.LigneID]);
                dsWork.Relations.Add("DETAILPARENT", dsWork.Tables[0].Columns[ICamBuild.LigneID], dsWork.Tables[2].Columns[ICamBuild.LigneID]);
                // The CNC data set is built only in CNC mode, and it is only read by
                // ApplyOriginsAndMirrors inside the same cnc test.
                if (cnc)
                    cds = new CncDataSet(
                        dtPartBlocCncBar,
                        dtPartBlocCncDet,
                        dtPartBlocCncDetGrp);
                // Caches the ExistUsinageType result per part line id, so each id is evaluated
                // once. A null result is cached too, because ContainsKey rather than the value
                // decides whether to look it up again.
                var DataPli = new Dictionary<int, kk>();
                foreach (DataRow Cam in dsWork.Tables[0].Rows)
                {
                    var iLineID = Cam[ICamBuild.LigneID].ToInt32();
                    kk _Nesting = null;
                    // Without dtUnknown, _Nesting stays null, so no hole, mark or scribing
                    // filtering is applied to this part.
                    if ((null != dtUnknown))
                        if (DataPli.ContainsKey(iLineID))
                            _Nesting = DataPli[iLineID];
                        else
                        {
                            _Nesting = ExistUsinageType(dtUnknown, iLineID);
                            DataPli.Add(iLineID, _Nesting);
                        }
                    // Despite the name, m_drDetail holds the CAM-bloc rows (table 1) and m_drOper
                    // holds the detail rows (table 2). A part with no CAM-bloc row produces no
                    // output at all.
                    var m_drDetail = Cam.GetChildRows("CAMPARENT");
                    if (m_drDetail.Length > 0)
                    {

                        var m_drOper = Cam.GetChildRows("DETAILPARENT");
                        // A fresh CCam per part: everything set below is shared by all CAM-bloc
                        // rows of this part, and only its Head is reset per row.
                        _CamTri = new CCam();
                        _CamTri.Encoder = encoder;
                        // boDones marks a CAM that must be built from the profile instead of the
                        // stored zip. That happens when only CNC cycles are wanted or the row has
                        // no zip, and it later produces the CAM_INITIALISEE header.
                        boDones = onlyCncCycle || Cam[ArticleBlocsCam.IZipBloc] == DBNull.Value;

                        if (!boDones)
                        {
                            _CamTri.FromByteZip((byte[])Cam[ArticleBlocsCam.IZipBloc]);
                            // A shape without a reference is replaced by one rebuilt from the
                            // profile of the first CAM-bloc row, using its Var1 and DevPart
                            // values. If the profile is not found, the stored shape is kept.
                            if (_CamTri.Shape.Reference == Origine.SANS_REPERE)
                            {
                                // Au moins une opération a été créée artificiellement, on reconstruit donc les éléments
                                var dRow = Profile_Factory.GetById((int)m_drDetail[0][ArticlePhasesDetail.IProfile]).GetFirst();
                                if (dRow != null)
                                    _CamTri.Shape = dRow.ToProfileCam().ToShape(Convert.ToDouble(m_drDetail[0][ArticlePhasesDetail.IProduction_Matiere_Var1]), Convert.ToDouble(m_drDetail[0][ArticlePhasesDetail.DevPart]));
                            }
                            // Inputs are dropped when the milling import is neutralised; the Guid
                            // list is cleared in every case.
                            if (NeuterImportFraisage)
                                _CamTri.Input.Clear();
                            _CamTri.Guid.Clear();
                            // Each nesting flag that is false removes the matching holes, marks or
                            // scribings stored in the zip. When the flag is true, they are kept.
                            if (_Nesting != null)
                            {
                                if (!_Nesting.Drilling)
                                    if (_CamTri.Hole.Count > 0)
                                        _CamTri.Hole.Clear();
                                if (!_Nesting.Marking)
                                    if (_CamTri.Mark.Count > 0)
                                        _CamTri.Mark.Clear();
                                if (!_Nesting.Scribing)
                                    if (_CamTri.Scribing.Count > 0)
                                        _CamTri.Scribing.Clear();
                            }
                        }
                        else
                        {
                            // The CAM is initialised from the profile of the first CAM-bloc row,
                            // with its Var1, DevPart and length unit. If the profile is missing,
                            // it stays an empty CCam.
                            var oProfile = Profile_Factory.GetById((int)m_drDetail[0][ArticlePhasesDetail.IProfile]).GetFirst();
                            if (oProfile != null)
                                _CamTri.InitCam(
                                    oProfile.ToProfileCam(),
                                    Convert.ToDouble(m_drDetail[0][ArticlePhasesDetail.IProduction_Matiere_Var1]),
                                    Convert.ToDouble(m_drDetail[0][ArticlePhasesDetail.DevPart]),
                                    (Unite)Convert.ToInt32(m_drDetail[0][ArticlePhasesDetail.UniteLongueur]),
                                    true);
                        }
                        // Machining is cleared so the list below holds exactly one entry per
                        // detail row, whatever the zip contained. Duplicate holes are then
                        // removed, and the CAM is reframed only when the milling import is
                        // neutralised.
                        _CamTri.type = CamEntitee.COMPONENT; // On initialise la structure comme provenant d'un composant
                        _CamTri.Machining.Clear();
                        _CamTri.SupprimeTrouEnDouble();
                        if (NeuterImportFraisage)
                            _CamTri.Recadre();

                        var boClef = false;
                        DataRow[] drCncBars = null;
                        var iCncFabrication = -1;
                        // iCncFabrication comes from the first CAM-bloc row and stays -1 outside
                        // CNC mode. In that case, the DWG lookup further down filters on -1.
                        if (cnc)
                        {
                            iCncFabrication = Convert.ToInt32(m_drDetail[0][ArticlePhasesDetail.ICNC_Fabrication]);
                            // The first Select only tests whether any bar row uses this id as
                            // ICAMBLOCK. Only then are the bar rows reselected by ICNCFABRICATION,
                            // and boClef keeps the result of that first test.
                            drCncBars = dtPartBlocCncBar.Select(string.Format(@"ICAMBLOCK ={0}" + "", iCncFabrication));
                            boClef = null != drCncBars && drCncBars.Length > 0;
                            if (boClef)
                                drCncBars = dtPartBlocCncBar.Select(string.Format(@"ICNCFABRICATION ={0}" + "", iCncFabrication));
                        }
                        var deDetail = m_drOper;
                        for (var i = 0; i < deDetail.Length; i++)
                        {
                            var drTmp2 = deDetail[i];
                            var _CamMachoBloc = new CamMachining();
                            _CamMachoBloc.Encoder = encoder;
                            _CamMachoBloc.Name = drTmp2[ArticleBlocsAction.INom_intitule].ToString().Trim();
                            _CamMachoBloc.Quantity = Convert.ToInt32(drTmp2[ArticleBlocsAction.IQuantite]);
                            _CamMachoBloc.Unit = CamMachiningUnit.NonInitialise;
                            _CamMachoBloc.Comment = ToStrin(drTmp2[ArticleBlocsAction.ICommentaire]);
                            _CamMachoBloc.Description = ToStrin(drTmp2[ArticleBlocsAction.IDescription]);
                            _CamMachoBloc.Correspondence = (Usinage)Convert.ToInt32(drTmp2[ArticleBlocsAction.ICorrespondance]);
                            _CamMachoBloc.Quantity1 = Convert.ToDouble(drTmp2[ArticleBlocsAction.IQuantite1]);
                            _CamMachoBloc.Quantity2 = Convert.ToDouble(drTmp2[ArticleBlocsAction.IQuantite2]);
                            _CamMachoBloc.Quantity3 = Convert.ToDouble(drTmp2[ArticleBlocsAction.IQuantite3]);
                            _CamMachoBloc.Quantity4 = Convert.ToDouble(drTmp2[ArticleBlocsAction.IQuantite4]);
                            _CamMachoBloc.DoNotMachine = false;
                            // The block is flagged DoNotMachine as soon as any selected bar has a
                            // CNC detail row matching its detail id, this action and this
                            // fabrication. For example, bars with details 3 and 8, where only
                            // detail 8 has a row for action 12, flag action 12.
                            if (boClef)
                            {
                                var iAction = Convert.ToInt32(drTmp2[ArticleBlocsAction.IAction]);
                                for (var j = 0; j < drCncBars.Length; j++)
                                {
                                    var iCncDetail = Convert.ToInt32(drCncBars[j]["ICNCDETAIL"]);
                                    var drCncDets = dtPartBlocCncDet.Select(string.Format(@"ICNCDETAIL={0} AND IACTION={1} AND ICNC_FABRICATION={2}", iCncDetail, iAction, iCncFabrication));
                                    if (null != drCncDets && drCncDets.Length > 0)
                                        _CamMachoBloc.DoNotMachine = true;
                                }
                            }

                            _CamTri.Machining.Add(_CamMachoBloc);
                        }
                        // Pour certains clients on ajoute des opérations qui n'apparaitront pas sur le plan de détail. 
                        // On ajoute en tête la machinage ok/null
                        if (handling)
                        {
                            if (null != dtAdd)
                            {
                                var boBlk = false;
                                foreach (DataRow dr in dtAdd.Rows)
                                {
                                    var iCncDetail = dr["ICNCDETAIL"].ToInt32(0);

                                    if (dr["TYPEADD"].ToInt32(0) != 0) continue;
                                    if ((boBlk)) continue;
                                    var _Blc = new CamUnknown();
                                    _Blc.bloc = @"OKNULL";
                                    _Blc.lig = string.Format(@"CNCDETAIL={0}", iCncDetail);
                                    _CamTri.Unknown.Add(_Blc);
                                    boBlk = true;
                                }
                            }
                        }

                        List<int> lCncPrincipaux = null;
                        if (cnc)
                        {
                            // Recherche des noeuds principaux
                            lCncPrincipaux = new List<int>();
                            foreach (var t in m_drDetail)
                            {
                                var iCncDet = t[ArticlePhasesDetail.ICNC_Fabrication].ToInt32(0);
                                if (lCncPrincipaux.Contains(iCncDet)) continue;
                                lCncPrincipaux.Add(iCncDet);
                            }
                        }

                        // Each CAM-bloc row writes one CAM, reusing the part's CCam. Changes made
                        // here by origin handling remain for the following rows, since only Head
                        // is cleared.
                        foreach (var drOperation in m_drDetail)
                        {
                            // In CNC mode, rows outside symmetry group 1 are skipped, without
                            // being written or counted, when IsFabdetOK rejects their fabrication
                            // id. Group 1 rows always go on.
                            if (cnc && (drOperation[ArticlePhasesDetail.IGroupeSymetrie].ToInt32(0) != 1))
                            {
                                if (!IsFabdetOK(drOperation[ArticlePhasesDetail.ICNC_Fabrication].ToInt32(0)))
                                    continue;
                            }

                            int[] iCncDet;
                            if (cnc)
                            {
                                // With GUID management and an independent detail (value 2), the
                                // origins are limited to this row's own fabrication id instead of
                                // all principal ids.
                                iCncDet = lCncPrincipaux?.ToArray();
                                //Si cnc et gestion par GUID et detail independant alors neutralisation de la génération des origines 
                                if (Param.GestionGuid && (drOperation[ArticlePhasesDetail.ICNC_IndepDetail].ToInt32(0) == 2))
                                    iCncDet = new[] { drOperation[ArticlePhasesDetail.ICNC_Fabrication].ToInt32(0) };
                                // Any non-zero symmetry group goes through origins and mirrors.
                                // Group 0 instead takes the single-bar origin shift.
                                if ((drOperation[ArticlePhasesDetail.IGroupeSymetrie].ToInt32(0) != 0)
                                    || ((drOperation[ArticlePhasesDetail.IGroupeSymetrie].ToInt32(0) == 1)
                                        && (drOperation[ArticlePhasesDetail.ISymetries].ToInt32(0) == 1)))
                                {
                                    ApplyOriginsAndMirrors(_CamTri, cds, iCncDet, dtAdd); // Gestion des origines et miroirs
                                }
                                else
                                {
                                    // iPos is the bar id itself when the bar is in dtcncBar;
                                    // otherwise it is the IPOSITION of the first matching
                                    // DtSousBar row. No origin is applied when neither table
                                    // matches or the value is not positive.
                                    var iPos = -1;
                                    // Gestion des décalages d'origine en unitaire
                                    var drSlopeBar = dtcncBar.Select(@"IBAR=" + drOperation[ArticlePhasesDetail.ICNCBARS]);
                                    if (null != drSlopeBar && (drSlopeBar.Length > 0))
                                        iPos = drOperation[ArticlePhasesDetail.ICNCBARS].ToInt32(0);
                                    else
                                    {
                                        var drPlainBar = DtSousBar.Select(@"IBAR=" + drOperation[ArticlePhasesDetail.ICNCBARS]);
                                        if (null != drPlainBar && (drPlainBar.Length > 0))
                                            iPos = drPlainBar[0][@"IPOSITION"].ToInt32(0);
                                    }

                                    if (iPos > 0)
                                        ApplyBarOrigin(_CamTri, iPos);
                                }
                            }

                            // The header is rebuilt from scratch for each row, so values written
                            // for a previous CAM-bloc row of the same part never leak into this
                            // one.
                            _CamTri.Head.Clear();

                            // Phase headers are written only when phase management is on, and each
                            // value only when it is not DBNull.
                            if (Param.bPhase)
                            {
                                if (drOperation[ArticlePhases.IConstituePhase] != DBNull.Value)
                                    _CamTri.WriteHead(@"PHASE_CALEPINAGE", ToStrin(drOperation[ArticlePhases.IConstituePhase]));
                                if (drOperation[ArticlePhases.IIdentifiantPhase] != DBNull.Value)
                                    _CamTri.WriteHead(@"PHASE_IDENTIFIANT", ToStrin(drOperation[ArticlePhases.IIdentifiantPhase]));
                            }

                            if (Param.Contract) // Remplace le numero de cahier de charges par le contrat
                                _CamTri.WriteHead(@"CAHIER_CHARGES", ToStrin(drOperation[ArticlePhases.ICAhier]));
                            _CamTri.WriteHead(@"CAR_MEC", ToStrin(GetPartRowField(dtPartBlocCncBar, drOperation, BdlPart.ICarac)));

                            _CamTri.WriteHead(@"HEADER_PIECE_COURBUR", ToStrin(drOperation[ArticlePhases.ICourb])); //HEADER_PIECE_COURBUR
                            _CamTri.WriteHead(@"FAIRE_FORME_PRODUITE", ToStrin(drOperation[ArticlePhases.IForme_Produite])); //FAIRE_FORME_PRODUITE
                            _CamTri.WriteHead(@"HEADER_CNC_REPERE", ToStrin(drOperation[ArticlePhases.ICNC_Repers])); //HEADER_CNC_REPERE
                            _CamTri.WriteHead(@"FOURNISSEUR", ToStrin(drOperation[ArticlePhases.IFournisseur])); //FOURNISSEUR
                            _CamTri.WriteHead(@"CODE_BARRE", ToStrin(GetPartRowField(dtPartBlocCncBar, drOperation, BdlPart.ICode_Barre))); // Barecode
                            _CamTri.WriteHead(@"COMPLEMENT_INDICATIF", ToStrin(drOperation[ArticlePhases.IDesignation_Suppl]));
                            _CamTri.WriteHead(@"ETAT", ToStrinAsInt(drOperation[ArticlePhases.IEtat])); //ETAT_PIECE
                            _CamTri.WriteHead(@"GUID_CNC_PART", ToStrinAsInt(GetPartRowField(dtPartBlocCncBar, drOperation, ArticlePiecesHeaderFooter.IProject_Guid))); // GUID
                            _CamTri.WriteHead(@"DYNAMIQUE", ToStrin(drOperation[ArticlePhases.IDynamique])); //DYNAMIQUE
                            _CamTri.WriteHead(@"FORMAT_PRODUIT", ToStrin(drOperation[ArticlePhases.IFormat_Produit])); //FORMAT_PRODUIT
                            _CamTri.WriteHead(@"HEADER_POST_CAB_PRESTA", ToStrin(drOperation[ArticlePhases.IHD_Commande])); //HEADER_POST_CAB_PRESTA  //pre cable
                            _CamTri.WriteHead(@"EXIGENCE_PAR_CLIENT", ToStrin(drOperation[ArticlePhases.IExigence_Particuliere])); //EXIGENCE_PAR_CLIENT
                            _CamTri.WriteHead(@"HEADER_CATEGORIE", ToStrin(drOperation[ArticlePhases.IHeader_Categorie])); //HEADER_CATEGORIE
                            _CamTri.WriteHead(@"HEADER_PIECE_ANGLE", ToStrin(drOperation[ArticlePhases.IProspectus])); //HEADER_PIECE_ANGLE
                            _CamTri.WriteHead(@"HEADER_CNC_INFO", ToStrin(drOperation[ArticlePhases.IHeader_CNC_Info])); //HEADER_CNC_INFO
                            if (Param.PreparationDegreeManagement)
                                _CamTri.WriteHead(@"DATE_CONSTITUTION", ToStrinAsD(drOperation[ArticlePhases.IDate_Constitution]));

                            if (Param.GestionNormeEN1090)
                                _CamTri.WriteHead(@"CLASSE_EXECUTION", ToStrin(drOperation[ArticlePhases.IClasseRisque])); //CODE_ACIER
                            if (Param.GestionProduit)
                            {
                                _CamTri.WriteHead(@"PIECE_NOMENCLATURE", string.Format("" + "{0}" + "", drOperation[ArticlePhases.IPartNomenclature]));
                                _CamTri.WriteHead(@"HEADER_CATALOGUE", ToStrin(drOperation[ArticlePhases.IHeaderCatalog]));
                            }

                            _CamTri.WriteHead(@"HERMETIQUE", ToStrin(drOperation[ArticlePhases.IHermetique])); //HERMETIQUE
                            _CamTri.WriteHead(@"INSTRU_FABRIC", ToStrin(drOperation[ArticlePhases.IInstruction_Fabrication])); //INSTRUCTION_FABRICATION
                            _CamTri.WriteHead(@"PROXY", ToStrin(drOperation[ArticlePhases.IIdBarre])); //  Proxy
                            _CamTri.WriteHead(@"NO_OF", ToStrin(drOperation[ArticlePhases.INo_OF]));
                            _CamTri.WriteHead(@"QUANTITE_A_FABRIQUER", ToStrinAsInt(drOperation[ArticlePhases.IOfQuantite]));
                            _CamTri.WriteHead(@"NO_AFFAIRE", ToStrin(drOperation[ArticlePhases.INo_Affaire]));
                            _CamTri.WriteHead(@"REPERE_PLAN", ToStrin(drOperation[ArticlePhases.IRepere_Plan]));
                            _CamTri.WriteHead(@"REPERE_PRODUIT", ToStrin(drOperation[ArticlePhases.IRepere_Produit]));
                            _CamTri.WriteHead(@"SURFACE", ToStrin(drOperation[ArticlePhases.ISurFinit]));
                            _CamTri.WriteHead(@"PHASE_POSITION", ToStrinAsInt(drOperation[ArticlePhases.IPhase_Position]));
                            _CamTri.WriteHead(@"TRAITE_AVEC", ToStrin(drOperation[ArticlePhases.ITraitements]));
                            _CamTri.WriteHead(@"INSTR_MARQUAGE", ToStrin(drOperation[ArticlePhases.IInstructions_Marquage]));
                            _CamTri.WriteHead(@"INSTRUCTION_CQ", ToStrin(drOperation[ArticlePhases.I_CQInstructions]));
                            _CamTri.WriteHead(@"TYPE_CQ", ToStrin(drOperation[ArticlePhases.I_CQType]));
                            if (Param.PreparationDegreeManagement)
                                _CamTri.WriteHead(@"COEF_PREPARATION", ToStrinAsD(drOperation[ArticlePhases.ICoefficient]));
                            if (Param.GestionNormeEN1090)
                                _CamTri.WriteHead(@"CLASSE_CONSEQUENCE", ToStrin(drOperation[ArticlePhases.IClasseConsequence])); // Classe de conséquence (EN1090)

                            // FICH_COMP is the piece name. With GUID management on, a GUID present
                            // and a GUID type above none, it becomes the trimmed piece name,
                            // Param.PartGuidSeparator and the GUID formatted by
                            // ProjectGuid.FormatGUID.
                            var strPath = drOperation[ArticleFabricationArticles.IPiece].ToString();
                            if (Param.GestionGuid)
                            {
                                if (drOperation[ArticlePhases.IProject_Guid] != DBNull.Value)
                                {
                                    if (Param.GuidType > GuidType.AucuneGestion)
                                        strPath = drOperation[ArticleFabricationArticles.IPiece].ToString().Trim() + Param.PartGuidSeparator + ProjectGuid.FormatGUID(drOperation[ArticlePhases.IProject_Guid].ToString());
                                }
                            }
                            _CamTri.WriteHead(@"FICH_COMP", ToStrin(strPath));

                            _CamTri.WriteHead(@"PRESENCE_CQ", ToStrin(drOperation[ArticlePhases.I_CQRecurrenceCQ]));
                            _CamTri.WriteHead(@"DOCUMENTS_LIES", ToStrin(drOperation[ArticlePhases.I_CQDocumentName]));
                            _CamTri.WriteHead(@"LANGUES", ToStrin(drOperation[ArticlePhases.I_CQLangues]));
                            _CamTri.WriteHead(@"TRAITEMENT_PRODUIT", ToStrin(drOperation[ArticlePhases.ITraitPr]));
                            _CamTri.WriteHead(@"TRAITEMENT_SURFACE", ToStrin(drOperation[ArticlePhases.ITrait]));
                            _CamTri.WriteHead(@"REPERE_PIECE", ToStrin(drOperation[ArticlePhases.INom_piece])); // Alias de la piece
                            _CamTri.WriteHead(@"LONG_COUPE", ToStrin(drOperation[ArticlePhases.IDevellopee_Piece]));
                            _CamTri.WriteHead(@"PROFIL", ToStrin(drOperation[ArticlePhases.IProfilName]));
                            _CamTri.WriteHead(@"IMBOCHURE_RELATIF", ToStrin(drOperation[ArticlePhases.IProduction_Matiere_Var4]));
                            _CamTri.WriteHead(@"IMBOCHURE_ABSOLU", ToStrin(drOperation[ArticlePhases.IProduction_Matiere_Var5]));
                            _CamTri.WriteHead(@"FORME_REPRISE", ToStrinAsInt(drOperation[ArticlePhasesDetail.IFood])); //REPRIS
                            _CamTri.WriteHead(@"FORME_REPRISE_OPTION", ToStrinOption(drOperation[ArticlePhasesDetail.IFood])); //REPRIS
                            _CamTri.WriteHead(@"CONTROLE_FGP", ToStrinAsInt(drOperation[ArticlePhasesDetail.IRepris_Controle]));
                            _CamTri.WriteHead(@"CONTROLE_FGP_OPTION", ToStrinOption(drOperation[ArticlePhasesDetail.IRepris_Controle]));
                            // DATE_EDITION is written only when the value is not DBNull and its
                            // text parses to a date other than DateTime.MinValue. The text is
                            // parsed with the current culture, and an unparsable text throws out
                            // of the method.
                            if (drOperation[@"DATE_EDITION"] != DBNull.Value)
                            {
                                if (Convert.ToDateTime(drOperation[@"DATE_EDITION"].ToString()) != DateTime.MinValue)
                                    _CamTri.WriteHead(@"DATE_EDITION", ToStrinAsInt(drOperation[@"DATE_EDITION"]));
                            }

                            _CamTri.WriteHead(@"DYNAM_EXCEPT", ToStrin(drOperation[ArticlePhases.IDynamique_Exceptions])); //DYNAMIQUE_EXCEPTIONS
                            _CamTri.WriteHead(@"REPETITION_PHASE", string.Format("" + "{0}" + "", drOperation[ArticlePhases.IRepetitionPhase]));
                            _CamTri.WriteHead(@"PIECE", string.Format("" + "{0}" + "", drOperation[ArticlePhases.INom_piece]));
                            _CamTri.WriteHead(@"COUPE_COUPURE", string.Format("" + "{0}" + "", drOperation[ArticlePhases.ICoupe_Coupure]));
                            if (drOperation[ArticlePhases.IProduction_Matiere_Var2] != DBNull.Value)
                                _CamTri.WriteHead(@"COUPE_COUPURE_REPERE", string.Format("" + "{0}" + "", drOperation[ArticlePhases.IProduction_Matiere_Var2]));
                            if (Param.PreparationDegreeManagement)
                                _CamTri.WriteHead(@"CALCULE_EN", ToStrinAsD(drOperation[ArticlePhases.ICalculé])); // La pondération est calculée en ..
                            if (Param.GestionNormeEN1090)
                                _CamTri.WriteHead(@"FAMILLE", ToStrin(drOperation[ArticlePhases.Famille]));

                            // NO_FABRICATION defaults to the bar id. Under the same GUID
                            // conditions as FICH_COMP, it is the piece name, separator and
                            // formatted GUID instead. This value also names the DWG file below.
                            String tmpmp = drOperation[ArticlePhasesDetail.ICNCBARS].ToString();
                            if (Param.GestionGuid && Param.GuidType > GuidType.AucuneGestion && drOperation[ArticlePhases.IProject_Guid] != DBNull.Value)
                                tmpmp = drOperation[ArticlePhases.INom_piece].ToString().Trim() + Param.PartGuidSeparator + ProjectGuid.FormatGUID(drOperation[ArticlePhases.IProject_Guid].ToString());
                            _CamTri.WriteHead(@"NO_FABRICATION", ToStrin(tmpmp));
                            if (Param.GestionGuid && drOperation[ArticlePhases.IProject_Guid] != DBNull.Value)
                                _CamTri.WriteHead(@"GUID_UNIQUE", ProjectGuid.FormatGUID(ToStrin(drOperation[ArticlePhases.IProject_Guid]))); // GUID de la piece

                            // The stored zip, or null without one, is handed to GetSurface and
                            // GetMinFlangeLength so they can use the CAM geometry.
                            byte[] zip;
                            if (Cam[ArticleBlocsCam.IZipBloc] != DBNull.Value)
                                zip = (byte[])Cam[ArticleBlocsCam.IZipBloc];
                            else
                                zip = null;
                            // The cast unboxes, so ISupCpl must hold a double; DBNull or any other
                            // type throws InvalidCastException. "{0:0.000} " gives three decimals
                            // and a trailing space, for example 12.5 gives "12.500 ", with the
                            // current culture's decimal separator.
                            _CamTri.WriteHead(@"COMPLEMENT", string.Format(@"{0:0.000} ", (double)drOperation[ArticlePhasesDetail.ISupCpl]));

                            // Same format as COMPLEMENT. The four phase and detail columns cast to
                            // double must likewise hold doubles.
                            _CamTri.WriteHead(@"EBAUCHE_OD", string.Format(@"{0:0.000} ", Profile_Factory.GetSurface(drOperation[ArticlePhases.INom_profil].ToString(), (double)drOperation[ArticlePhases.IProduction_Matiere_Var1], (double)drOperation[ArticlePhases.IProduction_Matiere_Var2], (double)drOperation[ArticlePhases.IProduction_Matiere_Var3], (double)drOperation[ArticlePhasesDetail.IProduction_Matiere_Var1], (double)drOperation[ArticlePhasesDetail.DevPart], zip)));
                            _CamTri.WriteHead(@"HAUTEUR", ToStrin(drOperation["H1_PLAN"]));
                            _CamTri.WriteHead(@"LARGEUR", ToStrin(drOperation["H2_PLAN"]));
                            _CamTri.WriteHead(@"EPAISSEUR", ToStrin(drOperation["H3_PLAN"]));
                            _CamTri.WriteHead(@"TENEUR_CARBONE", ToStrin(drOperation[ArticleFabricationArticles.IPercentage_Carbon])); //pourcentage carbone
                            _CamTri.WriteHead(@"GAMME", ToStrin(drOperation[ArticlePhases.Gamme]));
                            _CamTri.WriteHead(@"COURSE", ToStrin(drOperation["DEVPART"]));
                            _CamTri.WriteHead(@"GUID", ToStrin(drOperation["COM_TXT01"])); // GUID
                            _CamTri.WriteHead(@"GUIDSEG", ToStrin(drOperation["COM_TXT02"])); // GUID-SEGMENT
                            _CamTri.WriteHead(@"HEADER_PROFIL_SEUL", ToStrin(drOperation[ArticlePhases.INom_profil]));
                            _CamTri.WriteHead(@"PROFIL_VAR1", string.Format("" + "{0}" + "", drOperation[ArticlePhasesDetail.IProduction_Matiere_Var1]));

                            // Only the principal row of a mirror group (group 1, symmetry 0) is
                            // tagged PRINCIPAL.
                            if (drOperation[ArticlePhasesDetail.IGroupeSymetrie].ToInt32(0) == 1 && drOperation[ArticlePhasesDetail.ISymetries].ToInt32(0) == 0)
                                _CamTri.WriteHead(@"MIROIR", @"PRINCIPAL");

                            // For the profile names CA, T, UA and L, the profile height is DevPart
                            // and the width is Var2. Every other name writes both keys with empty
                            // text, so the keys are always present.
                            switch (drOperation[ArticlePhases.INom_profil].ToString())
                            {
                                case @"CA":
                                case @"T":
                                case @"UA":
                                case @"L":
                                    _CamTri.WriteHead(@"HAUTEUR_PROFIL",
                                        string.Format("" + "{0}" + "", drOperation[ArticlePhasesDetail.DevPart]));
                                    _CamTri.WriteHead(@"LARGEUR_PROFIL",
                                        string.Format("" + "{0}" + "", drOperation[ArticlePhases.IProduction_Matiere_Var2]));
                                    break;
                                default:
                                    _CamTri.WriteHead(@"HAUTEUR_PROFIL", string.Empty);
                                    _CamTri.WriteHead(@"LARGEUR_PROFIL", string.Empty);
                                    break;
                            }

                            _CamTri.WriteHead(@"PROFIL_VAR2", ToStrin(drOperation[ArticlePhases.IProduction_Matiere_Var2]));
                            _CamTri.WriteHead(@"PROFIL_VAR3", ToStrin(drOperation[ArticlePhases.IProduction_Matiere_Var3]));
                            _CamTri.WriteHead(@"SERIE", ToStrin(drOperation[ArticlePhases.Serie]));
                            _CamTri.WriteHead(@"ID_PART", ToStrin(drOperation[ArticleBlocsAction.IPiece]));
                            _CamTri.WriteHead(@"REPRISE_2", ToStrinAsInt(drOperation[@"REPRISE_2"]));
                            _CamTri.WriteHead(@"REPRISE_2_OPTION", ToStrinOption(drOperation[@"REPRISE_2"]));
                            _CamTri.WriteHead(@"CONTROLE_2", ToStrinAsInt(drOperation[@"CONTROLE_2"]));
                            _CamTri.WriteHead(@"CONTROLE_2_OPTION", ToStrinOption(drOperation[@"CONTROLE_2"]));
                            _CamTri.WriteHead(@"UNIT_LONGUEUR", ToStrin(drOperation[ArticlePhasesDetail.UniteLongueur]));
                            _CamTri.WriteHead(@"PHASE_AFFAIRE", ToStrin(drOperation[@"PHASE_AFFAIRE"]));
                            _CamTri.WriteHead(@"PHASE_CLIENT", ToStrin(drOperation[@"PHASE_CLIENT"]));
                            if (Param.GestionNormeEN1090)
                            {
                                _CamTri.WriteHead(@"CLASSE_EXECUTION", ToStrin(drOperation[ArticlePhases.IClasseRisque])); //CODE_ACIER
                                _CamTri.WriteHead(@"CLASSE_CONSEQUENCE", ToStrin(drOperation[ArticlePhases.IClasseConsequence])); //Classe de conséquence
                                _CamTri.WriteHead(@"FAMILLE", ToStrin(drOperation[ArticlePhases.Famille]));
                                _CamTri.WriteHead(@"SOUS_FAMILLE", ToStrin(drOperation[@"SOUS_FAMILLE"]));
                            }
                            _CamTri.WriteHead(@"PIECE_EPAISSEUR_IDEALE", string.Format("" + "{0}" + "", Part_Factory.GetMinFlangeLength(drOperation[ArticlePhases.INom_profil].ToString(), drOperation[ArticlePhasesDetail.ICNCBARS].ToString(), zip))); // Epaisseur idéale  pour calculer le prix de la piece
                            if (Param.PreparationDegreeManagement)
                                _CamTri.WriteHead(@"COEFF_PONDERATION", ToStrinAsD(drOperation[ArticlePhases.IPonderation])); //pondération
                            // The part line id is written under the same key used for the
                            // relations, linking the CAM back to its source row.
                            _CamTri.WriteHead(ICamBuild.LigneID, ToStrin(drOperation[ICamBuild.LigneID]));
                            _CamTri.WriteHead(@"PROGRAMMEUR", ToStrin(Variables.ProtectUserName));
                            if (Param.GestionGuid)
                            {
                                _CamTri.WriteHead(@"SUBPROJECT_CODE", ToStrin(drOperation[ArticlePhases.IProject_Decline]));
                                _CamTri.WriteHead(@"PROJECT_CODE", ToStrin(drOperation[ArticlePhases.IProject_Code]));
                            }
                            // The location and axis headers are written only when the extra
                            // designation is set. REPERAGE_POSITION is always left empty there.
                            if (drOperation[ArticlePhases.IDesignation_Suppl] != DBNull.Value)
                            {
                                _CamTri.WriteHead(@"GEN_AFFAIRE", ToStrin(drOperation[ArticlePhases.IGen_Affaire]));
                                _CamTri.WriteHead(@"PHASE_NOM", ToStrin(drOperation[ArticlePhases.INomPhase]));
                                _CamTri.WriteHead(@"MACHINE_ORIGINE", ToStrin(drOperation[ArticlePhases.IMachConstitue]));
                                _CamTri.WriteHead(@"REPERAGE_AXE_1", ToStrin(drOperation[ArticlePhases.IAxe_X_Repere]));
                                _CamTri.WriteHead(@"REPERAGE_AXE_2", ToStrin(drOperation[ArticlePhases.IAxe_Y_Repere]));
                                _CamTri.WriteHead(@"REPERAGE_AXE_3", ToStrin(drOperation[@"REPERAGE_AXE_3"]));
                                _CamTri.WriteHead(@"REPERAGE_ANGLE", ToStrin(drOperation[@"REPERAGE_ANGLE"]));
                                _CamTri.WriteHead(@"REPERAGE_FACE", ToStrin(drOperation[@"REPERAGE_FACE"]));
                                _CamTri.WriteHead(@"REPERAGE_SENS", ToStrin(drOperation[@"REPERAGE_SENS"]));
                                _CamTri.WriteHead(@"REPERAGE_POSITION", string.Empty);
                            }
                            _CamTri.WriteHead(@"OBSERVATION", ToStrin(drOperation[@"OBSERVATION"]));
                            _CamTri.WriteHead(@"INDICE", string.Format("" + "{0}" + "", drOperation[@"INDICE"]));
                            _CamTri.WriteHead(@"MATIERE", ToStrin(drOperation[@"MATIERE"]));
                            _CamTri.WriteHead(@"ORIGINE_CAM", @"PLM");
                            _CamTri.WriteHead(@"VERSION_CAM", @"1");
                            _CamTri.WriteHead(@"POIDS", string.Format("" + "{0}" + "", ConversionFunctions.ZeroSiNull(drOperation[@"POIDS"])));
                            _CamTri.WriteHead(@"NUANCE", ToStrin(drOperation[@"NUANCE"]));
                            _CamTri.WriteHead(@"QUALITE", ToStrin(drOperation[@"QUALITE"]));
                            // Tells readers that this CAM was built from the profile rather than
                            // from a stored zip.
                            if (boDones)
                                _CamTri.WriteHead(@"CAM_INITIALISEE", @"OUI");

                            if (dtOpTitle != null)
                            {
                                // Rows.Find needs a primary key on dtOpTitle. Any exception here,
                                // a missing key included, is only logged, so the CAM is still
                                // written without operation titles.
                                try
                                {
                                    var drTitle = dtOpTitle.Rows.Find(drOperation[ICamBuild.LigneID]);
                                    if (drTitle != null)
                                    {
                                        _CamTri.WriteHead(@"OPERATION_TITRE", ToStrin(drTitle[@"OPERATION_TITRE"]));
                                        _CamTri.WriteHead(@"OPERATION_CYCLE", ToStrin(drTitle[@"OPERATION_CYCLE"]));
                                        _CamTri.WriteHead(@"OPERATION_MACHINE", ToStrin(drTitle[@"OPERATION_MACHINE"]));
                                        _CamTri.WriteHead(@"OPERATION_COMMENTAIRE", ToStrin(drTitle[@"OPERATION_COMMENTAIRE"]));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex, "", "", false);
                                }
                            }

                            // The packing block is added for a subcontractor only when the row has
                            // a line id, read as -1 when it has none.
                            if (IsSousTraitant(dtPartBlocCncBar) && drOperation[ICamBuild.LigneID].ToInt32(-1) != -1)
                                _CamTri.WriteHead(@"TRAIT_EXT_EMBAL", @"BLOQUE EMBALLAGE");

                            // The DWG lookup runs only when full CAMs are wanted and both the
                            // cycle-folder and bar tables are given.
                            if (!onlyCncCycle && dtCycleFolder != null && dtPartBlocCncBar != null)
                            {
                                if (dtPartBlocCncBar.Select(string.Format(@"ICNC_FABRICATION='{0}'", iCncFabrication)).Length > 0)
                                {
                                    var dr2 = dtPartBlocCncBar.Select(string.Format(@"ICNC_FABRICATION='{0}'", iCncFabrication));
                                    // The bar rows were selected on iCncFabrication, so every
                                    // value in this list equals it, repeated once per matching
                                    // row.
                                    var bradavan = dr2.Select(item => item["ICNC_FABRICATION"].ToInt32(0)).ToList();
                                    foreach (var i in bradavan)
                                    {
                                        // Bars without a cycle folder are passed over. The first
                                        // bar with one settles the DWG path, and the loop then
                                        // breaks whether or not the file exists.
                                        var drOpT = dtCycleFolder.Select(string.Format(@"ICNC_FABRICATION='{0}'", i)).FirstOrDefault();
                                        if (drOpT == null)
                                            continue;
                                        // Every character outside ASCII letters and digits becomes
                                        // '-'. For example, piece "A 12/3" and number "B.7" give
                                        // "A-12-3-B-7.dwg" in the folder under the PLM temp root.
                                        var re = new Regex(@"[^0-9a-zA-Z]");
                                        var directory = Path.Combine(SolrozoHelper.GetPlmTempRootDir(), Path.Combine(drOpT["BSCNCCYCLESFOLDERS_NAME"].ToString().Trim()));

                                        // The folder is created if missing, so ValueFile has a
                                        // place to put the files.
                                        if (!Directory.Exists(directory))
                                            Directory.CreateDirectory(directory);

                                        var part = re.Replace(drOperation[ArticlePhases.IPiece].ToString().Trim(), "-");
                                        var box = re.Replace(tmpmp.Trim(), "-");
                                        var dwgPath = Path.Combine(directory, string.Format(@"{0}-{1}.dwg", part, box));

                                        // The 3D XML file is requested first. The SVG preview,
                                        // same name with .svg, is requested only when ValueFile
                                        // returns true for it.
                                        if (tblnestdetfile != null && tblnestdetfile.Count > 0)
                                        {
                                            if (ValueFile(tblnestdetfile, drOperation[ICamBuild.LigneID].ToInt32(0), i, NestdetFileType.Xml3D, dwgPath))
                                                ValueFile(tblnestdetfile, drOperation[ICamBuild.LigneID].ToInt32(0), i, NestdetFileType.SvgPreview, dwgPath.Replace(@".dwg", @".svg"));
                                        }

                                        // Checking the file is present on disk
                                        if (File.Exists(dwgPath))
                                        {
                                            _CamTri.WriteHead(@"DWG_PRESENT", @"OUI");
                                            _CamTri.WriteHead(@"DWG1", dwgPath);
                                        }

                                        break;
                                    }
                                }
                            }

                            // TextWriter.Write(object) writes the CCam's text form, one record per
                            // CAM-bloc row. OnCamWritten is raised after each record.
                            sw.Write(_CamTri);
                            iDone++;
                            OnCamWritten();

                            // Math.Round rounds halves to even. For example, 3 of 8 done gives
                            // 37.5, which becomes 38, while 1 of 8 gives 12.5, which becomes 12.
                            // An event is raised only when this value differs from the last one
                            // sent.
                            var dPercents = (int)Math.Round((double)iDone / iCount * 100);
                            if (iPercent != dPercents)
                            {
                                iPercent = dPercents;
                                OnProgressChanged(iPercent, lm.Comp(lg.PLM.CamBuilding));
                            }
                        }
                    }
                }

                // Reports 100 at the end even when IsFabdetOK skipped some rows and the count
                // never reached iCount.
                OnProgressChanged(100, lm.Comp(lg.PLM.CAM));
            }

            Log.WriteLog( LogEventType.Information, lm.Comp(lg.PLM.CAM), "", "");
        }

        /// <summary>The text written for a value in the CAM file (an empty text for null or DBNull).</summary>
        private static string ToStrin(object value) { return Convert.ToString(value); }
    }
}
