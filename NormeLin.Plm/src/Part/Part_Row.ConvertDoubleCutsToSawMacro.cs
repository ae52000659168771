namespace NormeLin.Plm.Part
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Services.Cad.Modeler;
    using NormeLin.Base.Material;
    using NormeLin.Base.Product;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Tooling;
    using NormeLin.Plm.GrpFab;
    using NormeLin.Plm.PartTool;
    using System;
    using System.Collections.Generic;

    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Permet de convertir tous les macro de double coupe en macro Coupe scie
        /// </summary>
        public bool ConvertDoubleCutsToSawMacro()
        {
            CCam camPart = null;
            double DistanceCutOnIVsGetSawMacroActive = 0.0;
            double MinimumDistIBetweenCutsToUseSawMacro = 0.0;

            // on recupere le camPart
            CCam cAM3DManager = GetManager(false).Cam;
            if (cAM3DManager != null)
            {
                // on cree le modele de pieces piece 3D à partir du cAM3DManager
                Cam3D camPartModel = CamConverter.ToCam3D(cAM3DManager);
                if (camPartModel != null)
                {
                    // on recupere la première piece
                    Part part = camPartModel.ProjectStructure.Parts.GetFirst();
                    if (part != null)
                    {
                        foreach (PartMacro macro in part.GetToolings().Macros)
                        {
                            // a partir du premier cut, on récupere la distance au hidden des cuts
                            if (macro.GetNumber() == 33)
                            {
                                foreach (string key in macro.Parameters.Dictionary.Keys)
                                {
                                    if (key == "x")
                                    {
                                        DistanceCutOnIVsGetSawMacroActive = macro.Parameters.Dictionary[key];
                                    }

                                    if (key == "f")
                                    {
                                        MinimumDistIBetweenCutsToUseSawMacro = macro.Parameters.Dictionary[key];
                                    }
                                }
                            }

                            // on récupere l'épaisseur maximum minimale du Hidden de l'I à partir duquel on ne fera plus un double cut mais un Cut scie
                            double heightMaxOnIToConvertToMacroSawCut = 20;

                            // qui dépend de l'épaisseur de l'âme de l'I et la cote dégagement + la hauteur de la zone du congè
                            if (part.GetProfile().GetWebRadius() + part.GetProfile().GetFlangeThickness(false) > heightMaxOnIToConvertToMacroSawCut)
                            {
                                // The threshold is the larger of 20 and web radius plus flange
                                // thickness. Example: radius 15 and flange 10.7 give 25.7, which
                                // replaces 20.
                                heightMaxOnIToConvertToMacroSawCut = part.GetProfile().GetWebRadius() + part.GetProfile().GetFlangeThickness(false);
                            }

                            // si longueur du macro > l'épaisseur maximum du hidden de l'I à partir de laquelle on peut executer le macro cut Scie
                            // et que les deux distances au hidden sont superieures à 20mm (pour ne pas refaire des doubles cuts conventionel)
                            // et que la longueur du hidden restant est supèrieure à 20 mm egalement (pour pas que la lame heurte les rouleaux de bord)
                            if (macro.Parameters.Dictionary["l"] > heightMaxOnIToConvertToMacroSawCut && DistanceCutOnIVsGetSawMacroActive > heightMaxOnIToConvertToMacroSawCut
                                && MinimumDistIBetweenCutsToUseSawMacro > heightMaxOnIToConvertToMacroSawCut && (part.GetProfile().GetHeight() - MinimumDistIBetweenCutsToUseSawMacro) > heightMaxOnIToConvertToMacroSawCut)
                            {
                                // changement du nom du macro
                                if (macro.Name == "{Double coupe bout}")
                                {
                                    macro.Name = "{Coupe scie bout avec retour}";
                                }
                                else if (macro.Name == "{Double coupe}")
                                {
                                    macro.Name = "{Coupe scie avec retour}";
                                }

                                // changement du type et du type de process
                                // Valeur 0 = Process non définit / coupe.
                                macro.Type = PartMacroType.Cut;
                                // Type and process are set for every macro that passes the test,
                                // even when its name matches neither double cut label.
                                macro.Process = PartMacroProcess.Nothing;

                                // suppression du variables qui ne vont pas etre utilisé
                                if (macro.Parameters.Dictionary.ContainsKey("a") && macro.Parameters.Dictionary["a"] != 0.0)
                                {
                                    macro.Parameters.Dictionary.Remove("a");
                                }

                                // mettre à jours les differnes valeurs pour le reusinage des outils avec les differentes cotes
                                macro.Parameters.Dictionary["x"] = MinimumDistIBetweenCutsToUseSawMacro;
                                macro.Parameters.Dictionary["f"] = DistanceCutOnIVsGetSawMacroActive;
                                if (!macro.Parameters.Dictionary.ContainsKey("z"))
                                {
                                    // "z" holds the web height left above the "f" distance, so it
                                    // is always positive once the test above has passed.
                                    macro.Parameters.Dictionary.Add("z", part.GetProfile().GetHeight() - MinimumDistIBetweenCutsToUseSawMacro);
                                }
                                else
                                {
                                    macro.Parameters.Dictionary["z"] = part.GetProfile().GetHeight() - MinimumDistIBetweenCutsToUseSawMacro;
                                }
                            }
                        }

                        // on recalcule les contours
                        part.CreateContours();

                        // on met a jours le camPartConverti
                        cAM3DManager.Libere();
                        camPart = CamConverter.ToCam(part);
                    }
                }
            }

            // convertir le modelepiece3D (cam3dpart) en cam )
            if (camPart != null && (camPart.type == CamEntitee.PART))
            {
                // on renseigne les differents cuts existant
                camPart.AnalyzeCuts();
                // on ecrit le modèle dans le cam3D
                this.UpdateCam3DWithCam(camPart);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Permettre de mettre à jour la listes des usi correspondant au modèle
        /// </summary>
        public void AddParttool(NormeLin.Plm.PartTool.PartTool_Table partToolTable, int? comNbRev = null, NormeLin.Base.Tooling.Tooling_Table toolingTable = null)
        {
            // The correspondence is built first, because UpdateUsiList reads its rows from
            // partToolTable. After that, the code list depends on BradavanUsi and the fab group is
            // recomputed last. An explicit comNbRev overrides the row's own ComNbRev.
            PartTool_Factory.AffecteUsiCorrespondance(this.PCE_ID.ToInt32(0), GetPartRow().GetManager().Cam, partToolTable, (comNbRev.HasValue) ? comNbRev.Value : this.ComNbRev, this, PRF_CAT, toolingTable);

            // on met à jours la liste des tooling usi
            this.UpdateUsiList(partToolTable);
            
            // on met à jours la liste des tooling Code
            this.UpdateTolCodList();
            
            // on met à jours la liste des groupement fab
            this.UpdateGrpFab(false);
        }

        /// <summary>
        /// Permet de mettre à jours la liste des toolings
        /// </summary>
        public void UpdateUsiList(NormeLin.Plm.PartTool.PartTool_Table partToolTable)
        {
            // Both lists are replaced on each call, so the result reflects only the current rows
            // of partToolTable for this PCE_ID.
            BradavanUsi = new List<int>();
            BradavanUsiNotMachine = new List<int>();

            PartTool_Row[] pteedToolingsPart = partToolTable.Select(String.Format("PCE_ID = {0}", this.PCE_ID));
            int tolId = 0;

            for (int i = 0; i < pteedToolingsPart.Length; i++)
            {
                PartTool_Row ptoTab = pteedToolingsPart[i];

                tolId = ptoTab.TOL_ID.ToInt32(-1);
                // A null TOL_ID converts to -1, and such rows are left out of both lists.
                if (tolId == -1)
                {
                    continue;
                }

                // on cherche les toolings non usi
                if (ptoTab.PTO_USI.ToInt32(0) == 1)
                {
                    // A tooling flagged PTO_USI = 1 goes into both lists, not only
                    // BradavanUsiNotMachine.
                    BradavanUsiNotMachine.Add(tolId);
                }

                BradavanUsi.Add(tolId);
            }
        }

        /// <summary>
        /// Permet de mettre à jours la liste des toolings
        /// </summary>
        public void UpdateTolCodList()
        {
            // on recupere le name du tolings
            Part_Table PartRows = Table as Part_Table;
            if (PartRows != null)
            {
                if (PartRows.ToolingTableCod != null)
                {
                    // on recupere tous les tooling code des toolings usis
                    TOL_NAM_LIST = DBNull.Value;
                    Tooling_Row[] toolingsTabCod = PartRows.ToolingTableCod.Select("", "TOL_COD ASC");
                    for (int i = 0; i < toolingsTabCod.Length; i++)
                    {
                        var toolingTabCod = toolingsTabCod[i];

                        // si le tooling correspond à une usi que l'on souhaite ajouter.
                        if (BradavanUsi.IndexOf(toolingTabCod.TOL_ID.ToInt32(0)) < 0)
                        {
                            continue;
                        }

                        // si la liste tol_nam_liste de la pièce est vide je vais la créer de toute pièces
                        if (TOL_NAM_LIST == DBNull.Value)
                        {
                            TOL_NAM_LIST = string.Empty;
                        }
                        else
                        {
                            TOL_NAM_LIST = TOL_NAM_LIST.ToString() + "; ";
                        }

                        TOL_NAM_LIST = TOL_NAM_LIST.ToString() + toolingTabCod.TOL_COD.ToString().Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Reecrire la colonne des GRP_FAB automatique
        /// </summary>
        public void UpdateGrpFab(bool reloadData = false)
        {
            // Pour les pieces marginal on ne re-ecrit pas le groupement fab
            if (Convert.ToInt32(PCE_MAN) != 0)
            {
                return;
            }

            // pour les pieces qui ont ete forcé on ne fait rien pour l'instant
            if (GrpProfilForced)
            {
                return;
            }

            Part_Table PartRows = Table as Part_Table;
            if (PartRows != null)
            {
                // on met dans le cache le dataset des grpfab automatique afin d'optimiser le temps de traitement
                if (PartRows.DsGrpProfilAuto == null || reloadData)
                {
                    PartRows.DsGrpProfilAuto = GrpFab_Factory.GetDataSetGrpFab(GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID).GetTable(), CurrentCompany.ID);
                }

                // on force la recherche du numero de grpfab et on le mets à jour au cas où
                SetGrpProfil(PartRows.DsGrpProfilAuto, null, -1, false);
                // The forced flag is cleared after recomputing, although rows that are forced
                // already returned above.
                this.GrpProfilForced = false;
            }
        }

        private AutoMarkPartStat AutoMarkPartStat()
        {
            // The stats are loaded once and cached in autoMarkPartSTat. If the lookup returns no list, autoMarkPartSTat
            // stays null and the lookup runs again on the next call.
            if (autoMarkPartSTat is null)
            {
                AutoMarkPartStatList autoStatList = Part_Factory.GetPartStatForAutoMarking(Level.Contour2D, PCE_ID.ToInt32(0));

                if (autoStatList is object)
                {
                    autoMarkPartSTat = autoStatList[PCE_ID.ToInt32(0)];
                }
            }

            return autoMarkPartSTat;
        }

        public MasterPartState GetMasterPartState()
        {
            var part_State = MasterPartState.No;

            // With no stats, the result defaults to No.
            var autoStat = AutoMarkPartStat();
            if (autoStat is object)
            {
                part_State = autoStat.MasterPart;
            }

            return part_State;
        }

        public FinishedPieceState GetFinishedPieceState()
        {
            var finishedPiece_State = FinishedPieceState.No;

            var autoStat = AutoMarkPartStat();
            if (autoStat is object)
            {
                finishedPiece_State = autoStat.FinishedPiece;
            }

            return finishedPiece_State;
        }

        public bool GetIsSubAssemblyComponent()
        {
            bool part_State = false;

            var autoStat = AutoMarkPartStat();
            if (autoStat is object)
            {
                part_State = autoStat.IsSubAssemblyComponent;
            }

            return part_State;
        }

        /// <summary>
        /// renvoi true si la pièce est une tole
        /// </summary>
        public bool IsT()
        {
            // Only the first character of PRF_CAT is checked. An empty string would throw here.
            return (PRF_CAT != DBNull.Value && (PRF_CAT.ToString()[0] == 'U' || PRF_CAT.ToString()[0] == 'Z'));
        }

        private NormeLin.Base.Profile.Profile_Row ProfileRow()
        {
            // The cached profile is reloaded whenever PRF_ID no longer matches it.
            if (this._ProfileRow == null || this._ProfileRow.PRF_ID.ToInt32(0) != this.PRF_ID.ToInt32(0))
            {
                this._ProfileRow = Profile_Factory.GetById(this.PRF_ID.ToInt32(0)).GetFirst();
            }

            return this._ProfileRow;
        }

        private void ProfileRow(NormeLin.Base.Profile.Profile_Row profileRow)
        {
            // Only a profile whose PRF_ID matches the row's PRF_ID replaces the cache.
            if (profileRow != null && profileRow.PRF_ID.ToInt32(0) == this.PRF_ID.ToInt32(0))
            {
                this._ProfileRow = profileRow;
            }
        }

        private void LoadMillingMacroNestingInfo()
        {
            Part nestablePart = GetManager().GetCam3D(Cam3DUpdateLevel.OutlineTurnovers).ProjectStructure.Parts.GetFirst();
            this._MillNestigInfo = nestablePart.GetNestingAutorisation();
        }

        /// <summary>
        /// Permet de conaitre la masse de la piece
        /// </summary>
        /// <param name="isGross">Si false on calcule la masse avec celle de base avant estimation && Si bon la masse calculé après l'estimation (avec les debits carrés ou les contoures a partir de l'outline '4 coins') </param>
        private double DoComputeWeight(bool isGross)
        {
            // A material and a profile take priority. A product is used only when either of these
            // is missing, and the result is 0 when neither path applies.
            Double pceWdt = 0; Double densiteMetre = 0; CCam camPlate = null;
            // cherhce d'abord la densite de base
            if (!(MAT_ID.IsNullOrDbNull()) && (!(PRF_ID.IsNullOrDbNull())))
            {
                if (this._MaterialRow == null || this._MaterialRow.MAT_ID.ToInt32(0) != this.MAT_ID.ToInt32(0))
                {
                    this._MaterialRow = Material_Factory.GetById(this.MAT_ID.ToInt32(0)).GetFirst();
                }
                // la densiteMetre est celle de la piece ((en kg/m3))
                Double pceLen = ConversionFunctions.ZeroSiNull(PCE_LEN);
                pceWdt = ConversionFunctions.ZeroSiNull(PCE_WDT);
                densiteMetre = ConversionFunctions.ZeroSiNull(_MaterialRow.MAT_DENS);

                camPlate = this.GetManager().Cam;
                // For these plate categories, an empty outline gets a rectangle of Length by Width
                // so the weight has a contour to use. The rectangle is added to the manager's CAM
                // itself.
                if (camPlate.Shape.Category == Profile_Category.Z || camPlate.Shape.Category == Profile_Category.T || camPlate.Shape.Category == Profile_Category.T0)
                {
                    // si il n'y a pas d'outline (si plusieurs estimation multiple segement des outlines on fait un simple outline 4 coins
                    if (camPlate.Outline.Count == 0)
                    {
                        camPlate.Outline.Add(new CamContour(Niveau.Outline, 0, 0, 0));
                        camPlate.Outline.Add(new CamContour(Niveau.Outline, camPlate.Shape.Length, 0, 0));
                        camPlate.Outline.Add(new CamContour(Niveau.Outline, camPlate.Shape.Length, camPlate.Shape.Width, 0));
                        camPlate.Outline.Add(new CamContour(Niveau.Outline, 0, camPlate.Shape.Width, 0));
                    }
                }

                // The result is narrowed to float precision before being returned as a double.
                return Convert.ToSingle(this.ProfileRow().GetWeight(pceLen, pceWdt, densiteMetre, isGross, camPlate));
            }

            if ((!(PRD_ID == DBNull.Value)))
            {
                if (_ProductRow == null || this._ProductRow.PRD_ID.ToInt32(0) != this.PRD_ID.ToInt32(0))
                {
                    _ProductRow = Product_Factory.GetByIdWithAdditionalFields(this.PRD_ID.ToInt32(0)).GetFirst();
                }
                if (this._ProductRow != null)
                {
                    return DoComputeWeight(this._ProductRow);
                }
            }

            return 0.0;
        }

        public double ComputeWeight(ModelComputationData method = ModelComputationData.GrossWeightBasedOnBoundary, ModelComputationProfileModelling profile = ModelComputationProfileModelling.FromCAMGeometry)
        {
            try
            {
                // The default density is in kg/dm3, unlike the kg/m3 noted in DoComputeWeight.
                // When _MaterialRow is cached, its MAT_DENS replaces this value unchanged.
                double densiteMetre = 7.85; // la densite pour une tole moyenne de type S235 en kg/dm3
                if (this._MaterialRow is object)
                {
                    densiteMetre = ConversionFunctions.ZeroSiNull(_MaterialRow.MAT_DENS);
                }

                Cam3D camPart = this.GetManager().GetCam3D(Cam3DUpdateLevel.GrossEstimation);
                if (camPart != null)
                {
                    Part nestablePart = camPart.ProjectStructure.Parts.GetFirst();

                    // Divides by 1,000,000. For example, 1,000,000 units of computed data at a
                    // density of 7.85 give 7.85.
                    return Modeler3D.GetInstance().GetPartDataComputer(nestablePart, method, profile) * densiteMetre / 1000000;
                }
            }
            catch
            {
            }

            // This fallback is reached on any exception or when there is no 3D model, and returns
            // PCE_PDS_BRUT, or 0 when that is null.
            return ConversionFunctions.ZeroSiNull(PCE_PDS_BRUT);
        }
    }
}
