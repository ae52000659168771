/*
 * Reads tube entities through reflection and turns them into the wrapper's position and stock-bar
 * models, then expands positions by bar quantities. GetPositionFromTuyau walks the tube list of a
 * circuit and hands each tube to GetPositionBarEntity. That method finds the nest part identifier
 * in the bar's NestParts, first by tube Guid and then by a PLM identifier, and reads the placement
 * values from the circuit. GetStocBarFromTuyau builds a StockPlate from a tube element and
 * completes it from a matching model entry. CopyPositions splits each position that has a
 * PartSetKey across nest results and lowers their Qty as it goes, so the results list is state
 * shared across calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;


using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;

using ValvoNia.Base;

using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Diagnostics.Eventing.Reader;

using Actcut.ResourceModel;

using Wpm.Implement.ComponentEditor;
using Jalvavel.SolrozoCam.Wrapper.Drafter;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Tubes : gestion des postions des barres en vue d'optimisation des commandes 
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {

      

        #region Méthodes utilitaires

        /// <summary>
        /// Recuperation d'une position à partir d'un circuit (ensemble de positions)
        /// </summary>
        /// <param name="g"  nom="">Circuit</param>
        /// <param name="o">Barre associée au circuit</param>
        /// <returns></returns>
        private PnPosition GetPositionFromTuyau(dynamic g, MaterialData o)
        {
            dynamic ngonActcutTubeFilter = null;
            dynamic tuyauxEntityList = null;

            PnPosition postion = null;

            // recuperation liste des tuyaux associés au circuit
            ngonActcutTubeFilter = g.GetType().GetProperty("ngonActcutTubeFilter").GetValue(g);
            // The list is read through the ToEntityList property. Both property names must exist
            // on the runtime types, since GetProperty returns null for an unknown name.
            tuyauxEntityList = ngonActcutTubeFilter.GetType().GetProperty("ToEntityList").GetValue(ngonActcutTubeFilter);
            // Through covariance, the type test accepts any sequence of reference-type elements.
            // Anything else, including null, leaves the result null.
            if (tuyauxEntityList is IEnumerable<dynamic>)
            {
                foreach (var tuyauEntity in (IEnumerable<dynamic>)tuyauxEntityList)
                {
                    if (tuyauEntity == null) continue;

                    // As shown, GetPositionBarEntity always builds a position, so the first
                    // non-null tube decides the result and the remaining tubes are not read.
                    postion = GetPositionBarEntity(g, tuyauEntity, o);
                    if (postion != null)
                    {
                        break;
                    }
                }
            }

            return postion;
        }


        /// <summary>
        /// Recupère une position à partir d'un élément tuyau, contenu dans une ligne
        /// </summary>
        /// <param name="g">Ligne (pour recuperer les données de l'élément position associé)</param>
        /// <param name="o">Tuyau</param>
        /// <returns></returns>
        private PnPosition GetPositionBarEntity(dynamic g, dynamic o, MaterialData s)
        {
            dynamic refOrientationTube = null;
            dynamic refTube = null;

            string keyTuyauPosition;
            string keyTube;
            double angle = 0;
            double PosX = 0;
            bool symZ = false;
            bool symY = false;
            int isIP = 0;
            int plmNesdetId = 0;

            PnPosition positionRet = null;
            string nestdetId = string.Empty;

            // The tube entity must carry both an orientation reference and a tube reference. The
            // tube Guid is the lookup key for the nest part, and the orientation Guid becomes the
            // position key.
            refOrientationTube = o.GetType().GetProperty("refOrientationActcutTube").GetValue(o);
            refTube = o.GetType().GetProperty("refActcutTube").GetValue(o);
            keyTube = refTube.GetType().GetProperty("Guid").GetValue(refTube).ToString();
            keyTuyauPosition = refOrientationTube.GetType().GetProperty("Guid").GetValue(refOrientationTube).ToString();

            //recupération de l'id nestdet à partir du tube
            var matchTube = s.NestParts == null ? null : s.NestParts.FirstOrDefault(nst => nst.Guid == keyTube);
            // An empty string, never null, marks "not found", so the fallback below can test it
            // with IsNullOrEmpty.
            nestdetId = (matchTube == null ? null : matchTube.NestdetId.ToString()) ?? string.Empty;

            if (string.IsNullOrEmpty(nestdetId))
            {
                //recupération de l'id nestdet plm
                object plmRefs = o.GetType().GetProperty("reference").GetValue(o);
                // On the fallback path, the chain
                // reference.PositiontubeBarreOptimisationCommGeneriques.gpirefindentifiantPosition
                // holds a numeric nest detail id.
                object nestdetIdPlm = plmRefs.GetType().GetProperty("PositiontubeBarreOptimisationCommGeneriques").GetValue(plmRefs);
                // If the identifier property is absent, null is passed to int.TryParse, which
                // returns false, so PartKey stays empty. A parsed value is used only if NestParts
                // contains an entry with that NestdetId.
                if (int.TryParse((nestdetIdPlm.GetType().GetProperty("gpirefindentifiantPosition") is PropertyInfo prop) ? prop.GetValue(nestdetIdPlm).ToString() : null, out plmNesdetId))
                {
                    var match = s.NestParts == null ? null : s.NestParts.FirstOrDefault(nst => nst.NestdetId == plmNesdetId);
                    nestdetId = (match == null ? null : match.NestdetId.ToString()) ?? string.Empty;
                }
            }

            //affectation des coordonnées de positionnement
            double.TryParse(g.GetType().GetProperty("XToolStandardTubeApplication").GetValue(g).ToString(), out PosX);
            // Each TryParse keeps its default (0 or false) when the text does not parse, so an
            // unreadable value gives angle 0, PosX 0 or no symmetry, with no error raised.
            double.TryParse(g.GetType().GetProperty("angleRotationOAB").GetValue(g).ToString(), out angle);
            bool.TryParse(g.GetType().GetProperty("symetrieY").GetValue(g).ToString(), out symY);
            bool.TryParse(g.GetType().GetProperty("symetrieZ").GetValue(g).ToString(), out symZ);
            int.TryParse(refOrientationTube.GetType().GetProperty("inversionPosition").GetValue(refOrientationTube).ToString(), out isIP);

            // PartSetKey is not set here; it is filled in below, and only for non-inverted
            // positions.
            positionRet = new PnPosition()
            {
                Key = keyTuyauPosition,
                PartKey = nestdetId,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(PosX, 0.01, false),
                SymZ = symZ,
                SymY = symY
            };

            // A position whose inversionPosition equals 1 keeps a null PartSetKey, so
            // CopyPositions copies it unchanged instead of splitting it across nest results.
            if (isIP != 1)
            {
                positionRet.PartSetKey = keyTuyauPosition;
            }

            if (Math.Abs(positionRet.Angle) >= 180)
            {
                // The C# remainder keeps the sign of the dividend: 270 gives 90, 180 gives 0, 540
                // gives 0 and -200 gives -20. Values strictly between -180 and 180 are kept as
                // read.
                positionRet.Angle =  (positionRet.Angle - 180) % 360;
            }

            return positionRet;
        }

        /// <summary>
        /// Recupération des informations stock barre d'un élément tuyau
        /// </summary>
        /// <param name="g">élément tuyau</param>
        /// <param name="o">liste Model des stock barre</param>
        /// <returns></returns>
        private StockPlate GetStocBarFromTuyau(dynamic g, List<StockPlate> o)
        {
            dynamic refFormatProfil = null;
            dynamic refProfil = null;

            int id = 0, stockSiz = 0, uniteCommande = 0, idProfil = 0;
            double longueur = 0;

            StockPlate refStockMatter = null;

            refFormatProfil = g.GetType().GetProperty("refFormatProfilBarre").GetValue(g);

            // The quantities come from the tube element: quantiteConsommeeInitiale becomes
            // UsedQuantity and quantiteDeCommandeReelle becomes Quantity. Text that does not parse
            // leaves 0.
            int.TryParse(g.GetType().GetProperty("id").GetValue(g).ToString(), out id);
            int.TryParse(g.GetType().GetProperty("quantiteConsommeeInitiale").GetValue(g).ToString(), out stockSiz);
            int.TryParse(g.GetType().GetProperty("quantiteDeCommandeReelle").GetValue(g).ToString(), out uniteCommande);
            double.TryParse(g.GetType().GetProperty("longueur").GetValue(g).ToString(), out longueur);
            
            refProfil = refFormatProfil.GetType().GetProperty("refProfil").GetValue(refFormatProfil);
            PropertyInfo idProfilProp = refProfil.GetType().GetProperty("id");
            // If the profile has no id property, null is passed to TryParse, which leaves
            // ProfileId at 0 unless a model match overrides it.
            int.TryParse(idProfilProp == null ? null : idProfilProp.GetValue(refProfil).ToString(), out idProfil);
            

            refStockMatter = new StockPlate()
            {
                Id = id,
                Length = longueur,
                UsedQuantity = stockSiz,
                Quantity = uniteCommande,
                ProfileId = idProfil
            };

            // The model list is matched on Id only, and a match replaces the ProfileId read above.
            // With a null list or no match, the stock bar keeps only the values read from the tube
            // element.
            var match = (o == null) ? null : o.Where(plate => plate.Id == id).FirstOrDefault();
            if (match != null)
            {
                refStockMatter.MaterialCode = match.MaterialCode;
                refStockMatter.Thickness = match.Thickness;
                refStockMatter.ProfileId = match.ProfileId;
                refStockMatter.MaterialId = match.MaterialId;
                refStockMatter.Commande = match.Commande;
            }
            

            return refStockMatter;
        }

        /// <summary>
        /// Copie les positions sources dans des nouvelles valeurs de position, en tenant compte du nombre de barres
        /// de chaque position dans positionsSrc.
        /// Renvoi une liste de nouvelles positions, dont le nombre de flammes est correctement mis
        /// à jour en cas de multiqte.
        /// </summary>
        /// <param name="positionsSrc"></param>
        /// <param name="partSetList"></param>
        /// <returns></returns>
        protected List<PnPosition> CopyPositions( List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            // on a soit un partSetKey valide soit un PartKey valide
            string key;
            string nestedId;

            // on transforme les positions avec FlamesNb > 1 en plusieurs positions
            // tant que Qty de part sur au moins un plateNest > 0.   
            var positionsRet = new List<PnPosition>();
            // Each source position yields either one plain copy or zero or more split copies. The
            // source list is not modified, but the Qty values of the entries in partSetList are.
            foreach (var ptnPosition in positionsSrc)
            {
                key = null;
                nestedId = ptnPosition.PartKey;

                // pour identifier la position en tant que position de plateau, on s'appuie sur partSetKey = null
				if (ptnPosition.PartSetKey != null)
				{
					// The split copies record the original PartKey as their PartSetKey, while
					// their own PartKey comes from the nest result they consume.
					key = nestedId;

                    int toConsume;
                    int toPlace = ptnPosition.FlamesNb;
                    // Starting previousToPlace one above toPlace lets the first pass run. The loop
                    // stops once a full pass places nothing, which happens when every nest result
                    // has Qty 0, so any remaining flames get no copy. A position with FlamesNb 0
                    // or less produces no copy at all.
                    int previousToPlace = toPlace + 1;
                    while (toPlace > 0 && previousToPlace > toPlace)
                    {
                        previousToPlace = toPlace;
                        foreach ( PnNestResult res in partSetList)
						{
                            if (res.Qty<=0)
							{
                                continue;
							}

                            // Each result takes as many flames as it has quantity left. For
                            // example, FlamesNb 5 with results of Qty 3 and 4 gives copies with
                            // FlamesNb 3 and 2 and leaves the Qty values at 0 and 2.
                            toConsume = toPlace;
                            if( toConsume > res.Qty)
                            {
                                toConsume = res.Qty;
                            }

                            // The split copy keeps the mirroring, and PosX and Angle are copied
                            // unchanged.
                            var newPosition = new PnPosition()
                            {
                                PartKey = res.PartKey.ToString(),
                                PartSetKey = key,
                                Angle = ptnPosition.Angle,
                                BoxDimX = ptnPosition.BoxDimX,
                                BoxDimY = ptnPosition.BoxDimY,
                                BoxX = ptnPosition.BoxX,
                                BoxY = ptnPosition.BoxY,
                                FlamesGap = ptnPosition.FlamesGap,
                                FlamesNb = toConsume,
                                IsNormal = ptnPosition.IsNormal,
                                Key = ptnPosition.Key,
                                PivotX = ptnPosition.PivotX,
                                PivotY = ptnPosition.PivotY,
                                PosX = ptnPosition.PosX,
                                PosY = ptnPosition.PosY,
                                SymX = ptnPosition.SymX,
                                SymY = ptnPosition.SymY,
                                SymZ = ptnPosition.SymZ
                            };
                            positionsRet.Add(newPosition);
                            // Lowering the shared result means later positions in this call, and
                            // later calls with the same list, see the reduced quantity.
                            res.Qty -= toConsume;
                            toPlace -= toConsume;
                            if (toPlace <= 0)
							{
                                break;
                            }
                        }
                    }
                    // This skips the plain copy below, so a split position never appears in its
                    // original form in the result.
                    continue;
				}

                // Positions without a PartSetKey are copied field by field with FlamesNb unchanged
                // and a null PartSetKey, since key is set only on the split path.
                var copyPosition = new PnPosition()
                {
                    PartKey = nestedId,
                    PartSetKey = key,
                    Angle = ptnPosition.Angle,
                    BoxDimX = ptnPosition.BoxDimX,
                    BoxDimY = ptnPosition.BoxDimY,
                    BoxX = ptnPosition.BoxX,
                    BoxY = ptnPosition.BoxY,
                    FlamesGap = ptnPosition.FlamesGap,
                    FlamesNb = ptnPosition.FlamesNb,
                    IsNormal = ptnPosition.IsNormal,
                    Key = ptnPosition.Key,
                    PivotX = ptnPosition.PivotX,
                    PivotY = ptnPosition.PivotY,
                    PosX = ptnPosition.PosX,
                    PosY = ptnPosition.PosY,
                    SymX = ptnPosition.SymX,
                    SymY = ptnPosition.SymY,
                    SymZ = ptnPosition.SymZ
                };
                positionsRet.Add(copyPosition);
            }
            return positionsRet;
        }


        #endregion
    }

}
