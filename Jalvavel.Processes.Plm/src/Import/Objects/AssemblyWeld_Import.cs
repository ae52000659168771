/*
 * Holds one imported weld record: identity names, database ids and GUIDs for the assembly, main
 * part and secondary part, two sets of weld-symbol fields (Abv and Blw) with their intermittent
 * pattern, tail data, serialized path geometry and computed totals. A record is built with names,
 * then filled either from a CAM weld by SetWithCam or from a 3D assembly weld by SetWithCam3D.
 * SetWithCam maps strings to integer codes through the private Set...ForDb helpers, while
 * SetWithCam3D casts enums directly. CalculWeldLengthAndNumber reads only the stored symbol and
 * pattern fields, so it must run after one of those fill methods, and it may write back increment
 * counts. SetInRow then copies the attribute fields to a database row, while Equals and Clone work
 * on the identity fields, Clone through the copy constructor.
 */
using System;
using ValvoNia.Cad.Cam.Blocs.Welding;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.AssemblyWeld;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    #region class AssemblyWeld_Import
    /// <summary>
    /// Every property below is a plain field accessor with no checks, so any value, including null
    /// strings or negative numbers, is stored as given, and the methods that read them decide what
    /// each value means. Instances are mutable and the fill methods overwrite fields in place, so
    /// one instance can be refilled, with fields not touched by the new source keeping their old
    /// values.
    /// </summary>
    public class AssemblyWeld_Import : IEquatable<AssemblyWeld_Import>, ICloneable
    {
        #region constructor

        #region public AssemblyWeld_Import(string sComNam, string sAssNam, string sPceNam)
        /// <summary>
        /// The four names are stored as given, null included. Every id, GUID and numeric field
        /// keeps its default (null or 0) until a fill method or setter runs. The copy constructor
        /// dereferences AssGuid, PceGuid and SecondaryPartGuid, so these must be assigned before
        /// Clone is called.
        /// </summary>
        public AssemblyWeld_Import(string sComNam, string sAssNam, string sPceNam, string weldedPartName)
        {
            ComNam = sComNam;
            AssNam = sAssNam;
            SecondaryPart = weldedPartName;
            PceNam = sPceNam;
        }

        /// <summary>
        /// Leaves SecondaryPart null until set. It must be assigned before cloning.
        /// </summary>
        public AssemblyWeld_Import(string sComNam, string sAssNam, string sPceNam)
        {
            ComNam = sComNam;
            AssNam = sAssNam;
            PceNam = sPceNam;
        }
        #endregion public AssemblyWeld_Import(string sComNam, string sAssNam, string sPceNam)

        #region public AssemblyWeld_Import(AssemblyWeld_Import clone)
        /// <summary>
        /// Copy constructor. ComNam, AssNam, AssGuid, PceNam, PceGuid, SecondaryPart and
        /// SecondaryPartGuid must be non-null on the source, because Clone is called on them
        /// directly. A null AssId, PceId, SecondaryId, AswId, prefix or reference text becomes
        /// string.Empty in the copy, not null.
        /// </summary>
        public AssemblyWeld_Import(AssemblyWeld_Import clone)
        {
            // Casts are needed because Clone returns object. For strings, Clone returns the same
            // instance, so the copy shares these string objects with the source; strings are
            // immutable, so neither object can change the other through them.
            this.ComNam = (string)clone.ComNam.Clone();
            this.AssNam = (string)clone.AssNam.Clone();            
            this.AssId = clone.AssId != null ? (string)clone.AssId.Clone() : string.Empty;
            this.AssGuid = (string)clone.AssGuid.Clone();
            this.PceNam = (string)clone.PceNam.Clone();
            this.PceId = clone.PceId != null ? (string)clone.PceId.Clone() : string.Empty;
            this.PceGuid = (string)clone.PceGuid.Clone();
            this.SecondaryPart = (string)clone.SecondaryPart.Clone();
            this.SecondaryId = clone.SecondaryId != null ? (string)clone.SecondaryId.Clone() : string.Empty;
            this.SecondaryPartGuid = (string)clone.SecondaryPartGuid.Clone();
            // Value-type fields such as this one are copied by assignment, so the copy is
            // independent of the source for every int and double field.
            this.AbtOrd = clone.AbtOrd;
            this.AswId = clone.AswId != null ? (string)clone.AswId.Clone() : string.Empty;
            this.AswLength = clone.AswLength;
            this.AswAround = clone.AswAround;
            this.AswShop = clone.AswShop;
            this.AswAbvPrefix = clone.AswAbvPrefix != null ? (string)clone.AswAbvPrefix.Clone() : string.Empty;
            this.AswAbvType = clone.AswAbvType;
            this.AswAbvSize = clone.AswAbvSize;
            this.AswAbvAngle = clone.AswAbvAngle;
            this.AswAbvContour = clone.AswAbvContour;
            this.AswAbvFinish = clone.AswAbvFinish;
            this.AswAbvRoot = clone.AswAbvRoot;
            this.AswAbvEffthroat = clone.AswAbvEffthroat;
            this.AswAbvOpening = clone.AswAbvOpening;
            this.AswBlwPrefix = clone.AswBlwPrefix != null ? (string)clone.AswBlwPrefix.Clone() : string.Empty;
            this.AswBlwType = clone.AswBlwType;
            this.AswBlwSize = clone.AswBlwSize;
            this.AswBlwAngle = clone.AswBlwAngle;
            this.AswBlwContour = clone.AswBlwContour;
            this.AswBlwFinish = clone.AswBlwFinish;
            this.AswBlwRoot = clone.AswBlwRoot;
            this.AswBlwEffthroat = clone.AswBlwEffthroat;
            this.AswBlwOpening = clone.AswBlwOpening;
            this.AswShape = clone.AswShape;
            this.AswAbvNbincr = clone.AswAbvNbincr;
            this.AswAbvLength = clone.AswAbvLength;
            this.AswAbvPitch = clone.AswAbvPitch;
            this.AswBlwNbincr = clone.AswBlwNbincr;
            this.AswBlwLength = clone.AswBlwLength;
            this.AswBlwPitch = clone.AswBlwPitch;
            this.AswNdtInspect = clone.AswNdtInspect;
            this.AswProcess = clone.AswProcess;
            this.AswRefText = clone.AswRefText != null ? (string)clone.AswRefText.Clone() : string.Empty;
            // The geometry byte arrays are copied, so the clone does not share buffers with the
            // source. Null stays null.
            this.AswAbvGeo = clone.AswAbvGeo != null ? (byte[])clone.AswAbvGeo.Clone() : null;
            this.AswBlwGeo = clone.AswBlwGeo != null ? (byte[])clone.AswBlwGeo.Clone() : null;
            this.AswStatus = clone.AswStatus;
            // The totals are copied as last computed on the source, not recomputed, so a source
            // that never ran CalculWeldLengthAndNumber yields a copy with both totals at 0.
            this.TotalWeldNumber = clone.TotalWeldNumber;
            this.TotalWeldLength = clone.TotalWeldLength;
        }

        #endregion public AssemblyWeld_Import(AssemblyWeld_Import clone)        

        #endregion

        #region properties

        #region public string ComNam
        private string comNam;
        /// <summary>
        /// Part of the identity compared by both branches of Equals. Neither fill method writes it,
        /// and SetInRow does not copy it, so it keeps the constructor value unless the setter is
        /// used.
        /// </summary>
        public string ComNam
        {
            get { return this.comNam; }
            set { this.comNam = value; }
        }
        #endregion

        #region public string AssNam {get;set;}
        private string assNam;
        /// <summary>
        /// Like ComNam, compared in both Equals branches, set only by a constructor or the setter,
        /// and not written to the row.
        /// </summary>
        public string AssNam
        {
            get { return this.assNam; }
            set { this.assNam = value; }
        }
        #endregion

        #region public string AssId {get;set;}
        private string assId;
        /// <summary>
        /// SetWithCam3D sets it to the assembly item's Id as text, or string.Empty when there is no
        /// assembly item; SetWithCam does not touch it. Whether it is empty decides which
        /// comparison Equals runs, but its own value is never compared.
        /// </summary>
        public string AssId
        {
            get { return this.assId; }
            set { this.assId = value; }
        }
        #endregion

        #region public string AssGuid {get;set;}
        private string assGuid;
        /// <summary>
        /// SetWithCam copies the CAM assembly id here; SetWithCam3D stores the external GUID,
        /// string.Empty, or null. The copy constructor calls Clone on it without a check, so a null
        /// here makes Clone throw a NullReferenceException.
        /// </summary>
        public string AssGuid
        {
            get { return this.assGuid; }
            set { this.assGuid = value; }
        }
        #endregion

        #region public string PceNam {get;set;}
        private string pceNam;
        /// <summary>
        /// SetWithCam3D overwrites the constructor value with the main part name, or string.Empty
        /// when there is no main part; SetWithCam leaves it as it was.
        /// </summary>
        public string PceNam
        {
            get { return this.pceNam; }
            set { this.pceNam = value; }
        }
        #endregion

        #region public string PceId {get;set;}
        private string pceId;
        /// <summary>
        /// Compared by Equals only in the branch taken when the argument has a non-empty AssId.
        /// SetWithCam3D fills it from the main part item, a separate lookup from the one that gives
        /// PceNam, so a record can have a name with an empty id or the reverse.
        /// </summary>
        public string PceId
        {
            get { return this.pceId; }
            set { this.pceId = value; }
        }
        #endregion

        #region public string PceGuid {get;set;}
        private string pceGuid;
        /// <summary>
        /// Like AssGuid, must be non-null for the copy constructor. SetWithCam copies the CAM part
        /// id; SetWithCam3D may store string.Empty or null as described there.
        /// </summary>
        public string PceGuid
        {
            get { return this.pceGuid; }
            set { this.pceGuid = value; }
        }
        #endregion        
        #region public string SecondaryPart {get;set;}
        private string secondaryPart;
        /// <summary>
        /// Compared in both Equals branches. Both fill methods overwrite it, so the name given to
        /// the constructor is replaced once either runs. The three-name constructor leaves it null,
        /// which the copy constructor cannot clone.
        /// </summary>
        public string SecondaryPart
        {
            get { return this.secondaryPart; }
            set { this.secondaryPart = value; }
        }
        #endregion
        #region public string SecondaryId {get;set;}
        private string secondaryId;
        /// <summary>
        /// Compared by Equals only when the argument has a non-empty AssId; filled only by
        /// SetWithCam3D.
        /// </summary>
        public string SecondaryId
        {
            get { return this.secondaryId; }
            set { this.secondaryId = value; }
        }
        #endregion      
        #region public string SecondaryPartGuid {get;set;}
        private string secondaryPartGuid;
        /// <summary>
        /// Must be non-null for the copy constructor. SetWithCam copies the CAM welded part id;
        /// SetWithCam3D looks it up relative to the assembly id.
        /// </summary>
        public string SecondaryPartGuid
        {
            get { return this.secondaryPartGuid; }
            set { this.secondaryPartGuid = value; }
        }
        #endregion

        #region public int AbtOrd
        private int abtOrd;
        /// <summary>
        /// Not set by either fill method. SetInRow writes it to the row first, so the caller must
        /// assign it before that call if the row needs a value other than 0.
        /// </summary>
        public int AbtOrd
        {
            get { return this.abtOrd; }
            set { this.abtOrd = value; }
        }
        #endregion

        #region public string AswId
        private string aswId;
        public string AswId
        {
            get { return this.aswId; }
            set { this.aswId = value; }
        }
        #endregion

        #region public double AswLength
        private double aswLength;
        /// <summary>
        /// The full weld length and the upper bound of every branch in CalculWeldLengthAndNumber: a
        /// continuous side adds it whole, and the intermittent rules need each increment length to
        /// be below it. Example: 1080 on a continuous above side adds 1080 and one weld.
        /// </summary>
        public double AswLength
        {
            get { return this.aswLength; }
            set { this.aswLength = value; }
        }
        #endregion

        #region public int AswAround
        private int aswAround;
        /// <summary>
        /// Stored as 1 for true and 0 for false by both fill methods.
        /// </summary>
        public int AswAround
        {
            get { return this.aswAround; }
            set { this.aswAround = value; }
        }
        #endregion

        #region public int AswShop
        private int aswShop;
        /// <summary>
        /// Same 1 or 0 encoding as AswAround.
        /// </summary>
        public int AswShop
        {
            get { return this.aswShop; }
            set { this.aswShop = value; }
        }
        #endregion

        #region public string AswAbvPrefix
        private string aswAbvPrefix;
        /// <summary>
        /// Copied as given from the source line and written to the row as is; a side skipped by a
        /// fill method keeps its previous prefix.
        /// </summary>
        public string AswAbvPrefix
        {
            get { return this.aswAbvPrefix; }
            set { this.aswAbvPrefix = value; }
        }
        #endregion

        #region public int AswAbvType
        private int aswAbvType;
        /// <summary>
        /// A value of 0 makes CalculWeldLengthAndNumber skip this side entirely. SetWithCam stores
        /// the SetTypeForDb code, where an unmapped string also yields 0; SetWithCam3D stores the
        /// enum value cast to int.
        /// </summary>
        public int AswAbvType
        {
            get { return this.aswAbvType; }
            set { this.aswAbvType = value; }
        }
        #endregion

        #region public double AswAbvSize
        private double aswAbvSize;
        /// <summary>
        /// Must be greater than 0 for this side to count in the totals; 0 or a negative size skips
        /// it even when the type is non-zero.
        /// </summary>
        public double AswAbvSize
        {
            get { return this.aswAbvSize; }
            set { this.aswAbvSize = value; }
        }
        #endregion

        #region public double AswAbvAngle
        private double aswAbvAngle;
        /// <summary>
        /// The angle, contour, finish, root, effective throat and opening fields of both sides pass
        /// from the fill methods to the row unchanged and play no part in
        /// CalculWeldLengthAndNumber.
        /// </summary>
        public double AswAbvAngle
        {
            get { return this.aswAbvAngle; }
            set { this.aswAbvAngle = value; }
        }
        #endregion

        #region public int AswAbvContour
        private int aswAbvContour;
        /// <summary>
        /// From SetWithCam this is 0, 1 or 2 from SetContourForDb; from SetWithCam3D it is the enum
        /// value cast to int.
        /// </summary>
        public int AswAbvContour
        {
            get { return this.aswAbvContour; }
            set { this.aswAbvContour = value; }
        }
        #endregion

        #region public int AswAbvFinish
        private int aswAbvFinish;
        /// <summary>
        /// From SetWithCam this is 0 to 3 from SetFinishForDb; from SetWithCam3D it is the enum
        /// value cast to int.
        /// </summary>
        public int AswAbvFinish
        {
            get { return this.aswAbvFinish; }
            set { this.aswAbvFinish = value; }
        }
        #endregion

        #region public double AswAbvRoot
        private double aswAbvRoot;
        public double AswAbvRoot
        {
            get { return this.aswAbvRoot; }
            set { this.aswAbvRoot = value; }
        }
        #endregion

        #region public double AswAbvEffthroat
        private double aswAbvEffthroat;
        public double AswAbvEffthroat
        {
            get { return this.aswAbvEffthroat; }
            set { this.aswAbvEffthroat = value; }
        }
        #endregion

        #region public double AswAbvOpening
        private double aswAbvOpening;
        public double AswAbvOpening
        {
            get { return this.aswAbvOpening; }
            set { this.aswAbvOpening = value; }
        }
        #endregion

        #region public string AswBlwPrefix
        private string aswBlwPrefix;
        /// <summary>
        /// The Blw fields mirror the Abv fields. When the source uses AISC symbols, both fill
        /// methods store the source's above-line data here.
        /// </summary>
        public string AswBlwPrefix
        {
            get { return this.aswBlwPrefix; }
            set { this.aswBlwPrefix = value; }
        }
        #endregion

        #region public int AswBlwType
        private int aswBlwType;
        /// <summary>
        /// Besides gating the below side, it is read by the above side's staggered test: a non-zero
        /// type with a positive AswBlwSize lets that test count the above side as one continuous
        /// weld.
        /// </summary>
        public int AswBlwType
        {
            get { return this.aswBlwType; }
            set { this.aswBlwType = value; }
        }
        #endregion

        #region public double AswBlwSize
        private double aswBlwSize;
        public double AswBlwSize
        {
            get { return this.aswBlwSize; }
            set { this.aswBlwSize = value; }
        }
        #endregion

        #region public double AswBlwAngle
        private double aswBlwAngle;
        public double AswBlwAngle
        {
            get { return this.aswBlwAngle; }
            set { this.aswBlwAngle = value; }
        }
        #endregion

        #region public int AswBlwContour
        private int aswBlwContour;
        public int AswBlwContour
        {
            get { return this.aswBlwContour; }
            set { this.aswBlwContour = value; }
        }
        #endregion

        #region public int AswBlwFinish
        private int aswBlwFinish;
        public int AswBlwFinish
        {
            get { return this.aswBlwFinish; }
            set { this.aswBlwFinish = value; }
        }
        #endregion

        #region public double AswBlwRoot
        private double aswBlwRoot;
        public double AswBlwRoot
        {
            get { return this.aswBlwRoot; }
            set { this.aswBlwRoot = value; }
        }
        #endregion

        #region public double AswBlwEffthroat
        private double aswBlwEffthroat;
        public double AswBlwEffthroat
        {
            get { return this.aswBlwEffthroat; }
            set { this.aswBlwEffthroat = value; }
        }
        #endregion

        #region public double AswBlwOpening
        private double aswBlwOpening;
        public double AswBlwOpening
        {
            get { return this.aswBlwOpening; }
            set { this.aswBlwOpening = value; }
        }
        #endregion

        #region public int AswShape
        private int aswShape;
        /// <summary>
        /// Only 2 changes the totals: it enables the staggered test on both sides and the pitch
        /// offset on the below side. From SetWithCam it comes from SetShapeForDb; from SetWithCam3D
        /// it is the enum cast to int.
        /// </summary>
        public int AswShape
        {
            get { return this.aswShape; }
            set { this.aswShape = value; }
        }
        #endregion

        #region public int AswAbvNbincr
        private int aswAbvNbincr;
        /// <summary>
        /// The stated number of increments. CalculWeldLengthAndNumber uses it when it fits within
        /// AswLength, and replaces it with the computed count only when it is 0.
        /// </summary>
        public int AswAbvNbincr
        {
            get { return this.aswAbvNbincr; }
            set { this.aswAbvNbincr = value; }
        }
        #endregion

        #region public double AswAbvLength
        private double aswAbvLength;
        /// <summary>
        /// Increment length. The intermittent rules apply only when it is positive and below
        /// AswLength.
        /// </summary>
        public double AswAbvLength
        {
            get { return this.aswAbvLength; }
            set { this.aswAbvLength = value; }
        }
        #endregion

        #region public double AswAbvPitch
        private double aswAbvPitch;
        /// <summary>
        /// Gap after each increment, which must be positive for the intermittent rules. It is also
        /// compared with AswBlwLength in the below side's staggered test.
        /// </summary>
        public double AswAbvPitch
        {
            get { return this.aswAbvPitch; }
            set { this.aswAbvPitch = value; }
        }
        #endregion

        #region public int AswBlwNbincr
        private int aswBlwNbincr;
        /// <summary>
        /// Below-side increment count, used and written back in the same way as AswAbvNbincr.
        /// </summary>
        public int AswBlwNbincr
        {
            get { return this.aswBlwNbincr; }
            set { this.aswBlwNbincr = value; }
        }
        #endregion

        #region public double AswBlwLength
        private double aswBlwLength;
        public double AswBlwLength
        {
            get { return this.aswBlwLength; }
            set { this.aswBlwLength = value; }
        }
        #endregion

        #region public double AswBlwPitch
        private double aswBlwPitch;
        /// <summary>
        /// Below-side gap. In the staggered shape it also offsets the start of the below
        /// increments, and it is compared with AswAbvLength in the above side's staggered test.
        /// </summary>
        public double AswBlwPitch
        {
            get { return this.aswBlwPitch; }
            set { this.aswBlwPitch = value; }
        }
        #endregion

        #region public int AswNdtInspect
        private int aswNdtInspect;
        /// <summary>
        /// SetWithCam stores the SetNdtInspectForDb code (0 or 90 to 94); SetWithCam3D casts the
        /// tail's enum to int.
        /// </summary>
        public int AswNdtInspect
        {
            get { return this.aswNdtInspect; }
            set { this.aswNdtInspect = value; }
        }
        #endregion

        #region public int AswProcess
        private int aswProcess;
        /// <summary>
        /// SetWithCam stores the SetProcesForDb code (0 to 5); SetWithCam3D casts the tail's enum
        /// to int.
        /// </summary>
        public int AswProcess
        {
            get { return this.aswProcess; }
            set { this.aswProcess = value; }
        }
        #endregion

        #region public string AswRefText
        private string aswRefText;
        /// <summary>
        /// Copied as given and may be null after a fill method; only the copy constructor turns
        /// null into string.Empty.
        /// </summary>
        public string AswRefText
        {
            get { return this.aswRefText; }
            set { this.aswRefText = value; }
        }
        #endregion

        #region public byte[] AswAbvGeo
        private byte[] aswAbvGeo;
        /// <summary>
        /// Bytes produced by PathSerializer from the above path. SetWithCam keeps the previous
        /// value when the CAM above points are absent, while SetWithCam3D sets null when there is
        /// no above path.
        /// </summary>
        public byte[] AswAbvGeo
        {
            get { return this.aswAbvGeo; }
            set { this.aswAbvGeo = value; }
        }
        #endregion

        #region public byte[] AswBlwGeo
        private byte[] aswBlwGeo;
        /// <summary>
        /// Same rules as AswAbvGeo, applied to the below path.
        /// </summary>
        public byte[] AswBlwGeo
        {
            get { return this.aswBlwGeo; }
            set { this.aswBlwGeo = value; }
        }
        #endregion

        #region public int AswStatus {get;set;}
        private int aswStatus;
        public int AswStatus
        {
            get { return this.aswStatus; }
            set { this.aswStatus = value; }
        }
        #endregion    

        #region public int TotalWeldNumber
        private int totalWeldNumber;
        /// <summary>
        /// Output of CalculWeldLengthAndNumber: above count plus below count. SetInRow does not
        /// write it to the row.
        /// </summary>
        public int TotalWeldNumber
        {
            get { return this.totalWeldNumber; }
            set { this.totalWeldNumber = value; }
        }
        #endregion

        #region public double TotalWeldLength
        private double totalWeldLength;
        /// <summary>
        /// Output of CalculWeldLengthAndNumber: the summed length of both sides, in the same unit
        /// as AswLength. SetInRow does not write it to the row.
        /// </summary>
        public double TotalWeldLength
        {
            get { return this.totalWeldLength; }
            set { this.totalWeldLength = value; }
        }
        #endregion

        #endregion properties

        #region public bool Equals(AssemblyWeld_Import assWeldImp)
        /// <summary>
        /// Identity comparison that ignores the weld symbol data. When the argument has an AssId,
        /// part and secondary ids must also match. Otherwise only the names are compared. The
        /// branch depends on the argument's AssId, not this instance's.
        /// </summary>
        public bool Equals(AssemblyWeld_Import assWeldImp)
        {
            // The argument must be non-null, since its AssId is read first. String comparisons use
            // ==, which is ordinal and treats two nulls as equal.
            if (!string.IsNullOrEmpty(assWeldImp.AssId))
            {
                // AssId itself is never compared: two records with AssId "5" and "7" and matching
                // names and ids are equal.
                if (this.ComNam != assWeldImp.ComNam)
                    return false;

                if (this.AssNam != assWeldImp.AssNam)
                    return false;

                if (this.PceNam != assWeldImp.PceNam)
                    return false;

                if (this.PceId != assWeldImp.PceId)
                    return false;

                if (this.SecondaryPart != assWeldImp.SecondaryPart)
                    return false;
                                
                if (this.SecondaryId != assWeldImp.SecondaryId)
                    return false;
            }
            else
            {
                // With an empty or null AssId on the argument, ids are ignored, so records that
                // differ only in PceId or SecondaryId are equal here. Example: this.PceId "10",
                // argument PceId "11", all names equal and argument AssId empty gives true.
                if (this.ComNam != assWeldImp.ComNam)
                    return false;

                if (this.AssNam != assWeldImp.AssNam)
                    return false;

                if (this.PceNam != assWeldImp.PceNam)
                    return false;

                if (this.SecondaryPart != assWeldImp.SecondaryPart)
                    return false;
            }

            // Reached only when every compared field matched.
            return true;
        }        
        #endregion

        #region public object Clone()
        /// <summary>
        /// Returns a copy built by the copy constructor, with the same non-null requirements.
        /// </summary>
        public object Clone()
        {
            return new AssemblyWeld_Import(this);
        }
        #endregion

        #region public void SetWithCam(CamWeld camWeld)
        /// <summary>
        /// Fills GUIDs, the secondary part name and symbol data from a CAM weld; ComNam, AssNam,
        /// PceNam and the ids are left as they were. String attributes go through the private
        /// Set...ForDb helpers, so unknown text becomes code 0. The weld and its Identity,
        /// Attribute, AboveLine, BelowLine, Shape, Tail, AbovePoints and BelowPoints are
        /// dereferenced without checks and must be non-null.
        /// </summary>
        public void SetWithCam(CamWeld camWeld)
        {
            // SecondaryPart is overwritten with the CAM welded part name, replacing any value
            // given to the constructor.
            this.SecondaryPart = camWeld.Identity.WeldedPartName;
            this.AssGuid = camWeld.Identity.AssemblyID;

            this.AswLength = camWeld.Attribute.Length;
            // The booleans become 1 or 0 for the database columns.
            this.AswAround = camWeld.Attribute.AroundWeld ? 1 : 0;
            this.PceGuid = camWeld.Identity.PartID;

            this.SecondaryPartGuid = camWeld.Identity.WeldedPartID;
            this.AswShop = camWeld.Attribute.ShopWeld? 1 : 0;

            // With AISC symbols the reference-line sides are stored swapped: the CAM below line
            // fills the Abv fields and the CAM above line fills the Blw fields.
            // CalculWeldLengthAndNumber and the database row both read the stored orientation.
            if (camWeld.Attribute.UseAiscSymbol == false)
            {
                // A side is copied only when its Prefixe marks it as present. Otherwise the Abv or
                // Blw fields keep whatever values they already held.
                if (camWeld.AboveLine.Prefixe == CamWeldType.ABOVELINE)
                {
                    this.AswAbvPrefix = camWeld.AboveLine.Prefix;
                    // A type string that SetTypeForDb does not map gives 0. The side's other
                    // values are still copied, but CalculWeldLengthAndNumber will skip the side.
                    this.AswAbvType = this.SetTypeForDb(camWeld.AboveLine.Type);
                    this.AswAbvSize = camWeld.AboveLine.Size;
                    this.AswAbvAngle = camWeld.AboveLine.Angle;
                    // Unknown contour or finish text becomes 0, which cannot be told apart from
                    // FLUSH or GRINDING once stored.
                    this.AswAbvContour = this.SetContourForDb(camWeld.AboveLine.Contour);
                    this.AswAbvFinish = this.SetFinishForDb(camWeld.AboveLine.Finish);
                    this.AswAbvRoot = camWeld.AboveLine.RootFace;
                    this.AswAbvEffthroat = camWeld.AboveLine.EffectiveThroat;
                    this.AswAbvOpening = camWeld.AboveLine.RootOpening;
                }
                if (camWeld.BelowLine.Prefixe == CamWeldType.BELOWLINE)
                {
                    this.AswBlwPrefix = camWeld.BelowLine.Prefix;
                    this.AswBlwType = this.SetTypeForDb(camWeld.BelowLine.Type);
                    this.AswBlwSize = camWeld.BelowLine.Size;
                    this.AswBlwAngle = camWeld.BelowLine.Angle;
                    this.AswBlwContour = this.SetContourForDb(camWeld.BelowLine.Contour);
                    this.AswBlwFinish = this.SetFinishForDb(camWeld.BelowLine.Finish);
                    this.AswBlwRoot = camWeld.BelowLine.RootFace;
                    this.AswBlwEffthroat = camWeld.BelowLine.EffectiveThroat;
                    this.AswBlwOpening = camWeld.BelowLine.RootOpening;
                }
            }
            else
            {
                if (camWeld.BelowLine.Prefixe == CamWeldType.BELOWLINE)
                {
                    this.AswAbvPrefix = camWeld.BelowLine.Prefix;
                    this.AswAbvType = this.SetTypeForDb(camWeld.BelowLine.Type);
                    this.AswAbvSize = camWeld.BelowLine.Size;
                    this.AswAbvAngle = camWeld.BelowLine.Angle;
                    this.AswAbvContour = this.SetContourForDb(camWeld.BelowLine.Contour);
                    this.AswAbvFinish = this.SetFinishForDb(camWeld.BelowLine.Finish);
                    this.AswAbvRoot = camWeld.BelowLine.RootFace;
                    this.AswAbvEffthroat = camWeld.BelowLine.EffectiveThroat;
                    this.AswAbvOpening = camWeld.BelowLine.RootOpening;
                }
                if (camWeld.AboveLine.Prefixe == CamWeldType.ABOVELINE)
                {
                    this.AswBlwPrefix = camWeld.AboveLine.Prefix;
                    this.AswBlwType = this.SetTypeForDb(camWeld.AboveLine.Type);
                    this.AswBlwSize = camWeld.AboveLine.Size;
                    this.AswBlwAngle = camWeld.AboveLine.Angle;
                    this.AswBlwContour = this.SetContourForDb(camWeld.AboveLine.Contour);
                    this.AswBlwFinish = this.SetFinishForDb(camWeld.AboveLine.Finish);
                    this.AswBlwRoot = camWeld.AboveLine.RootFace;
                    this.AswBlwEffthroat = camWeld.AboveLine.EffectiveThroat;
                    this.AswBlwOpening = camWeld.AboveLine.RootOpening;
                }
            }

            // An unmapped shape string gives 0, so the staggered rules stay off.
            this.AswShape = this.SetShapeForDb(camWeld.Shape.IntermittentType);
            // The intermittent pattern follows the same AISC swap as the symbol sides, so Abv and
            // Blw pattern data stay paired with their symbol data.
            if (!camWeld.Attribute.UseAiscSymbol)
            {
                // Unlike the symbol sides, the pattern fields are copied with no presence check,
                // so they are overwritten on every call even when a side is absent.
                this.AswAbvNbincr = camWeld.Shape.AboveIncrementAmount;
                this.AswAbvLength = camWeld.Shape.AboveLength;
                this.AswAbvPitch = camWeld.Shape.AbovePitch;
                this.AswBlwLength = camWeld.Shape.BelowLength;
                this.AswBlwPitch = camWeld.Shape.BelowPitch;
                this.AswBlwNbincr = camWeld.Shape.BelowIncrementAmount;
            }
            else
            {
                this.AswAbvNbincr = camWeld.Shape.BelowIncrementAmount;
                this.AswAbvLength = camWeld.Shape.BelowLength;
                this.AswAbvPitch = camWeld.Shape.BelowPitch;
                this.AswBlwNbincr = camWeld.Shape.AboveIncrementAmount;
                this.AswBlwLength = camWeld.Shape.AboveLength;
                this.AswBlwPitch = camWeld.Shape.AbovePitch;
            }

            // Both tail values go through string maps; unknown text gives 0.
            this.AswNdtInspect = this.SetNdtInspectForDb(camWeld.Tail.NdtInspection);
            this.AswProcess = this.SetProcesForDb(camWeld.Tail.ProcessType);
            this.AswRefText = camWeld.Tail.ReferenceText;
            // The point list becomes a chain of straight segments, n points giving n - 1 segments.
            // A list of fewer than two points produces an empty path, which is still serialized.
            if (camWeld.AbovePoints.Prefixe == CamWeldType.ABOVEPOINT)
            {
                var listOfElement = new List<ICurve3D>();
                // The bound is Count - 1 so point i + 1 exists. Example: 4 points run i = 0, 1, 2
                // and give 3 segments; 1 point or an empty list runs no iteration.
                for (int i = 0; i < camWeld.AbovePoints.BradavanPoint.Count - 1; i++)
                {
                    Point3D point1 = camWeld.AbovePoints.BradavanPoint[i];
                    Point3D point2 = camWeld.AbovePoints.BradavanPoint[i + 1];
                    // Each segment joins two consecutive points, so the path follows the stored
                    // point order.
                    Segment3D search = new Segment3D(point1, point2);
                    listOfElement.Add(search);
                }
                if (listOfElement != null)
                {
                    Path3D path = new Path3D(listOfElement, false);
                    // The serialized bytes replace any earlier AswAbvGeo; when the above points
                    // are absent, this branch is skipped and the old bytes stay.
                    this.AswAbvGeo = PathSerializer.GetBytesFromPath3D(path);
                }
            }
            // Below-line geometry is built the same way. It is stored in AswBlwGeo regardless of
            // the AISC swap applied to the symbol fields.
            if (camWeld.BelowPoints.Prefixe == CamWeldType.BELOWPOINT)
            {
                var listOfElement = new List<ICurve3D>();
                // Same bound as above: n below points give n - 1 segments.
                for (int i = 0; i < camWeld.BelowPoints.BradavanPoint.Count - 1; i++)
                {
                    Point3D point1 = camWeld.BelowPoints.BradavanPoint[i];
                    Point3D point2 = camWeld.BelowPoints.BradavanPoint[i + 1];
                    Segment3D search = new Segment3D(point1, point2);
                    listOfElement.Add(search);
                }
                if (listOfElement != null)
                {
                    Path3D path = new Path3D(listOfElement, false);
                    // Replaces any earlier AswBlwGeo only when the below points are present.
                    this.AswBlwGeo = PathSerializer.GetBytesFromPath3D(path);
                }
            }
        }
        #endregion

        #region public method SetWithCam3D(AssemblyWeld weld)
        /// <summary>
        /// Fills identifiers and symbol data from a 3D assembly weld. Every missing related item
        /// yields string.Empty instead of throwing.
        /// </summary>
        public void SetWithCam3D(AssemblyWeld weld)
        {
            // GetAssemblyItem is called again for each read in this method, so the expressions
            // rely on it returning the same item each time. A missing assembly item leaves AssId
            // empty, which makes Equals compare by names only whenever this record is the
            // argument.
            this.AssId = weld.GetAssemblyItem() == null ? string.Empty : weld.GetAssemblyItem().Id.ToString() ;
            // Null here results only when the assembly item exists but has no GUID object. A
            // missing assembly item gives string.Empty instead.
            this.AssGuid = weld.GetAssemblyItem() == null ? string.Empty : (weld.GetAssemblyItem().GetGUID() == null ? null : weld.GetAssemblyItem().GetGUID().ExternalGuid);
            // PceNam comes from GetMainPart while PceId comes from GetMainPartItem, two separate
            // lookups, so either can be empty while the other is set.
            this.PceNam = weld.GetMainPart() != null ? weld.GetMainPart().Name : string.Empty;
            this.PceId = weld.GetMainPartItem() == null ? string.Empty : weld.GetMainPartItem().Id.ToString();
            // The part GUID is looked up relative to the assembly id, so it needs both the part
            // item and the assembly item. If either is missing the result is empty, and a missing
            // GUID from the lookup gives null.
            this.PceGuid = weld.GetMainPartItem() == null || weld.GetAssemblyItem() == null ? string.Empty : weld.GetMainPartItem().GetGUID(weld.GetAssemblyItem().Id)?.ExternalGuid;
            // Same split as for the main part: the name comes from GetSecondaryPart, the id and
            // GUID from GetSecondaryPartItem.
            this.SecondaryPart = weld.GetSecondaryPart() != null ? weld.GetSecondaryPart().Name : string.Empty;
            this.SecondaryId = weld.GetSecondaryPartItem() == null ? string.Empty : weld.GetSecondaryPartItem().Id.ToString();
            this.SecondaryPartGuid = weld.GetSecondaryPartItem() == null || weld.GetAssemblyItem() == null ? string.Empty : weld.GetSecondaryPartItem().GetGUID(weld.GetAssemblyItem().Id)?.ExternalGuid;

            // The length is read straight from the weld, and the two booleans become 1 or 0 as in
            // SetWithCam.
            this.AswLength = weld.Length;
            this.AswAround = weld.Around ? 1 : 0;
            this.AswShop = weld.Shop ? 1 : 0;
            // Same AISC side swap as in SetWithCam. Here a side is skipped when its line object is
            // null, and the previous values are kept.
            if (weld.UseAiscSymbol == false)
            {
                if (weld.AboveLine != null)
                {
                    this.AswAbvPrefix = weld.AboveLine.Prefix;
                    // Type, contour and finish enums are cast straight to int, so the stored codes
                    // are the enum values, not the codes the Set...ForDb helpers produce for
                    // SetWithCam.
                    this.AswAbvType = (int)weld.AboveLine.Type;
                    this.AswAbvSize = weld.AboveLine.Size;
                    this.AswAbvAngle = weld.AboveLine.Angle;
                    this.AswAbvContour = (int)weld.AboveLine.Contour;
                    this.AswAbvFinish = (int)weld.AboveLine.Finish;
                    this.AswAbvRoot = weld.AboveLine.Root;
                    this.AswAbvEffthroat = weld.AboveLine.EffectiveThroat;
                    this.AswAbvOpening = weld.AboveLine.Opening;
                }
                if (weld.BelowLine != null)
                {
                    this.AswBlwPrefix = weld.BelowLine.Prefix;
                    this.AswBlwType = (int)weld.BelowLine.Type;
                    this.AswBlwSize = weld.BelowLine.Size;
                    this.AswBlwAngle = weld.BelowLine.Angle;
                    this.AswBlwContour = (int)weld.BelowLine.Contour;
                    this.AswBlwFinish = (int)weld.BelowLine.Finish;
                    this.AswBlwRoot = weld.BelowLine.Root;
                    this.AswBlwEffthroat = weld.BelowLine.EffectiveThroat;
                    this.AswBlwOpening = weld.BelowLine.Opening;
                }
            }
            else
            {
                if (weld.BelowLine != null)
                {
                    this.AswAbvPrefix = weld.BelowLine.Prefix;
                    this.AswAbvType = (int)weld.BelowLine.Type;
                    this.AswAbvSize = weld.BelowLine.Size;
                    this.AswAbvAngle = weld.BelowLine.Angle;
                    this.AswAbvContour = (int)weld.BelowLine.Contour;
                    this.AswAbvFinish = (int)weld.BelowLine.Finish;
                    this.AswAbvRoot = weld.BelowLine.Root;
                    this.AswAbvEffthroat = weld.BelowLine.EffectiveThroat;
                    this.AswAbvOpening = weld.BelowLine.Opening;
                }
                if (weld.AboveLine != null)
                {
                    this.AswBlwPrefix = weld.AboveLine.Prefix;
                    this.AswBlwType = (int)weld.AboveLine.Type;
                    this.AswBlwSize = weld.AboveLine.Size;
                    this.AswBlwAngle = weld.AboveLine.Angle;
                    this.AswBlwContour = (int)weld.AboveLine.Contour;
                    this.AswBlwFinish = (int)weld.AboveLine.Finish;
                    this.AswBlwRoot = weld.AboveLine.Root;
                    this.AswBlwEffthroat = weld.AboveLine.EffectiveThroat;
                    this.AswBlwOpening = weld.AboveLine.Opening;
                }
            }

            // The enum values are cast directly to int. The stored codes therefore depend on the
            // enum ordering, unlike SetWithCam, which maps strings.
            this.AswShape = (int)weld.Shape;
            if (weld.UseAiscSymbol == false)
            {
                // A null shape object for a side keeps that side's earlier pattern values, unlike
                // SetWithCam, which overwrites them every time.
                if (weld.ShapeAboveLine != null)
                {
                    this.AswAbvNbincr = weld.ShapeAboveLine.NbIncrements;
                    this.AswAbvLength = weld.ShapeAboveLine.Length;
                    this.AswAbvPitch = weld.ShapeAboveLine.Pitch;
                }
                if (weld.ShapeBelowLine != null)
                {
                    this.AswBlwNbincr = weld.ShapeBelowLine.NbIncrements;
                    this.AswBlwLength = weld.ShapeBelowLine.Length;
                    this.AswBlwPitch = weld.ShapeBelowLine.Pitch;
                }
            }
            else
            {
                if (weld.ShapeBelowLine != null)
                {
                    this.AswAbvNbincr = weld.ShapeBelowLine.NbIncrements;
                    this.AswAbvLength = weld.ShapeBelowLine.Length;
                    this.AswAbvPitch = weld.ShapeBelowLine.Pitch;
                }
                if (weld.ShapeAboveLine != null)
                {
                    this.AswBlwNbincr = weld.ShapeAboveLine.NbIncrements;
                    this.AswBlwLength = weld.ShapeAboveLine.Length;
                    this.AswBlwPitch = weld.ShapeAboveLine.Pitch;
                }
            }

            // Tail is dereferenced without a null check, so the weld must always carry a Tail.
            this.AswNdtInspect = (int)weld.Tail.NdtInspection;
            // The process enum is cast to int the same way; the reference text is copied as is and
            // may be null.
            this.AswProcess = (int)weld.Tail.Process;
            this.AswRefText = weld.Tail.ReferenceText;
            // A missing path stores null geometry, clearing any earlier value.
            this.AswAbvGeo = weld.AbovePath != null ? PathSerializer.GetBytesFromPath3D(weld.AbovePath) : null;
            this.AswBlwGeo = weld.BelowPath != null ? PathSerializer.GetBytesFromPath3D(weld.BelowPath) : null;
        }
        #endregion

        #region SetInRow
        /// <summary>
        /// Copies only the weld attribute columns and ABT_ORD. Name, id, GUID and computed totals
        /// are not written to the row.
        /// </summary>
        public void SetInRow(AssemblyWeld_Row assWeld_Row)
        {
            // The row must be non-null. Each column takes the current property value, so the fill
            // methods and CalculWeldLengthAndNumber must run first for the row to hold filled data
            // and any written-back increment counts.
            assWeld_Row.ABT_ORD = this.AbtOrd;
            assWeld_Row.ASW_LENGTH = this.AswLength;
            assWeld_Row.ASW_AROUND= this.AswAround;
            assWeld_Row.ASW_SHOP = this.AswShop;
            // Prefixes and the reference text are written as stored, null included; only a copy
            // made by the copy constructor has string.Empty in place of null.
            assWeld_Row.ASW_ABV_PREFIX = this.AswAbvPrefix;
            assWeld_Row.ASW_ABV_TYPE = this.AswAbvType;
            assWeld_Row.ASW_ABV_SIZE = this.AswAbvSize;
            assWeld_Row.ASW_ABV_ANGLE = this.AswAbvAngle;
            assWeld_Row.ASW_ABV_CONTOUR = this.AswAbvContour;
            assWeld_Row.ASW_ABV_FINISH = this.AswAbvFinish;
            assWeld_Row.ASW_ABV_ROOT = this.AswAbvRoot;
            assWeld_Row.ASW_ABV_EFFTHROAT = this.AswAbvEffthroat;
            assWeld_Row.ASW_ABV_OPENING = this.AswAbvOpening;
            assWeld_Row.ASW_BLW_PREFIX = this.AswBlwPrefix;
            assWeld_Row.ASW_BLW_TYPE = this.AswBlwType;
            assWeld_Row.ASW_BLW_SIZE = this.AswBlwSize;
            assWeld_Row.ASW_BLW_ANGLE = this.AswBlwAngle;
            assWeld_Row.ASW_BLW_CONTOUR = this.AswBlwContour;
            assWeld_Row.ASW_BLW_FINISH = this.AswBlwFinish;
            assWeld_Row.ASW_BLW_ROOT = this.AswBlwRoot;
            assWeld_Row.ASW_BLW_EFFTHROAT = this.AswBlwEffthroat;
            assWeld_Row.ASW_BLW_OPENING = this.AswBlwOpening;
            assWeld_Row.ASW_SHAPE = this.AswShape;
            assWeld_Row.ASW_ABV_NBINCR = this.AswAbvNbincr;
            assWeld_Row.ASW_ABV_LENGTH = this.AswAbvLength;
            assWeld_Row.ASW_ABV_PITCH = this.AswAbvPitch;
            assWeld_Row.ASW_BLW_NBINCR = this.AswBlwNbincr;
            assWeld_Row.ASW_BLW_LENGTH = this.AswBlwLength;
            assWeld_Row.ASW_BLW_PITCH = this.AswBlwPitch;
            assWeld_Row.ASW_NDT_INSPECT = this.AswNdtInspect;
            assWeld_Row.ASW_PROCESS = this.AswProcess;
            assWeld_Row.ASW_REF_TEXT = this.AswRefText;
            // Arrays are assigned by reference, so the row and this object hold the same byte
            // arrays, and changing their contents through one is seen through the other.
            assWeld_Row.ASW_ABV_GEO = this.AswAbvGeo;
            assWeld_Row.ASW_BLW_GEO = this.AswBlwGeo;
        }
        #endregion

        #region public void CalculWeldLengthAndNumber()
        /// <summary>
        /// Computes TotalWeldLength and TotalWeldNumber from the above and below symbol data. A
        /// side counts only when its type is non-zero and its size is positive. Otherwise it adds
        /// nothing to either total.
        /// </summary>
        public void CalculWeldLengthAndNumber()
        {
            // One length accumulator serves both sides, while the counts are kept per side and
            // added together at the end.
            double sdbTotalWeldLength = 0;
            int totalWeldNumberAbove = 0;
            int totalWeldNumberBelow = 0;
            var tempWeldAbove = 0.0;
            var tempWeldBelow = 0.0;
            // A zero type skips the side before any other test, so its Nbincr is never written
            // back.
            if (this.AswAbvType != 0)
            {
                if (this.AswAbvSize > 0)
                {
                    // The intermittent rules apply only when the increment length and pitch are
                    // both positive and the increment is shorter than the weld. Any other data
                    // falls to the final else, where the side counts as one continuous weld of
                    // AswLength.
                    if (this.AswAbvLength > 0 && this.AswAbvPitch > 0 && this.AswAbvLength < this.AswLength)
                    {
                        // Staggered shape (2) where this side's increment exceeds the other side's
                        // pitch and the other side is a real weld: the side is counted as one
                        // continuous weld over AswLength.
                        if (this.AswShape == 2 && this.AswAbvLength > this.AswBlwPitch && this.AswBlwType != 0 && this.AswBlwSize > 0)
                        {
                            // Example: AswLength 1000, AswShape 2, AswAbvLength 150 and
                            // AswBlwPitch 100, with a below type of 3 and below size 5, adds 1000
                            // and one weld for the above side.
                            sdbTotalWeldLength += this.AswLength;
                            totalWeldNumberAbove += 1;
                        }
                        else if (this.AswAbvNbincr > 0 && this.AswAbvNbincr * (this.AswAbvLength + this.AswAbvPitch) <= this.AswLength)
                        {
                            sdbTotalWeldLength += this.AswAbvNbincr * this.AswAbvLength;
                            totalWeldNumberAbove += this.AswAbvNbincr;
                        }
                        else
                        {
                            // Without a usable count, the weld is walked in steps of length plus
                            // pitch, with one increment per step while a full increment still
                            // fits. Example: AswLength 1080, length 50, pitch 100 gives 7 full
                            // increments (350) and 30 left over.
                            tempWeldAbove = this.AswLength;
                            // Pitch and length are both positive in this branch, so each step
                            // lowers tempWeldAbove by more than the increment and the loop always
                            // ends.
                            while (tempWeldAbove - this.AswAbvLength >= 0)
                            {
                                sdbTotalWeldLength += this.AswAbvLength;
                                tempWeldAbove -= this.AswAbvLength + this.AswAbvPitch;
                                totalWeldNumberAbove += 1;
                            }
                            // A positive remainder shorter than one increment counts as an extra,
                            // partial weld. In the example above, 30 is added and the count
                            // becomes 8, for a total of 380.
                            if (tempWeldAbove > 0)
                            {
                                sdbTotalWeldLength += tempWeldAbove;
                                totalWeldNumberAbove += 1;
                            }
                            // Only an unset count (0) is overwritten. A stated count that failed
                            // the fit test above is kept, even though the totals came from the
                            // stepping walk.
                            if (this.AswAbvNbincr == 0)
                                this.AswAbvNbincr = totalWeldNumberAbove;
                        }
                    }
                    else
                    {
                        // Example: AswLength 500 with AswAbvLength 600, or with a pitch of 0, adds
                        // 500 and one weld.
                        sdbTotalWeldLength += this.AswLength;
                        totalWeldNumberAbove += 1;
                    }
                }
            }
            // The below side reads AswAbvPitch, AswAbvType and AswAbvSize, which the above side
            // never changes, so the result does not depend on the order of the two blocks.
            if (this.AswBlwType != 0)
            {
                if (this.AswBlwSize > 0)
                {
                    // Same rules as the above side, mirrored for the below side.
                    if (this.AswBlwLength > 0 && this.AswBlwPitch > 0 && this.AswBlwLength < this.AswLength)
                    {
                        // Mirror of the staggered test above, comparing this side's increment with
                        // the above side's pitch.
                        if (this.AswShape == 2 && this.AswBlwLength > this.AswAbvPitch && this.AswAbvType != 0 && this.AswAbvSize > 0)
                        {
                            // Example: AswShape 2, AswBlwLength 150 and AswAbvPitch 100, with the
                            // above side's type and size set, adds the full AswLength and one weld
                            // for the below side.
                            sdbTotalWeldLength += this.AswLength;
                            totalWeldNumberBelow += 1;
                        }
                        else if (this.AswBlwNbincr > 0 && this.AswBlwNbincr * (this.AswBlwLength + this.AswBlwPitch) <= this.AswLength)
                        {
                            // Example: AswBlwNbincr 3, length 60 and pitch 140 need 3 × 200 = 600,
                            // so with AswLength 1000 this adds 180 and three welds.
                            totalWeldNumberBelow += this.AswBlwNbincr;
                            sdbTotalWeldLength += this.AswBlwNbincr * this.AswBlwLength;
                        }
                        else
                        {
                            tempWeldBelow = this.AswLength;
                            // In the staggered shape the below increments start one pitch in, so
                            // the available length shrinks by AswBlwPitch before stepping.
                            // Example: AswLength 1080 and pitch 100 leave 980, which gives 7
                            // increments and no remainder.
                            if (this.AswShape == 2)
                                tempWeldBelow -= this.AswBlwPitch;
                            // If AswBlwPitch is at least AswLength, the staggered offset leaves
                            // zero or less, the loop and remainder add nothing, and the side
                            // counts no weld. Otherwise stepping works as on the above side:
                            // AswLength 1030, shape 0, length 60 and pitch 140 step through 1030,
                            // 830, 630, 430, 230 and 30, counting five increments for 300.
                            while (tempWeldBelow - this.AswBlwLength >= 0)
                            {
                                sdbTotalWeldLength += this.AswBlwLength;
                                tempWeldBelow -= this.AswBlwLength + this.AswBlwPitch;
                                totalWeldNumberBelow += 1;
                            }
                            // In that example the 30 left over is positive, so it is added as a
                            // sixth weld, for a total of 330.
                            if (tempWeldBelow > 0)
                            {
                                sdbTotalWeldLength += tempWeldBelow;
                                totalWeldNumberBelow += 1;
                            }
                            // As on the above side, only a count of 0 is replaced by the computed
                            // one.
                            if (this.AswBlwNbincr == 0)
                                this.AswBlwNbincr = totalWeldNumberBelow;
                        }
                    }
                    else
                    {
                        sdbTotalWeldLength += this.AswLength;
                        totalWeldNumberBelow += 1;
                    }
                }
            }

            // The totals are overwritten on every call, so repeated calls do not accumulate. The
            // Nbincr write-back above, however, persists between calls.
            this.TotalWeldLength = sdbTotalWeldLength;
            // Both sides are summed. Example: above 380 with 8 welds and below 330 with 6 welds
            // give 710 and 14.
            this.TotalWeldNumber = totalWeldNumberAbove + totalWeldNumberBelow;
        }
        #endregion

        #region Privates methods

        #region private int SetTypeForDb(string Type)
        /// <summary>
        /// Maps a CAM weld type string to a database type code. The string's length picks the
        /// branch and an exact string match picks the code. Null, an unknown length or an unmatched
        /// string gives 0, the same value as "no type", which CalculWeldLengthAndNumber then skips.
        /// </summary>
        private int SetTypeForDb(string Type)
        {
            // Starts at 0 so that every path not matched below returns 0.
            int typeForDb = 0;

            // Type.Length would throw on null, so null is handled before the length switch.
            if (Type != null)
            {
                switch (Type.Length)
                {
                    // Example: "AU" has length 2, enters this group, matches its case and returns
                    // 5; "ZZ" also has length 2 but matches no case and returns 0.
                    case 2:
                        switch (Type)
                        {
                            case "AU":
                                typeForDb = 5;
                                break;
                            case "BU":
                                typeForDb = 6;
                                break;
                            case "CV":
                                typeForDb = 7;
                                break;
                            case "OF":
                                typeForDb = 8;
                                break;
                            case "OG":
                                typeForDb = 9;
                                break;
                            default:
                                typeForDb = 0;
                                break;

                        }
                        break;
                    case 3:
                        switch (Type)
                        {
                            case "NA":
                                typeForDb = 3;
                                break;
                            case "VE":
                                typeForDb = 4;
                                break;
                            default:
                                typeForDb = 0;
                                break;
                        }
                        break;
                    case 13:
                        // Within the 13-character group, the character at index 11 selects the
                        // sub-switch before the exact match.
                        switch (Type.ToCharArray(11, 1)[0])
                        {
                            case 'N':
                                switch (Type)
                                {
                                    case "CBD_BEVELANGLE":
                                        typeForDb = 14;
                                        break;
                                    case "CBD_BEVELROOT":
                                        typeForDb = 15;
                                        break;
                                    case "DPT_FLANGEDE":
                                        typeForDb = 24;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            case 'B': 
                                switch (Type)
                                {
                                    case "CBD_BLUNTDEPT":
                                        typeForDb = 17;
                                        break;
                                    case "DPT_SQUAREBAS":
                                        typeForDb = 23;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            default:
                                typeForDb = 0;
                                break;
                        }
                        break;
                    case 34:
                        // Within the 34- and 38-character groups, the first character selects the
                        // sub-switch.
                        switch (Type.ToCharArray(0, 1)[0])
                        {
                            case 'F':
                                switch (Type)
                                {
                                    case "FBW_PROJECTOVER300%":
                                        typeForDb = 1;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            case 'S':
                                switch (Type)
                                {
                                    case "SYM_COMPLETEJOINTPENETRATION":
                                        typeForDb = 3;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            default:
                                typeForDb = 0;
                                break;
                        }
                        break;
                    case 38:
                        switch (Type.ToCharArray(0, 1)[0])
                        {
                            case 'F':
                                switch (Type)
                                {
                                    case "FBW_CUISSONOUTRANJOUERABOUTBETWEEN2ELEMENTS":
                                        typeForDb = 12;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            case 'S':
                                switch (Type)
                                {
                                    case "SYM_PLUGSLOTWELDOPENINGGROOVE":
                                        typeForDb = 13;
                                        break;
                                    default:
                                        typeForDb = 0;
                                        break;
                                }
                                break;
                            default:
                                typeForDb = 0;
                                break;
                        }
                        break;
                    case 11:
                        if (Type == "DPT_REBORDSHUT")
                            typeForDb = 22;
                        else
                            typeForDb = 0;
                        break;
                    case 25:
                        if (Type == "SYM_FLAREBEVELGROOVEWELD")
                            typeForDb = 6;
                        else
                            typeForDb = 0;
                        break;
                    case 22:
                        if (Type == "SYM_BACKGOUGEWELDLAYER")
                            typeForDb = 8;
                        else
                            typeForDb = 0;
                        break;
                    case 30:
                        if (Type == "SYM_FLATOVERPASSINTERMEDIATE")
                            typeForDb = 16;
                        else
                            typeForDb = 0;
                        break;
                    case 26:
                        if (Type == "SYM_BACKGOUGEMELTINGOFMATERIAL")
                            typeForDb = 9;
                        else
                            typeForDb = 0;
                        break;
                    case 15:
                        if (Type == "SYM_PUDDLEWELDFLANGEBEVELGROOVEWELD")
                            typeForDb = 12;
                        else
                            typeForDb = 0;
                        break;
                    case 6:
                        if (Type == "FLANGED")
                            typeForDb = 3;
                        else
                            typeForDb = 0;
                        break;
                    case 18:
                        if (Type == "DPT_COUVREJOINTCOUVRANT")
                            typeForDb = 18;
                        else
                            typeForDb = 0;
                        break;
                    case 14:
                        if (Type == "CBD_BLUNTJUNCTION")
                            typeForDb = 16;
                        else
                            typeForDb = 0;
                        break;
                    default:
                        typeForDb = 0;
                        break;
                }
            }
            else
            {
                typeForDb = 0;
            }

            // The single exit returns the code chosen by whichever case ran.
            return typeForDb;
        }
	    #endregion

        #region private int SetContourForDb(string Contour)
        /// <summary>
        /// Unknown or null contour gives 0, the same code as FLUSH.
        /// </summary>
        private int SetContourForDb(string Contour)
        {            
            int contourForDb = 0;

            // A switch on a null string in C# takes the default branch without throwing, so this
            // helper needs no separate null check.
            switch (Contour)
            {
                case "FLUSH":
                    contourForDb = 0;
                    break;
                case "CONVEX":
                    contourForDb = 1;
                    break;
                case "CONCAVE":
                    contourForDb = 2;
                    break;
                default:
                    contourForDb = 0;
                    break;
            }
            return contourForDb;
        }
        #endregion

        #region private int SetFinishForDb(string Finish)
        /// <summary>
        /// Unknown or null finish gives 0, the same code as GRINDING.
        /// </summary>
        private int SetFinishForDb(string Finish)
        {
            int finishForDb = 0;

            // A null finish also takes the default branch and gives 0.
            switch (Finish)
            {
                case "GRINDING":
                    finishForDb = 0;
                    break;
                case "FLUSHING":
                    finishForDb = 1;
                    break;
                case "FLUSHINGREQUIRED":
                    finishForDb = 2;
                    break;
                case "MILLING":
                    finishForDb = 3;
                    break;
                default:
                    finishForDb = 0;
                    break;
            }
            return finishForDb;
        }
        #endregion

        #region private int SetShapeForDb(string Shape)
        /// <summary>
        /// Unknown or null shape gives 0, the same code as CONTINUOUS. Only code 2
        /// (INTERMITTENTSTAGGERED) changes the length calculation.
        /// </summary>
        private int SetShapeForDb(string Shape)
        {
            int shapeForDb = 0;

            // Example: "INTERMITTENTSTAGGERED" gives 2, which turns on the staggered rules, while
            // "intermittentstaggered" gives 0, because string case labels match ordinally and
            // case-sensitively.
            switch (Shape)
            {
                case "CONTINUOUS":
                    shapeForDb = 0;
                    break;
                case "INTERMITTENTHALFSTAGGERED":
                    shapeForDb = 1;
                    break;
                case "INTERMITTENTSTAGGERED":
                    shapeForDb = 2;
                    break;
                default:
                    shapeForDb = 0;
                    break;
            }
            return shapeForDb;
        }
        #endregion

        #region private int SetProcesForDb(string ProcesType)
        /// <summary>
        /// Unknown or null process gives 0, the same code as GTAW.
        /// </summary>
        private int SetProcesForDb(string ProcesType)
        {
            int procesTypeForDb = 0;

            // The null branch gives the same 0 as the default case; a null switch value would also
            // reach default.
            if (ProcesType != null)
            {
                switch (ProcesType)
                {
                    // Example: "SMAW" gives 4 and "GGAW" gives 5; anything else, including
                    // lower-case text, gives 0.
                    case "GTAW":
                        procesTypeForDb = 0;
                        break;
                    case "SAW":
                        procesTypeForDb = 1;
                        break;
                    case "GMAW":
                        procesTypeForDb = 2;
                        break;
                    case "FLUXCORE":
                        procesTypeForDb = 3;
                        break;
                    case "SMAW":
                        procesTypeForDb = 4;
                        break;
                    case "GGAW":
                        procesTypeForDb = 5;
                        break;
                    default:
                        procesTypeForDb = 0;
                        break;
                }
            }
            else
            {
                procesTypeForDb = 0;
            }
            return procesTypeForDb;
        }
        #endregion

        #region private int SetNdtInspectForDb(string Inspect)
        /// <summary>
        /// Codes are 0 or 90 to 94. Unknown or null input gives 0, the same code as NDT05.
        /// </summary>
        private int SetNdtInspectForDb(string Inspect)
        {            
            int inspectForDb = 0;

            // The codes do not follow the text order: "NDT01" gives 93 and "NDT02" gives 90. A
            // null value takes the default branch and gives 0.
            switch (Inspect)
            {
                case "NDT05":
                    inspectForDb = 0;
                    break;
                case "NDT02":
                    inspectForDb = 90;
                    break;
                case "NDT04":
                    inspectForDb = 91;
                    break;
                case "NDT03":
                    inspectForDb = 92;
                    break;
                case "NDT01":
                    inspectForDb = 93;
                    break;
                case "PINHOLE":
                    inspectForDb = 94;
                    break;
                default:
                    inspectForDb = 0;
                    break;
            }
            return inspectForDb;
        }
        #endregion

        #endregion Privates methods
    }
    #endregion class AssemblyWeld_Import
}
