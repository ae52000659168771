/*
 * Describes one entry of an imported nomenclature tree as a plain data object. Id and IdParent
 * link an entry to its parent, and Type says which of four levels it belongs to. The remaining
 * properties carry names, quantities, descriptive text, a Dstv file path and a Dstv object. Every
 * setter assigns only when the new value differs, with no validation, events or side effects. Any
 * consistency between fields, such as an IdParent that matches an existing Id, is therefore left
 * to the code that fills these objects.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Dstv;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    /// <summary>
    /// The debugger shows Id, Type, Nom, Quantite and Description for each entry instead of the
    /// type name. These expressions are only evaluated at debug time, so renaming one of those
    /// properties breaks the display without a compile error.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, {this.Type} : {this.Nom}, Quantite={this.Quantite}, Description={this.Description}")]
    public class Nomenclature
    {
        /// <summary>
        /// Values keep their declaration order, from Affaire = 0 up to Piece = 3. Affaire is also
        /// what a new instance's Type holds, because the type field has no initializer.
        /// </summary>
        public enum Types
        {
            Affaire,
            Plan,
            Assemblage,
            Piece
        }

        /// <summary>
        /// Starts at 0, and nothing in this class makes ids unique. Duplicates can only be
        /// prevented by whoever assigns them.
        /// </summary>
        int id;
        public int Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                }
            }
        }

        /// <summary>
        /// Nullable, so an entry can have no parent; it stays null until set. On int?, != treats
        /// null and any number as different, so switching between null and a value always assigns.
        /// </summary>
        int? idParent;
        public int? IdParent
        {
            get { return idParent; }
            set
            {
                if (idParent != value)
                {
                    idParent = value;
                }
            }
        }

        /// <summary>
        /// Nom and FormatedName are independent fields: setting one never updates the other.
        /// FormatedName therefore stays null until it is assigned explicitly.
        /// </summary>
        string nom;
        public string Nom
        {
            get { return nom; }
            set
            {
                if (nom != value)
                {
                    nom = value;
                }
            }
        }

        string formatedName;
        public string FormatedName
        {
            get { return formatedName; }
            set
            {
                if (formatedName != value)
                {
                    formatedName = value;
                }
            }
        }

        Types type;
        public Types Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                }
            }
        }

        /// <summary>
        /// Quantite and QuantiteTotal are separate stored values that both start at 0. Neither is
        /// computed from the other or from the parent chain here, so the caller must set both.
        /// </summary>
        int quantite;
        public int Quantite
        {
            get { return quantite; }
            set
            {
                if (quantite != value)
                {
                    quantite = value;
                }
            }
        }

        int quantiteTotal;
        public int QuantiteTotal
        {
            get { return quantiteTotal; }
            set
            {
                if (quantiteTotal != value)
                {
                    quantiteTotal = value;
                }
            }
        }

        /// <summary>
        /// Description, like every string property below, starts null. Its setter compares by
        /// string value rather than by reference, so assigning an equal string held in a different
        /// instance is skipped.
        /// </summary>
        string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                }
            }
        }

        /// <summary>
        /// Traitement, Material and Painting are free text, with no check against any list of
        /// allowed values.
        /// </summary>
        string traitement;
        public string Traitement
        {
            get { return traitement; }
            set
            {
                if (traitement != value)
                {
                    traitement = value;
                }
            }
        }

        string material;
        public string Material
        {
            get { return material; }
            set
            {
                if (material != value)
                {
                    material = value;
                }
            }
        }

        string painting;
        public string Painting
        {
            get { return painting; }
            set
            {
                if (painting != value)
                {
                    painting = value;
                }
            }
        }

        /// <summary>
        /// Cmt1 to Cmt3 are three separate slots; nothing in this class joins or orders them.
        /// </summary>
        string cmt1;
        public string Cmt1
        {
            get { return cmt1; }
            set
            {
                if (cmt1 != value)
                {
                    cmt1 = value;
                }
            }
        }

        string cmt2;
        public string Cmt2
        {
            get { return cmt2; }
            set
            {
                if (cmt2 != value)
                {
                    cmt2 = value;
                }
            }
        }

        string cmt3;
        public string Cmt3
        {
            get { return cmt3; }
            set
            {
                if (cmt3 != value)
                {
                    cmt3 = value;
                }
            }
        }

        /// <summary>
        /// ComRes, ComObj, ComFin, ComCli and CliAd1 follow the same pattern, and no member of this
        /// class reads them.
        /// </summary>
        string comRes;
        public string ComRes
        {
            get { return comRes; }
            set
            {
                if (comRes != value)
                {
                    comRes = value;
                }
            }
        }

        string comObj;
        public string ComObj
        {
            get { return comObj; }
            set
            {
                if (comObj != value)
                {
                    comObj = value;
                }
            }
        }

        string comFin;
        public string ComFin
        {
            get { return comFin; }
            set
            {
                if (comFin != value)
                {
                    comFin = value;
                }
            }
        }
        
        string comCli;
        public string ComCli
        {
            get { return comCli; }
            set
            {
                if (comCli != value)
                {
                    comCli = value;
                }
            }
        }

        string cliAd1;
        public string CliAd1
        {
            get { return cliAd1; }
            set
            {
                if (cliAd1 != value)
                {
                    cliAd1 = value;
                }
            }
        }

        string dwgRes;
        public string DwgRes
        {
            get { return dwgRes; }
            set
            {
                if (dwgRes != value)
                {
                    dwgRes = value;
                }
            }
        }

        /// <summary>
        /// AssTyp through AssDepth are strings. Whatever text is assigned, including text that
        /// looks numeric, is kept as written and never parsed.
        /// </summary>
        string assTyp;
        public string AssTyp
        {
            get { return assTyp; }
            set
            {
                if (assTyp != value)
                {
                    assTyp = value;
                }
            }
        }

        string assEnc;
        public string AssEnc
        {
            get { return assEnc; }
            set
            {
                if (assEnc != value)
                {
                    assEnc = value;
                }
            }
        }

        string assLen;
        public string AssLen
        {
            get { return assLen; }
            set
            {
                if (assLen != value)
                {
                    assLen = value;
                }
            }
        }

        string assWdt;
        public string AssWdt
        {
            get { return assWdt; }
            set
            {
                if (assWdt != value)
                {
                    assWdt = value;
                }
            }
        }

        string assDepth;
        public string AssDepth
        {
            get { return assDepth; }
            set
            {
                if (assDepth != value)
                {
                    assDepth = value;
                }
            }
        }

        /// <summary>
        /// PceLen and PceWdt are also text, unlike PieceInfos.Length, which is a double. No
        /// conversion between the two happens here.
        /// </summary>
        string pcePrf;
        public string PcePrf
        {
            get { return pcePrf; }
            set
            {
                if (pcePrf != value)
                {
                    pcePrf = value;
                }
            }
        }

        string pceLen;
        public string PceLen
        {
            get { return pceLen; }
            set
            {
                if (pceLen != value)
                {
                    pceLen = value;
                }
            }
        }

        string pceWdt;
        public string PceWdt
        {
            get { return pceWdt; }
            set
            {
                if (pceWdt != value)
                {
                    pceWdt = value;
                }
            }
        }

        string pceCmt4;
        public string PceCmt4
        {
            get { return pceCmt4; }
            set
            {
                if (pceCmt4 != value)
                {
                    pceCmt4 = value;
                }
            }
        }

        /// <summary>
        /// CntNam through CntCmt3 follow the same pattern and have no link to the other groups.
        /// </summary>
        string cntNam;
        public string CntNam
        {
            get { return cntNam; }
            set
            {
                if (cntNam != value)
                {
                    cntNam = value;
                }
            }
        }

        string cntDes;
        public string CntDes
        {
            get { return cntDes; }
            set
            {
                if (cntDes != value)
                {
                    cntDes = value;
                }
            }
        }
        
        string cntCmt1;
        public string CntCmt1
        {
            get { return cntCmt1; }
            set
            {
                if (cntCmt1 != value)
                {
                    cntCmt1 = value;
                }
            }
        }

        string cntCmt2;
        public string CntCmt2
        {
            get { return cntCmt2; }
            set
            {
                if (cntCmt2 != value)
                {
                    cntCmt2 = value;
                }
            }
        }
        
        string cntCmt3;
        public string CntCmt3
        {
            get { return cntCmt3; }
            set
            {
                if (cntCmt3 != value)
                {
                    cntCmt3 = value;
                }
            }
        }

        /// <summary>
        /// DstvFile and Dstv are set independently. Assigning a path does not load an object, and
        /// assigning an object does not update the path, so the two can disagree.
        /// </summary>
        string dstvFile;
        public string DstvFile
        {
            get { return dstvFile; }
            set
            {
                if (dstvFile != value)
                {
                    dstvFile = value;
                }
            }
        }

        /// <summary>
        /// Fully qualified because, inside namespace Jalvavel.Interfaces.Plm.Dstv.Import, the
        /// simple name Dstv resolves to the enclosing Jalvavel.Interfaces.Plm.Dstv namespace. That
        /// lookup happens before the file-level using directive for ValvoNia.Cad.Dstv is
        /// considered.
        /// </summary>
        ValvoNia.Cad.Dstv.Dstv dstv;
        public ValvoNia.Cad.Dstv.Dstv Dstv
        {
            get { return dstv; }
            set
            {
                if (dstv != value)
                {
                    dstv = value;
                }
            }
        }
    }
}
