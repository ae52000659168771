using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    [Serializable]
    public class ImportOptions : FsApiBaseOptions
    {
        #region Attributes
        bool getGeometriesFromFS;
        bool generatePartsWithoutDSTV;
        bool filterValidOnly;
        bool filterSharedOnly;
        bool checkTubes;
        bool sequenceAsDrawing = true;
        DrawingsMappedWith drawingMapping;
        bool seqDescinSeq;
        internal DstvOptions dstvOptions;
        bool keepImportedStock;
        #endregion
        #region Properties
        /// <summary>
        /// Flag to only download parts there is no DSTV file.
        /// In case no DSTV file is attached to a part-assembly combination, try to regain it from FS.
        /// </summary>
        public bool FilterValidOnly
        {
            get { return filterValidOnly; }
            set { filterValidOnly = value; }
        }
        /// <summary>
        /// Flag to only download parts with SubAssemblies.
        /// </summary>
        public bool FilterSharedOnly
        {
            get { return filterSharedOnly; }
            set { filterSharedOnly = value; }
        }


        /// <summary>
        /// Import CNC file from Process if there is one.
        /// </summary>
        public bool GetGeometriesFromFS
        {
            set { getGeometriesFromFS = value; }
            get { return getGeometriesFromFS; }
        }

        /// <summary>
        /// Inverse view of GetGeometriesFromFS; it is left out of XML so the value is stored only
        /// once and the two cannot load in conflict.
        /// </summary>
        [XmlIgnore]
        public bool SearchProjectsAndParts
        {
            get { return !GetGeometriesFromFS; }
            set { GetGeometriesFromFS = !value; }
        }
        /// <summary>
        /// Generate parts with no DSTV linked (parts with same sequence number as SP Part can share DSTV)
        /// </summary>
        public bool GeneratePartsWithoutDSTV
        {
            get { return generatePartsWithoutDSTV; }
            set { generatePartsWithoutDSTV = value; }
        }
        /// <summary>
        /// Check if materials are tubes.
        /// </summary>
        public bool CheckTubes
        {
            get { return checkTubes; }
            set { checkTubes = value; }
        }
        /// <summary>
        /// Picks a mapping only while it is still Undef, so an explicit DrawingMapping, set directly
        /// or through the binding int, is never overwritten.
        /// </summary>
        private void DefineDrawingMapping()
        {
            // Undef is also the field's default value, so a fresh instance takes its mapping from
            // sequenceAsDrawing on the first SequenceAsDrawing assignment.
            if(drawingMapping == DrawingsMappedWith.Undef)
            {
                // sequenceAsDrawing starts as true, so without any other setting the mapping
                // becomes PowerFabSequence.
                if (sequenceAsDrawing) drawingMapping = DrawingsMappedWith.PowerFabSequence;
                else drawingMapping = DrawingsMappedWith.PowerFabDrawing;
            }

        }
        public DrawingsMappedWith DrawingMapping
        {
            get { return drawingMapping; }
            set { drawingMapping = value; }
        }

        /// <summary>
        /// Integer view for binding to a list control; any int is cast without range checking, so
        /// values outside the enum pass through unchanged.
        /// </summary>
        [XmlIgnore]
        public int DrawingMappingForBindingInt
        {
            get { return (int)drawingMapping; }
            set { drawingMapping = (DrawingsMappedWith)value; }
        }

        public bool SequenceAsDrawing
        {
            get { return sequenceAsDrawing; }
            set
            {
                sequenceAsDrawing = value;
                DefineDrawingMapping();
            }
        }
        public bool SeqDescInSeq
        {
            get { return seqDescinSeq; }
            set { seqDescinSeq = value; }
        }
        /// <summary>
        /// Inverse view of SeqDescInSeq, left out of XML for the same reason as
        /// SearchProjectsAndParts.
        /// </summary>
        [XmlIgnore]
        public bool SeqInSeq
        {
            get { return !SeqDescInSeq; }
            set { SeqDescInSeq = !value; }
        }

        public bool KeepImportedStock
        {
            get { return keepImportedStock; }
            set { keepImportedStock = value; }
        }
        #endregion
        #region  new DstvOptions
        /// <summary>
        /// These forward straight to dstvOptions, so they require the instance built by the
        /// constructor and throw if the field is set to null.
        /// </summary>
        public bool Scribing
        {
            get { return dstvOptions.Scribing; }
            set { dstvOptions.Scribing = value; }
        }
        public bool ScribingKo
        {
            get { return dstvOptions.ScribingKo; }
            set { dstvOptions.ScribingKo = value; }
        }

        public bool TopFlangeCWRadius
        {
            get { return dstvOptions.TopFlangeClockwiseRadius; }
            set { dstvOptions.TopFlangeClockwiseRadius = value; }
        }
        public SortableBindingList<PrefixCategoryLink> PrefixCategoryLinkList
        {
            get { return dstvOptions.PrefixCategoryLinkList; }
            set { dstvOptions.PrefixCategoryLinkList = value; }
        }
        #endregion
        #region constructor
        public ImportOptions()
        {
            // Created here so the forwarding DSTV properties work right after construction,
            // including when the serializer builds the object before setting properties.
            dstvOptions = new DstvOptions();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Set precalculated Values
        /// </summary>
        public void SetDefaultValues()
        {
            filterValidOnly = true;
            generatePartsWithoutDSTV = false;
            checkTubes = false;
            filterSharedOnly = false;
        }
        #endregion
    }
}
