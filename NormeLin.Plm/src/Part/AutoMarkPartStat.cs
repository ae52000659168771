/*
 * AutoMarkPartStat holds the auto-nomenclature data of one part. It is built only through three
 * static factories: from a generic DataRow, from a Nestdet row, or from a sub-assembly record
 * combined with a PartView row. The private constructor fixes the part ID and the multi-control
 * flag. That flag gates twelve getters, which throw InvalidOperationException when it is false, so
 * only instances from GetFromDataRow with withMultiCtrl false refuse them. PartObjectQtyWrapper
 * forwards two calls to a wrapped object but answers the quantity itself, and
 * PartUpdateProductionEventArgs carries a list of integer IDs with an event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Part {
    /// <summary>
    /// Nomenclature automatique permettant de décrire une pièce pour l'envoi à l'auto.
    /// </summary>
    public class AutoMarkPartStat {
        /// <summary>
        /// Indique si cette nomenclature auto est traitée ou non par un logiciel de "multi-contrôle".
        /// </summary>
        public bool WithMultiCtrl { get { return this._WithMultiCtrl; } }
        /// <summary>
        /// Assigned only by the constructor, so an instance keeps the same multi-control mode for
        /// its whole life and the guarded getters behave the same on every call.
        /// </summary>
        private bool _WithMultiCtrl;

        /// <summary>
        /// Identifiant de la pièce.
        /// </summary>
        public int PceId { get { return this._PceId; } }
        /// <summary>
        /// PceId is the key AutoMarkPartStatList uses; since KeyedCollection.Add throws
        /// ArgumentException on a duplicate key, two rows with the same part ID in one table make
        /// GetFromDataTable fail.
        /// </summary>
        private int _PceId = -1;

        /// <summary>
        /// Both states come either from enum columns in GetFromDataRow, from the caller in
        /// GetFromNestDetRow, or are forced to No for sub-assembly components.
        /// </summary>
        public MasterPartState MasterPart { get; private set; }
        public FinishedPieceState FinishedPiece { get; private set; }

        /// <summary>
        /// Any non-null name counts, including an empty string; a component built by
        /// GetFromNewSubAssemblyComponent is flagged only if the parent's PceNam was non-null.
        /// </summary>
        public bool IsSubAssemblyComponent { get { return this.SubAssemblyName != null; } }
        public string SubAssemblyName { get; private set; }

        /// <summary>
        /// This getter pattern repeats for ComNam, DwgNam, AssNam, MatCod, ComDes, DwgDes,
        /// Material, Treatment, Painting and AssCmt1 to AssCmt3: the check is on reading only, and
        /// the private setters are unguarded so the factories can assign freely.
        /// </summary>
        public string ComNam {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("ComNam ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._ComNam;
            }
            private set { this._ComNam = value; }
        }
        private string _ComNam;
        public string DwgNam {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("DwgNam ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._DwgNam;
            }
            private set { this._DwgNam = value; }
        }
        private string _DwgNam;
        public string AssNam {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("AssNam ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._AssNam;
            }
            private set { this._AssNam = value; }
        }
        private string _AssNam;
        /// <summary>
        /// PceNam, FasNam and JobNam are readable in both modes; FasNam and JobNam are never
        /// assigned by GetFromDataRow, so they are null on instances it builds.
        /// </summary>
        public string PceNam { get; private set; }
        public string FasNam { get; private set; }
        public string JobNam { get; private set; }
        public string MatCod {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("MatCod ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._MatCod;
            }
            private set { this._MatCod = value; }
        }
        private string _MatCod;
        public string ComDes {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("ComDes ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._ComDes;
            }
            private set { this._ComDes = value; }
        }
        private string _ComDes;
        public string DwgDes {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("DwgDes ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._DwgDes;
            }
            private set { this._DwgDes = value; }
        }
        private string _DwgDes;
        /// <summary>
        /// The description, the four piece comments, the length and the two source fields are
        /// filled by every factory and are readable regardless of the multi-control flag.
        /// </summary>
        public string PceDesc { get; private set; }
        public string PceCmt1 { get; private set; }
        public string PceCmt2 { get; private set; }
        public string PceCmt3 { get; private set; }
        public string PceCmt4 { get; private set; }
        public double PceLen { get; private set; }
        public string SourceProject { get; private set; }
        public string SourcePart { get; private set; }
        public string Material {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("Material ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._Material;
            }
            private set { this._Material = value; }
        }
        private string _Material;
        public string Treatment {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("Treatment ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._Treatment;
            }
            private set { this._Treatment = value; }
        }
        private string _Treatment;
        public string Painting {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("Painting ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._Painting;
            }
            private set { this._Painting = value; }
        }
        private string _Painting;
        public string AssCmt1 {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("AssCmt1 ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._AssCmt1;
            }
            private set { this._AssCmt1 = value; }
        }
        private string _AssCmt1;
        public string AssCmt2 {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("AssCmt2 ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._AssCmt2;
            }
            private set { this._AssCmt2 = value; }
        }
        private string _AssCmt2;
        public string AssCmt3 {
            get {
                if (!this._WithMultiCtrl)
                    throw new InvalidOperationException("AssCmt3 ne peut être appelé que sur les nomenclatures auto \"multi-contrôle\".");
                else
                    return this._AssCmt3;
            }
            private set { this._AssCmt3 = value; }
        }
        private string _AssCmt3;

        /// <summary>
        /// Stays false unless a factory sets it: GetFromDataRow sets it from the BHASHCOD column,
        /// the other two factories only when Param.GestionGuid is on.
        /// </summary>
        public bool HaveGUID { get; private set; }

        /// <summary>
        /// Being private, this forces every instance through a factory, which is where the flag and
        /// the fields are kept consistent.
        /// </summary>
        private AutoMarkPartStat(int partId, bool withMultiCtrl) {
            this._PceId = partId;
            this._WithMultiCtrl = withMultiCtrl;
        }

        /// <summary>
        /// Génère une nouvelle instance de <see cref="AutoMarkPartStat"/> à partir d'une ligne de table de nomenclature auto.
        /// </summary>
        /// <param name="withMultiCtrl">Si <c>true</c>, alors seulement les champs utiles pour le logiciel de "multi-contrôle" seront accessibles.</param>
        public static AutoMarkPartStat GetFromDataRow(DataRow partStat, bool withMultiCtrl) {
            // The part ID is read first because the constructor needs it; default(int), that is 0,
            // is passed as the fallback argument of ToInt32.
            var newStat = new AutoMarkPartStat(partStat[ConstStr.PCE_ID].ToInt32(default(int)), withMultiCtrl);

            // MasterPartState.No and FinishedPieceState.No are passed as the fallbacks of the enum
            // conversion.
            newStat.MasterPart = partStat[ConstStr.COM_STA].ToEnumType(MasterPartState.No);
            // True only when the column converts to exactly 2; any other number, including the 0
            // fallback, gives false.
            newStat.HaveGUID = partStat[ConstStr.BHASHCOD].ToInt32(default(int)) == 2;
            newStat.FinishedPiece = partStat[ConstStr.PCE_BRU].ToEnumType(FinishedPieceState.No);
            newStat.SourcePart = partStat[ConstStr.PCE_SRC].ToString(default(string));

            newStat.PceLen = partStat[ConstStr.PCE_LEN].ToDouble(default(double));
            newStat.PceNam = partStat[ConstStr.PCE_NAM].ToString(default(string));
            newStat.PceCmt1 = partStat[ConstStr.PCE_CMT1].ToString(default(string));
            newStat.SourceProject = partStat[ConstStr.COM_SRC].ToString(default(string));
            newStat.PceDesc = partStat[ConstStr.PCE_DES].ToString(default(string));
            newStat.PceCmt3 = partStat[ConstStr.PCE_CMT3].ToString(default(string));
            // This column is addressed by a literal name and converted with ToStringValue, unlike
            // the ConstStr columns around it, so its null and empty handling follows that other
            // extension.
            newStat.SubAssemblyName = partStat["SWK_NAM"].ToStringValue();
            // PceCmt4 is read from the PCE_APP column, not from a comment column; the Nestdet and
            // PartView factories use the same mapping.
            newStat.PceCmt4 = partStat[ConstStr.PCE_APP].ToString(default(string));
            newStat.PceCmt2 = partStat[ConstStr.PCE_CMT2].ToString(default(string));

            // The DataRow indexer throws ArgumentException for an unknown column, so a table
            // without these columns can be loaded only with withMultiCtrl false; in that mode the
            // backing fields stay null and the getters throw before anyone could read them.
            if (withMultiCtrl) {
                newStat.ComNam = partStat[ConstStr.COM_NAM].ToString(default(string));
                newStat.AssCmt3 = partStat[ConstStr.ASS_CMT3].ToString(default(string));
                newStat.Treatment = partStat[ConstStr.TRT_NOM].ToString(default(string));
                newStat.AssNam = partStat[ConstStr.ASS_NAM].ToString(default(string));
                // AssCmt2 maps to ASS_ENC and AssCmt1 to ASS_TYP; Painting here reads PNT_DES,
                // while the other two factories read PNT_NOM.
                newStat.AssCmt2 = partStat[ConstStr.ASS_ENC].ToString(default(string));
                newStat.Material = partStat[ConstStr.MAT_NAM].ToString(default(string));
                newStat.DwgDes = partStat[ConstStr.DWG_DES].ToString(default(string));
                newStat.AssCmt1 = partStat[ConstStr.ASS_TYP].ToString(default(string));
                newStat.MatCod = partStat[ConstStr.MAT_COD].ToString(default(string));
                newStat.ComDes = partStat[ConstStr.COM_DES].ToString(default(string));
                newStat.DwgNam = partStat[ConstStr.DWG_NAM].ToString(default(string));
                newStat.Painting = partStat[ConstStr.PNT_DES].ToString(default(string));
            }

            return newStat;
        }

        /// <summary>
        /// Génère une nouvelle instance de <see cref="AutoMarkPartStat"/> à partir d'un ligne de la table <see cref="Nestdet_Table"/>.
        /// </summary>
        public static AutoMarkPartStat GetFromNestDetRow(Nestdet.Nestdet_Row nestdetRow, MasterPartState masterPart, FinishedPieceState finishedPiece, string subAssemblyName, bool haveGUID) {
            // Always created in multi-control mode, so every guarded getter is usable on the
            // result.
            var newStat = new AutoMarkPartStat(nestdetRow.PCE_ID.ToInt32(default(int)), true);

            newStat.PceNam = nestdetRow.PCE_NAM.ToString(default(string));
            newStat.PceDesc = nestdetRow.PCE_DES.ToString(default(string));
            newStat.PceLen = nestdetRow.PCE_LEN.ToDouble(default(double));
            newStat.MatCod = nestdetRow.MAT_COD.ToString(default(string));
            newStat.Material = nestdetRow.MAT_NAM.ToString(default(string));
            newStat.Treatment = nestdetRow.TRT_NOM.ToString(default(string));
            newStat.Painting = nestdetRow.PNT_NOM.ToString(default(string));
            // Master and finished states come from the caller rather than from the row, unlike
            // GetFromDataRow.
            newStat.MasterPart = masterPart;
            newStat.ComNam = nestdetRow.COM_NAM.ToString(default(string));
            newStat.ComDes = nestdetRow.COM_DES.ToString(default(string));
            newStat.DwgDes = nestdetRow.DWG_DES.ToString(default(string));
            newStat.SourceProject = nestdetRow.COM_SRC.ToString(default(string));
            newStat.SourcePart = nestdetRow.PCE_SRC.ToString(default(string));
            newStat.FinishedPiece = finishedPiece;
            newStat.AssNam = nestdetRow.ASS_NAM.ToString(default(string));
            newStat.AssCmt1 = nestdetRow.ASS_TYP.ToString(default(string));
            newStat.AssCmt2 = nestdetRow.ASS_ENC.ToString(default(string));
            newStat.AssCmt3 = nestdetRow.ASS_CMT3.ToString(default(string));
            newStat.DwgNam = nestdetRow.DWG_NAM.ToString(default(string));
            newStat.SubAssemblyName = subAssemblyName;
            newStat.PceCmt1 = nestdetRow.PCE_CMT1.ToString(default(string));
            newStat.PceCmt2 = nestdetRow.PCE_CMT2.ToString(default(string));
            newStat.PceCmt3 = nestdetRow.PCE_CMT3.ToString(default(string));
            newStat.PceCmt4 = nestdetRow.PCE_APP.ToString(default(string));
            // With Param.GestionGuid off, the haveGUID argument is ignored and HaveGUID stays
            // false.
            if (Param.GestionGuid)
                newStat.HaveGUID = haveGUID;
            // With Param.bPhase off, FasNam and JobNam are left null and the row's phase and job
            // columns are not read.
            if (Param.bPhase) {
                newStat.FasNam = nestdetRow.FAS_NAM.ToString(default(string));
                newStat.JobNam = nestdetRow.JOB_NAM.ToString(default(string));
            }

            return newStat;
        }

        /// <summary>
        /// Génère une nouvelle instance de <see cref="AutoMarkPartStat"/> à partir d'une nomenclature auto représentant un ensemble,
        /// et d'une <see cref="PartView.PartView_Row"/> représentant une pièce faisant partie dudit ensemble.
        /// </summary>
        public static AutoMarkPartStat GetFromNewSubAssemblyComponent(AutoMarkPartStat subAssemblyPartStat, PartView.PartView_Row partViewRow, bool haveGUID, string partName = null) {
            // Only rows marked as belonging to a sub-assembly are accepted; any other row raises
            // InvalidOperationException with no message.
            if (!partViewRow.RowIsPartOfSubAssembly)
                throw new InvalidOperationException();

            // Only null triggers the fallback to the row's name; an empty string passed by the
            // caller is kept as the part name.
            if (partName == null)
                partName = partViewRow.PCE_NAM.ToString(default(string));

            // The ID comes from the component row, not from the parent, so the result can sit in
            // the same keyed list as its parent without a key clash unless both share an ID.
            var newStat = new AutoMarkPartStat(partViewRow.PCE_ID.ToInt32(default(int)), true);

            // The parent's piece name becomes the sub-assembly name; for example, a parent with
            // PceNam "ENS1" yields a component with SubAssemblyName "ENS1" and
            // IsSubAssemblyComponent true.
            newStat.SubAssemblyName = subAssemblyPartStat.PceNam;
            newStat.PceNam = partName;
            // A component is never treated as master or finished piece, whatever its parent is.
            newStat.FinishedPiece = FinishedPieceState.No;
            newStat.MasterPart = MasterPartState.No;
            if (Param.GestionGuid)
                newStat.HaveGUID = haveGUID;
            // These reads go through the parent's guarded getters, so a parent built by
            // GetFromDataRow with withMultiCtrl false makes this factory throw
            // InvalidOperationException here.
            newStat.ComNam = subAssemblyPartStat.ComNam;
            newStat.AssCmt1 = subAssemblyPartStat.AssCmt1;
            if (Param.bPhase) {
                newStat.FasNam = null;
                newStat.JobNam = null;
            }
            newStat.MatCod = subAssemblyPartStat.MatCod;
            newStat.DwgNam = subAssemblyPartStat.DwgNam;
            // A component carries no source part or source project; both are set to null
            // regardless of the parent's values.
            newStat.SourcePart = null;
            newStat.AssCmt3 = subAssemblyPartStat.AssCmt3;
            newStat.AssCmt2 = subAssemblyPartStat.AssCmt2;
            newStat.DwgDes = subAssemblyPartStat.DwgDes;
            newStat.AssNam = subAssemblyPartStat.AssNam;
            // Physical attributes (treatment, painting, material, description, length, comments)
            // come from the component row, while project, drawing and assembly fields are copied
            // from the parent.
            newStat.Treatment = partViewRow.TRT_NOM.ToString(default(string));
            newStat.PceCmt2 = partViewRow.PCE_CMT2.ToString(default(string));
            newStat.Painting = partViewRow.PNT_NOM.ToString(default(string));
            newStat.PceCmt1 = partViewRow.PCE_CMT1.ToString(default(string));
            newStat.ComDes = subAssemblyPartStat.ComDes;
            newStat.Material = partViewRow.MAT_NAM.ToString(default(string));
            newStat.PceDesc = partViewRow.PCE_DES.ToString(default(string));
            newStat.PceLen = partViewRow.PCE_LEN.ToDouble(default(double));
            newStat.SourceProject = null;
            newStat.PceCmt3 = partViewRow.PCE_CMT3.ToString(default(string));
            newStat.PceCmt4 = partViewRow.PCE_APP.ToString(default(string));

            return newStat;
        }
    }

    /// <summary>
    /// Forwards part data to the wrapped object and substitutes the quantity given at construction.
    /// </summary>
    public class PartObjectQtyWrapper : SOLVEVAN_MasterPartRow {

        SOLVEVAN_MasterPartRow _innerObj;
        int _quantity;

        /// <summary>
        /// innerObj is not checked; both forwarding methods need it non-null, otherwise they throw
        /// NullReferenceException when called.
        /// </summary>
        public PartObjectQtyWrapper(SOLVEVAN_MasterPartRow innerObj, int qty) {            

            _innerObj = innerObj;
            _quantity = qty;
        }

        public Part_Row GetPartRow() {
            return this._innerObj.GetPartRow();
        }

        public object GetBaseObject() {
            return this._innerObj.GetBaseObject();
        }

        /// <summary>
        /// Always returns the stored value, never null, even though the return type allows it.
        /// </summary>
        public int? GetPartQuantity() {
            return _quantity;
        }
    }

    public class PartUpdateProductionEventArgs : EventArgs {

        #region attribut
        /// <summary>
        /// The list is held by reference: the getter hands out the same instance, so changes made
        /// by a handler are seen by the raiser.
        /// </summary>
        List<int> _listID;
        #endregion

        #region properties
        public List<int> UpdatePartProductionCollection {
            get { return _listID; }
            set { _listID = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the list null until UpdatePartProductionCollection is set, so handlers must allow
        /// for null.
        /// </summary>
        public PartUpdateProductionEventArgs() { }
        public PartUpdateProductionEventArgs(List<int> updatePartCollection) {
            this._listID = updatePartCollection;
        }
        #endregion
    }
}
