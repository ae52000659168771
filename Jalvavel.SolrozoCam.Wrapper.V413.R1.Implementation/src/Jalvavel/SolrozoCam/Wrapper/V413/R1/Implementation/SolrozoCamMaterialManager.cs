/*
 * Finds and creates quality (grade), material and quality-mapping entities in the SolrozoCAM
 * entity store through the context's EntityManager. FindMaterialFromGradeAndThickness drives the
 * main flow. It resolves the quality by name, creating it from a quality set of the same name if
 * needed, then looks for a material of that quality at the exact thickness. It then either creates
 * the material along with a mapping entry, or falls back to the nearest stored thickness.
 * CheckMappingGradeItem separately makes sure a mapping item exists for a grade name. Every query
 * goes through SolrozoCamContext, so it must be set before any lookup.
 */
using System;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Schema.Kernel;
using IEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using WpmImplementManager = Wpm.Implement.Manager;

using Math = System.Math;
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        /// <summary>
        /// Set up once in the default constructor; only its unit label (sLibUnit) is used here,
        /// appended to the names of generated materials and mapping entries.
        /// </summary>
        private UnitConverter _UniteManager;

        /// <summary>
        /// Entity type and field names passed to the EntityManager queries; the same string can be
        /// a type name in one call and a field name in another, e.g. _QUALITY is both the quality
        /// type and the material's link to its quality.
        /// </summary>
        private const string FIELDNAME_QUALITY                 = "_QUALITY";
        private const string FIELDNAME_QUALITY_SET             = "_QUALITY_SET";
        private const string FIELDNAME_NAME                    = "_NAME";
        private const string FIELDNAME_MATERIAL                = "_MATERIAL";
        private const string FIELDNAME_MATERIAL_SET            = "_MATERIAL_SET";
        private const string FIELDNAME_THICKNESS               = "_THICKNESS";
        private const string FIELDNAME_QUALITY_THICKNESS       = "_MATERIAL\\_THICKNESS";
        private const string FIELDNAME_QUALITY_MAP             = "_QUALITY_MAP";
        private const string FIELDNAME_QUALITY_MAP_ITEM        = "_QUALITY_MAP_ITEM";

        /// <summary>
        /// Interface d'accès au contexte SolrozoCAM.
        /// </summary>
        private ISolrozoCamContext _SolrozoCamContext;

        #region ISolrozoCamMaterialManager Membres

        /// <summary>
        /// Interface d'accès au contexte SolrozoCAM.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _SolrozoCamContext; }
            // The default constructor leaves this null, and every lookup dereferences it, so it
            // must be assigned before any method is called.
            set { _SolrozoCamContext = value; }
        }
        #endregion

        #region Construction/destruction
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SolrozoCamMaterialManager()
        {
            _UniteManager = new UnitConverter();

            _UniteManager.SP_Unite = Param.Unite;
            _UniteManager.SP_Type = MeasurementType.Metric;
            _UniteManager.SP_Nb_Decimale = 2;
        }

        /// <summary>
        /// Constructeur avec SolrozoCamContext.
        /// </summary>
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // The chained default constructor runs first, so the unit converter is configured
            // before the context is stored.
            _SolrozoCamContext = solrozoCamContext;
        }
        #endregion

        #region ISolrozoCamMaterialManager Membres

        /// <summary>
        /// Returns null only when the quality can't be found or created; otherwise an Entity
        /// wrapper is returned even when no material was found or created, in which case it wraps
        /// null. The approx flag is only considered when create is false.
        /// </summary>
        public IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            //recherche de la qualité
            //transparence Moteur
            WpmImplementManager.IEntity pQuality = FindOrCreateQuality(gradeName);
            // A quality is only created when a quality set of the same name exists, so an unknown
            // grade stops here.
            if (pQuality == null)
                return null;

            //transparence Moteur
            WpmImplementManager.IEntity pMaterial = FindQualityThickness(pQuality.Id, pceThickNess);

            //s'il le faut et si le matériau n'existe pas on le crée
            if (create == true)
                if (pMaterial == null)
                {
                    //transparence Moteur
                    if ((gradeName != null))
                    {
                        // Only a material created here gets a mapping entry; an exact match that
                        // already exists is returned without touching the mapping.
                        pMaterial = CreateMaterial(pQuality, pceThickNess);

                        if (pMaterial != null)
                            AddQualityToMapping(gradeName, pceThickNess);
                    }
                }

            //on essaie de récupérer une épaisseur approchée
            if (create == false)
                if (approx == true)
                    if (pMaterial == null)
                    {
                        //transparence Moteur
                        if ((gradeName != null))
                        {
                            // Nearest-thickness fallback, reached only when the exact lookup
                            // missed and creation is off.
                            pMaterial = FindQualityThicknessApp(pQuality.Id, pceThickNess);
                        }
                    }

            return new Entity(pMaterial);
        }

        /// <summary>
        /// Matches quality id and thickness by equality on the double, so the requested thickness
        /// must equal the stored value exactly; the ascending sort only decides which match comes
        /// first when several exist.
        /// </summary>
        private WpmImplementManager.IEntity FindQualityThickness(long m_sQualite, double m_dEpaisseur)
        {
            // Requête
            IEntityList pMaterialList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_MATERIAL,
                LogicOperator.And,
                FIELDNAME_QUALITY,
                ConditionOperator.Equal,
                m_sQualite,
                FIELDNAME_THICKNESS,
                ConditionOperator.Equal,
                m_dEpaisseur);

            // Tri par épaisseur croissante
            IEntityType pMaterialEntityType = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).Kernel.GetEntityType(FIELDNAME_MATERIAL);
            pMaterialList.QueryType.Sort.AddSort(pMaterialEntityType.ExtendedEntityType.GetExtendedField(FIELDNAME_THICKNESS), FieldSortType.Ascending);
            pMaterialList.Fill(false);

            return pMaterialList != null && pMaterialList.Count > 0 ? pMaterialList.FirstOrDefault() : null;
        }


        /// <summary>
        /// Loads every material of the quality and picks the one whose thickness is nearest the
        /// requested value. The loop relies on ascending thickness order, since it stops at the
        /// first entry that isn't thinner than requested.
        /// </summary>
        private WpmImplementManager.IEntity FindQualityThicknessApp(long m_sQualite, double m_dEpaisseur)
        {
            // Requête
            IEntityList pMaterialList =  SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_MATERIAL,
                FIELDNAME_QUALITY,
                ConditionOperator.Equal,
                m_sQualite);

            IEntityType pMaterialEntityType = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).Kernel.GetEntityType(FIELDNAME_MATERIAL);
            pMaterialList.QueryType.Sort.AddSort(pMaterialEntityType.ExtendedEntityType.GetExtendedField(StringResources.GetString(35183)), FieldSortType.Ascending);
            pMaterialList.Fill(false);

            if (pMaterialList != null && pMaterialList.Count > 0)
            {
                WpmImplementManager.IEntity pMaterial = null;
                // Example with stored thicknesses 1.5, 2 and 3: requesting 2.4 keeps 2 as the
                // thinner candidate, then at 3 compares 0.6 with 0.4 and returns 2; requesting 2.5
                // ties at 0.5 and returns 3; requesting 1.0 returns 1.5 because nothing thinner
                // was seen.
                foreach (WpmImplementManager.IEntity pEpaisseur in pMaterialList)
                {
                    //comparaison de l'épaisseur précédente
                    if (pEpaisseur.GetFieldValueAsDouble(FIELDNAME_THICKNESS) < m_dEpaisseur)
                    {
                        pMaterial = pEpaisseur;
                        continue;
                    }

                    //pas de comparaison possible
                    if (pMaterial == null)
                    {
                        return pEpaisseur;
                    }

                    // The comparison uses <=, so on equal distance the thicker material wins.
                    if (Math.Abs(pEpaisseur.GetFieldValueAsDouble(FIELDNAME_THICKNESS) - m_dEpaisseur) <= Math.Abs(pMaterial.GetFieldValueAsDouble(FIELDNAME_THICKNESS) - m_dEpaisseur))
                    {
                        return pEpaisseur;
                    }

                    // Only the first entry at or above the requested thickness is ever examined;
                    // the loop never looks further.
                    return pMaterial;
                }
                // Every material is thinner than the requested one, so the last one kept is the nearest.
                return pMaterial;
            }
            // No material exists for this quality at all.
            return null;
        }


        /// <summary>
        /// Returns the first quality with this name, otherwise creates one attached to the first
        /// quality set of the same name, otherwise null.
        /// </summary>
        public WpmImplementManager.IEntity FindOrCreateQuality(string gradeName)
        {
            //recherche de la ressource
            //transparence Moteur
            IEntityList pQualityList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_QUALITY,
                FIELDNAME_NAME,
                ConditionOperator.Equal,
                gradeName);
            pQualityList.Fill(false);

            if ((pQualityList != null) && (pQualityList.Count > 0))
            {
                return pQualityList.First();
            }

            // Recherche de l'ensemble des qualités
            IEntityList pQualitySetList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_QUALITY_SET,
                FIELDNAME_NAME,
                ConditionOperator.Equal,
                gradeName);
            pQualitySetList.Fill(false);

            //création du grade
            if ((pQualitySetList == null) || (pQualitySetList.Count == 0))
            {
                // No quality set named after the grade, so nothing is created and the caller gets
                // null.
                return null;
            }

            WpmImplementManager.IEntity pQuality = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.CreateEntity(FIELDNAME_QUALITY);
            pQuality.SetFieldValue(FIELDNAME_NAME, gradeName);
            pQuality.SetFieldValue(FIELDNAME_QUALITY_SET, pQualitySetList.First().Id);
            // The quality map field is filled with a fixed value taken from the string resources,
            // not with a looked-up map id.
            pQuality.SetFieldValue(FIELDNAME_QUALITY_MAP, StringResources.GetString(36616));
            pQuality.Save();

            return pQuality;
        }

        private WpmImplementManager.IEntity CreateMaterial(WpmImplementManager.IEntity pQuality, double pceThickness)
        {
            WpmImplementManager.IEntity pMaterial = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.CreateEntity(FIELDNAME_MATERIAL);

            pMaterial.SetFieldValue(FIELDNAME_QUALITY, pQuality.Id);
            pMaterial.SetFieldValue(FIELDNAME_THICKNESS, pceThickness);
            pMaterial.SetFieldValue(StringResources.GetString(36033), StringResources.GetString(36055));
            // The name is built from the quality's DefaultValue, the thickness and the unit label;
            // string.Format uses the current culture, so 2.5 may come out as 2,5.
            pMaterial.SetFieldValue(FIELDNAME_NAME, string.Format("Materiau_{0}_{1}{2}", pQuality.DefaultValue, pceThickness, _UniteManager.sLibUnit()));

            //mise à jour du matériau
            pMaterial.Save();

            return pMaterial;
        }

        /// <summary>
        /// Adds a thickness entry under the quality map named after the grade. Returns null both
        /// when no such map exists and when an entry with the generated name already exists; the
        /// caller ignores the result.
        /// </summary>
        private WpmImplementManager.IEntity AddQualityToMapping(string gradeName, double pceThickness)
        {
            // Si le mapping n'existe pas, ben on peut rien faire
            IEntityList pMappingList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_QUALITY_MAP,
                FIELDNAME_NAME,
                ConditionOperator.Equal,
                gradeName);

            pMappingList.Fill(false);

            if ((pMappingList == null) || (pMappingList.Count == 0))
            {
                return null;
            }

            // On crée le mapping
            string name = string.Format("MappingEntry_{0}_{1}{2}", gradeName, pceThickness, _UniteManager.sLibUnit());

            IEntityList pMappingItemList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_QUALITY_MAP_ITEM,
                FIELDNAME_NAME,
                ConditionOperator.Equal,
                name);
            pMappingItemList.Fill(false);

            WpmImplementManager.IEntity pMappingItem = null;

            if ((pMappingItemList == null) || (pMappingItemList.Count == 0))
            {
                pMappingItem = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.CreateEntity(FIELDNAME_QUALITY_MAP_ITEM);
                // Links the entry to the first map returned by the name lookup.
                pMappingItem.SetFieldValue(FIELDNAME_QUALITY_MAP,pMappingList.First().Id);
                pMappingItem.SetFieldValue(FIELDNAME_THICKNESS, pceThickness);
                pMappingItem.SetFieldValue(StringResources.GetString(36329), StringResources.GetString(36346));
                pMappingItem.SetFieldValue(FIELDNAME_NAME,name);
                pMappingItem.Save();
            }

            return pMappingItem;
        }

        /// <summary>
        /// Returns true if a mapping item named after the grade exists, or after creating one;
        /// false only when no quality map exists at all. The existence check uses the name alone,
        /// so solrozoCamMaterialId only matters when a new item is created.
        /// </summary>
        public bool CheckMappingGradeItem(string plmGradeName, long solrozoCamMaterialId)
        {
            // Vérif si un mapping existe
            IEntityList pMappingList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                FIELDNAME_QUALITY_MAP_ITEM,
                FIELDNAME_NAME,
                ConditionOperator.Equal,
                plmGradeName);
            pMappingList.Fill(false);

            if (pMappingList != null && pMappingList.Count > 0)
            {
                return true;
            }

            //recherche du mappage du grade par défaut
            IEntityList pMappingDefaultList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList( FIELDNAME_QUALITY_MAP, FIELDNAME_NAME, ConditionOperator.Equal, "__DEFAULT_QUALITY_MAP" );
            pMappingDefaultList.Fill(false);
            // Fallback: without the map of the default name, any quality map is accepted and the
            // first one listed is used.
            if ( (pMappingDefaultList == null) || (pMappingDefaultList.Count == 0) )
            {
                pMappingDefaultList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList( FIELDNAME_QUALITY_MAP );
                pMappingDefaultList.Fill(false);
            }
            if ( (pMappingDefaultList == null) || (pMappingDefaultList.Count == 0) )
                return false;

            WpmImplementManager.IEntity pMappingDefault = pMappingDefaultList.First();

            WpmImplementManager.IEntity pMappingItem = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.CreateEntity(FIELDNAME_QUALITY_MAP_ITEM);
            pMappingItem.SetFieldValue(FIELDNAME_NAME, plmGradeName);
            pMappingItem.SetFieldValue(StringResources.GetString(33453), solrozoCamMaterialId);
            // Here the map entity itself is passed as the field value.
            pMappingItem.SetFieldValue(FIELDNAME_QUALITY_MAP, pMappingDefault);
            pMappingItem.Save();

            // Reaching this point after saving the new item counts as success.
            return true;
        }
        #endregion

    }
}
