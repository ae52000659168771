// ValvoNia.Base.Features is named by many parts and held by none; written here with the features and
// look-ups that its callers (VelviLor, its assistant, NormeLin.Base) use. The commit holds no
// feature catalogue, so each feature's ID is its own name, no category is given and no OldID is known.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base
{
    public static partial class Features
    {
        /// <summary>No licence is needed; also what a look-up of an unknown ID gives.</summary>
        public static readonly Feature NoFeature = new Feature("NoFeature", "NoFeature", "");
        public static readonly Feature HackedFeature = new Feature("HackedFeature", "HackedFeature", "");

        public static readonly Feature Context = new Feature("Context", "Context", "");
        public static readonly Feature ProjectManager = new Feature("ProjectManager", "ProjectManager", "");
        public static readonly Feature ProductionScheduling = new Feature("ProductionScheduling", "ProductionScheduling", "");
        // The simulation interface module NormeLin.Plm's Processing_Table checks for.
        public static readonly Feature TTSSimulationInterface = new Feature("TTSSimulationInterface", "TTSSimulationInterface", "");
        public static readonly Feature ProductionManager = new Feature("ProductionManager", "ProductionManager", "");
        public static readonly Feature ProductionViewer = new Feature("ProductionViewer", "ProductionViewer", "");
        public static readonly Feature PartManager = new Feature("PartManager", "PartManager", "");
        public static readonly Feature CADViewer = new Feature("CADViewer", "CADViewer", "");
        public static readonly Feature WorkshopDisplay = new Feature("WorkshopDisplay", "WorkshopDisplay", "");
        public static readonly Feature ProductionFeedback = new Feature("ProductionFeedback", "ProductionFeedback", "");
        public static readonly Feature ProductionWaCnc = new Feature("ProductionWaCnc", "ProductionWaCnc", "");
        public static readonly Feature ShippingManagement = new Feature("ShippingManagement", "ShippingManagement", "");
        public static readonly Feature SuppliesManagement = new Feature("SuppliesManagement", "SuppliesManagement", "");
        public static readonly Feature SectionNesting = new Feature("SectionNesting", "SectionNesting", "");
        public static readonly Feature ManualSectionNesting = new Feature("ManualSectionNesting", "ManualSectionNesting", "");
        public static readonly Feature SectionNestingLight = new Feature("SectionNestingLight", "SectionNestingLight", "");
        public static readonly Feature PlateNesting = new Feature("PlateNesting", "PlateNesting", "");
        /// <summary>Purchase management (the Jalvavel.Achats module).</summary>
        public static readonly Feature SpGestionAchat = new Feature("SpGestionAchat", "SpGestionAchat", "");
        /// <summary>Stock management (the Jalvavel.Inventory module).</summary>
        public static readonly Feature SpGestionStock = new Feature("SpGestionStock", "SpGestionStock", "");
        /// <summary>Valid when any nesting feature is.</summary>
        public static readonly Feature AnyNesting = new Feature("AnyNesting", "AnyNesting", "");
        /// <summary>Valid when any section nesting feature is.</summary>
        public static readonly Feature AllSectionNesting = new Feature("AllSectionNesting", "AllSectionNesting", "");
        /// <summary>3D cutting of the nested parts (NormeLin.Plm's Nestdet_Factory checks it).</summary>
        public static readonly Feature _3DCutting = new Feature("_3DCutting", "_3DCutting", "");
        /// <summary>Palletization of the produced parts (NormeLin.Plm's CheckDataNestingMef checks it).</summary>
        public static readonly Feature Palletization = new Feature("Palletization", "Palletization", "");

        /// <summary>Every licensable feature (NoFeature and HackedFeature are not).</summary>
        public static readonly IReadOnlyList<Feature> AllFeatures = new List<Feature>
        {
            Context, ProjectManager, ProductionScheduling, ProductionManager, ProductionViewer, PartManager, CADViewer, WorkshopDisplay,
            ProductionFeedback, ProductionWaCnc, ShippingManagement, SuppliesManagement,
            SectionNesting, ManualSectionNesting, SectionNestingLight, PlateNesting, AnyNesting, AllSectionNesting,
            SpGestionAchat, SpGestionStock, _3DCutting, Palletization, TTSSimulationInterface
        };

        /// <summary>The feature whose ID is id (trimmed), or NoFeature.</summary>
        public static Feature GetFeatureFromID(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) return NoFeature;
            string key = id.Trim();
            return AllFeatures.FirstOrDefault(f => f.ID == key) ?? NoFeature;
        }

        /// <summary>The feature whose number in the older licensing is oldId, or NoFeature (0 is no number).</summary>
        public static Feature GetFeatureFromOldID(int oldId)
        {
            if (oldId == 0) return NoFeature;
            return AllFeatures.FirstOrDefault(f => f.OldID == oldId) ?? NoFeature;
        }

        /// <summary>The features of the Act cut licences; the catalogue holds none, so NoFeature.</summary>
        public static Feature GetActCutFeatureFromID(string id)
        {
            return NoFeature;
        }

        /// <summary>The features of the Solrozo CAM licences; the catalogue holds none, so NoFeature.</summary>
        public static Feature GetSolrozoCamFeatureFromID(string id)
        {
            return NoFeature;
        }

        public static string GetNameFromID(string id)
        {
            return GetFeatureFromID(id).Name;
        }

        public static string GetCategoryDescription(string category)
        {
            return category ?? string.Empty;
        }

        public static string GetCategoryDescription(Feature feature)
        {
            return GetCategoryDescription(feature?.Category);
        }
    }
}
