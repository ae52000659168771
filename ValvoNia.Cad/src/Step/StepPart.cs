/*
 * Represents one Brep solid taken from a STEP file, together with its layer, block-reference
 * stacks, extra entities, analysis results, assembly transformations and user-defined attributes.
 * The constructor creates every collection empty and sets no selected result. Selecting a result
 * through either SetDefaultResultItem overload copies that result's profile, length and width into
 * the nomenclature, or resets them when nothing valid is selected. GetDefaultResultItem reads the
 * same index back, and IsComplex depends on it. LoadUserDefinedAttributes copies stored attribute
 * values into the header attributes.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Macro;
using System.Collections.Generic;

namespace ValvoNia.Cad.Step
{
    public partial class StepPart : CadImportPart
    {
        public StepFile StepFile
        {
            get
            {
                // The "as" cast yields null when CadFile is not a StepFile.
                return CadFile as StepFile;
            }
        }

        /// <summary>
        /// Starts with at most one stack, the one passed to the constructor.
        /// </summary>
        private List<Stack<BlockReference>> blockStack;
        public List<Stack<BlockReference>> BlockStack
        {
            get { return blockStack; }
            set { blockStack = value; }
        }

        private int layerId;
        public int LayerId
        {
            get { return layerId; }
            set { layerId = value; }
        }

        private Brep entity;
        public Brep Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        private List<Entity> additionalEntities;
        public List<Entity> AdditionalEntities
        {
            get { return additionalEntities; }
            set { additionalEntities = value; }
        }

        /// <summary>
        /// A value of -1 means no result is selected; an index at or past the end of AnalysisResult
        /// acts the same way in GetDefaultResultItem.
        /// </summary>
        private int selectedResultIndex;
        public int SelectedResultIndex
        {
            get { return selectedResultIndex; }
            set { selectedResultIndex = value; }
        }

        private List<Analyzer3DResultItem> analysisResult;
        public List<Analyzer3DResultItem> AnalysisResult
        {
            get { return analysisResult; }
            set { analysisResult = value; }
        }

        private List<Transformation3D> assemblyTransformation;
        public List<Transformation3D> AssemblyTransformation
        {
            get { return assemblyTransformation; }
            set { assemblyTransformation = value; }
        }

        public override bool IsComplex
        {
            get
            {
                // True only when complex-part management is on, a result is selected and that
                // result reports itself complex.
                if (Param.ComplexPartManagement)
                {
                    if (GetDefaultResultItem() != null)
                    {
                        if (GetDefaultResultItem().IsComplex)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        private Dictionary<string, string> userDefinedAttributes;
        public Dictionary<string, string> UserDefinedAttributes
        {
            get { return userDefinedAttributes; }
            set { userDefinedAttributes = value; }
        }

        // Another version's part of a whole STEP file, its solid not picked (Jalvavel.Viewer (114: ViewerFile) builds one
        // before converting the file); this version's part is one solid of the file, and nothing shows how the other one
        // picks or joins its solids.
        public StepPart(StepFile stepFile) : base(stepFile)
        {
            throw new System.NotSupportedException("StepPart(StepFile): its body did not come with the commit");
        }

        /// <summary>
        /// Every collection is created empty so callers can add to it without null checks. The
        /// selection starts at -1, so GetDefaultResultItem returns null until a result is chosen.
        /// </summary>
        public StepPart(StepFile stepFile, Brep entity, int layerId, Stack<BlockReference> blockStack = null) : base(stepFile)
        {
            this.entity = entity;

            this.blockStack = new List<Stack<BlockReference>>();
            if (blockStack != null)
            {
                this.blockStack.Add(blockStack);
            }

            this.layerId = layerId;

            analysisResult = new List<Analyzer3DResultItem>();

            additionalEntities = new List<Entity>();

            userDefinedAttributes = new Dictionary<string, string>();

            selectedResultIndex = -1;

            assemblyTransformation = new List<Transformation3D>();
        }

        #region Results

        public void SetDefaultResultItem(int index)
        {
            // The index is stored even when it is out of range. For example, index 3 with two
            // results is kept, the nomenclature falls through to the reset, and
            // GetDefaultResultItem returns null.
            selectedResultIndex = index;

            if (selectedResultIndex > -1)
            {
                if(analysisResult != null && analysisResult.Count > selectedResultIndex)
                {
                    Analyzer3DResultItem analysisResultItem = analysisResult[selectedResultIndex];

                    // A result part without a profile leaves the profile null, which differs from
                    // the UnknownProfile view set by the reset below.
                    nomenclature.Profile = analysisResultItem.Part.GetProfile() == null ? null : analysisResultItem.Part.GetProfile().GetView();
                    nomenclature.Length = analysisResultItem.Part.GetPartProfileItem().Length;
                    nomenclature.Width = analysisResultItem.Part.GetPartProfileItem().Width;

                    return;
                }
            }
            
            // Reached for -1, for an index past the end, or when there is no result list.
            nomenclature.Profile = new ProfileView(new UnknownProfile());
            nomenclature.Length = 0;
            nomenclature.Width = 0;
        }

        public void SetDefaultResultItem(Analyzer3DResultItem item)
        {
            // A null item changes neither the selection nor the nomenclature.
            if(item != null)
            {
                // An item that is not in the list gives -1, which clears the selection and resets
                // the nomenclature below.
                selectedResultIndex = analysisResult.IndexOf(item);

                if (selectedResultIndex > -1)
                {
                    if (analysisResult != null && analysisResult.Count > selectedResultIndex)
                    {
                        // As in the index overload, a result part without a profile leaves the
                        // profile null.
                        nomenclature.Profile = item.Part.GetProfile() == null ? null : item.Part.GetProfile().GetView();
                        nomenclature.Length = item.Part.GetPartProfileItem().Length;
                        nomenclature.Width = item.Part.GetPartProfileItem().Width;

                        return;
                    }
                }

                // This reset fires only for an item that is not in the result list.
                nomenclature.Profile = new ProfileView(new UnknownProfile());
                nomenclature.Length = 0;
                nomenclature.Width = 0;
            }
        }

        public Analyzer3DResultItem GetDefaultResultItem()
        {
            // Returns null when nothing is selected or the stored index no longer fits the list,
            // for example after results were removed.
            if (selectedResultIndex > -1)
            {
                if (analysisResult != null && analysisResult.Count > selectedResultIndex)
                {
                    return analysisResult[selectedResultIndex];
                }
            }
            return null;
        }

        #endregion

        #region UserDefinedAttributes

        /// <summary>
        /// Each value in attributes is looked up as a key in UserDefinedAttributes. For example,
        /// (E, P) mapped to "Material", with "Material" stored as "Steel", adds (E, P) mapped to
        /// "Steel" to the header attributes. Values that are not found are skipped.
        /// </summary>
        public void LoadUserDefinedAttributes(Dictionary<(PlmEntity, PlmProperty), string> attributes)
        {
            if(attributes != null)
            {
                foreach(KeyValuePair<(PlmEntity, PlmProperty), string> kvp in attributes)
                {
                    if(userDefinedAttributes.ContainsKey(kvp.Value))
                    {
                        additionnalHeaderAttributes.Add((kvp.Key.Item1, kvp.Key.Item2), userDefinedAttributes[kvp.Value]);
                    }
                }
            }
        }

        #endregion
    }
}
