/*
 * Wraps one row of the profile table and exposes each column as an object property; dimension
 * setters round to three decimals before storing. Most behaviour is driven by the first letter of
 * PRF_CAT. That letter selects the nesting level, the dimension count, the weight and section
 * formulas, and the shape class built by ToCam3D. The packing methods work as a chain:
 * GetNbBarOnPacket lists feasible bar counts, and GetWidthHeightPacket calls GetColLgPacket to
 * pick columns and lines, then passes them to GetDimPacket for width and height. Static helpers
 * check dimensions against ranges, names against prefix lists, and build automatic profile names.
 */
namespace NormeLin.Base.Profile
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Profile;
    using ValvoNia.Base.ProgressMonitor;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Toolings;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using NormeLin.Base;
    using Math = ValvoNia.Base.Tools.Math;
    using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;

    /// <summary>
    /// Classe décrivant une ligne de la table Profile
    /// </summary>
    [DebuggerDisplay("PRF_NAM={this.PRF_NAM}")]
    public partial class Profile_Row : Row, IProfileDim, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_Cam3DItem
    {
        // The owner-company column FabjobCreator (082) indexes its cached rows by; other version (chosen: the tree's name for a row's company).
        public const string OWNER_CPY_ID_FIELD_NAME = "CPY_ID";
        #region "Proprietes"
        /// <summary>Id</summary>
        public object PRF_ID
        {
            // No setter is offered, so the id can only be read through this property; it is
            // returned exactly as the column holds it.
            get
            {
                return this[ClsConst.ColPRF_ID];
            }
        }

        /// <summary>
        /// Categorie du profile
        /// </summary>
        public object PRF_CAT
        {
            get
            {
                return this[ClsConst.ColPRF_CAT];
            }
            // Change detection looks only at the first character of the old and new values. For
            // example, replacing "A" with "AB" counts as unchanged, while a switch between
            // null/DBNull and a real value always counts as a change.
            set
            {
                // Set to true only when the category letter really changes, so the notification
                // and the PRF_IMB recomputation below are skipped when the same letter is written
                // again.
                bool blnPRF_CAT_HasChanged = false;
                // Computed once and reused in both branches. The null test on the old value is
                // done separately on the next line.
                bool blnValue_IsDBNull = CompareFunctions.NullOrDbNull(value);
                // Exactly one side is null or DBNull: that is a change, and no character
                // comparison is attempted, because indexing [0] on a missing value would fail.
                if (blnValue_IsDBNull != CompareFunctions.NullOrDbNull(this[ClsConst.ColPRF_CAT]))
                {
                    blnPRF_CAT_HasChanged = true;
                }
                else if (!blnValue_IsDBNull)
                {
                    // Both sides are non-null here. An empty string on either side makes the [0]
                    // index throw IndexOutOfRangeException, so callers must supply at least one
                    // character.
                    if (value.ToString()[0] != this[ClsConst.ColPRF_CAT].ToString()[0])
                    {
                        blnPRF_CAT_HasChanged = true;
                    }
                }
                // The column is written before the change handling runs. PRF_DIM_COUNT and
                // _GetImbrValue both read PRF_CAT, so they must see the new category, not the old
                // one.
                this[ClsConst.ColPRF_CAT] = value;
                if (blnPRF_CAT_HasChanged == true)
                {
                    // PRF_DIM_COUNT has no setter and is derived from the category letter, so
                    // listeners are told explicitly that it may have changed. The value passed is
                    // the one read through the row indexer for that column name.
                    this.NotifyDataColumnChanged(ClsConst.ColPRF_DIM_COUNT, this[ClsConst.ColPRF_DIM_COUNT]);
                    // PRF_IMB follows the category. For example, switching to "F" stores 1, to "H"
                    // stores 3, and to "B" stores 0. A value written directly to PRF_IMB is
                    // replaced at the next category change.
                    this.PRF_IMB = this._GetImbrValue();
                }
            }
        }

        /// <summary>
        /// Nom du profil
        /// </summary>
        public object PRF_NAM
        {
            get
            {
                return this[ClsConst.ColPRF_NAM];
            }
            set
            {
                this[ClsConst.ColPRF_NAM] = value;
            }
        }

        /// <summary>
        /// Hauteur
        /// </summary>
        public object PRF_H
        {
            get
            {
                return this[ClsConst.ColPRF_H];
            }
            set
            {
                // Rounded to three decimals by the library Math.Round before storage, with false
                // passed as the third argument. Every dimension setter below uses the same rule,
                // so values written through these properties never carry more than three decimals.
                this[ClsConst.ColPRF_H] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Base ou Diamétre
        /// </summary>
        public object PRF_B
        {
            get
            {
                return this[ClsConst.ColPRF_B];
            }
            set
            {
                this[ClsConst.ColPRF_B] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Talon
        /// </summary>
        public object PRF_C
        {
            get
            {
                return this[ClsConst.ColPRF_C];
            }
            set
            {
                // Same three-decimal rounding as the other dimensions; ToCam3D copies it into the
                // C of several shapes.
                this[ClsConst.ColPRF_C] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Epaisseur
        /// </summary>
        public object PRF_A
        {
            get
            {
                return this[ClsConst.ColPRF_A];
            }
            set
            {
                // Same rounding. The packing formulas use it as the thickness step between nested
                // U rows and in the overlap of I-profile lines.
                this[ClsConst.ColPRF_A] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Excentricité
        /// </summary>
        public object PRF_E
        {
            get
            {
                return this[ClsConst.ColPRF_E];
            }
            set
            {
                this[ClsConst.ColPRF_E] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Rayon
        /// </summary>
        public object PRF_R
        {
            get
            {
                return this[ClsConst.ColPRF_R];
            }
            set
            {
                this[ClsConst.ColPRF_R] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Hauteur 1
        /// </summary>
        public object PRF_H1
        {
            get
            {
                return this[ClsConst.ColPRF_H1];
            }
            set
            {
                // Same rounding; C4 shapes read and write this secondary height.
                this[ClsConst.ColPRF_H1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Base ou Diamétre 1
        /// </summary>
        public object PRF_B1
        {
            get
            {
                return this[ClsConst.ColPRF_B1];
            }
            set
            {
                // Same rounding; shapes such as I3, C4 and Z3 use this secondary base, and it also
                // feeds the section formula of category "H".
                this[ClsConst.ColPRF_B1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Talon 1
        /// </summary>
        public object PRF_C1
        {
            get
            {
                return this[ClsConst.ColPRF_C1];
            }
            set
            {
                // Same rounding; used by C3, I3, Z3 and E2 shapes.
                this[ClsConst.ColPRF_C1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Epaisseur 1
        /// </summary>
        public object PRF_A1
        {
            get
            {
                return this[ClsConst.ColPRF_A1];
            }
            set
            {
                // Same rounding. This value is stored but is not used by the shape conversions in
                // ToCam3D.
                this[ClsConst.ColPRF_A1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Excentricité 1
        /// </summary>
        public object PRF_E1
        {
            get
            {
                return this[ClsConst.ColPRF_E1];
            }
            set
            {
                // Same rounding; the section formula of category "H" uses it as the second flange
                // thickness.
                this[ClsConst.ColPRF_E1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Rayon 1
        /// </summary>
        public object PRF_R1
        {
            get
            {
                return this[ClsConst.ColPRF_R1];
            }
            set
            {
                // Same rounding; this secondary radius is carried by I2, L1, U2, T2, Z1, E2 and E3
                // shapes.
                this[ClsConst.ColPRF_R1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Rayon 2
        /// </summary>
        public object PRF_R2
        {
            get
            {
                return this[ClsConst.ColPRF_R2];
            }
            set
            {
                // Same rounding; only L1 and T2 shapes use this third radius.
                this[ClsConst.ColPRF_R2] = Math.Round(value.ToDouble(), 3, false);
            }
        }
        /// <summary>
        /// Excentricité X
        /// </summary>
        public object PRF_EX
        {
            get
            {
                return this[ClsConst.ColPRF_EX];
            }
            set
            {
                // Same rounding. ToProfileCam and HasParameters include this offset, but no
                // ToCam3D shape uses it.
                this[ClsConst.ColPRF_EX] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Excentricité Y
        /// </summary>
        public object PRF_EY
        {
            get
            {
                return this[ClsConst.ColPRF_EY];
            }
            set
            {
                // Same rounding as PRF_EX, with the same use.
                this[ClsConst.ColPRF_EY] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Transition
        /// </summary>
        public object PRF_TR
        {
            get
            {
                return this[ClsConst.ColPRF_TR];
            }
            set
            {
                // Same rounding; carried through ToProfileCam and the IProfileDim interface.
                this[ClsConst.ColPRF_TR] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Transition 1
        /// </summary>
        public object PRF_TR1
        {
            get
            {
                return this[ClsConst.ColPRF_TR1];
            }
            set
            {
                // Same rounding as PRF_TR.
                this[ClsConst.ColPRF_TR1] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Coefficient profondeur
        /// </summary>
        public object PRF_PRC
        {
            get
            {
                return this[ClsConst.ColPRF_PRC];
            }
            set
            {
                // Same rounding; I2, U2 and T2 shapes take this depth coefficient.
                this[ClsConst.ColPRF_PRC] = Math.Round(value.ToDouble(), 3, false);
            }
        }

        /// <summary>
        /// Coefficient profondeur Angle
        /// </summary>
        public object PRF_PRC1
        {
            get
            {
                return this[ClsConst.ColPRF_PRC1];
            }
            set
            {
                // Same rounding. For L2 shapes this column also holds the leg angle, with 0
                // standing for 90 degrees (see SetWithCam3D and ToCam3D).
                this[ClsConst.ColPRF_PRC1] = Math.Round(value.ToDouble(), 3, false);
            }

        }

        /// <summary>
        /// Poids linéique
        /// </summary>
        public object PRF_PDS
        {
            get
            {
                return this[ClsConst.ColPRF_PDS];
            }
            set
            {
                // Unlike the dimension setters, no rounding is applied. ComputeProfileWeight
                // writes its full-precision result here, and the GetWeight overloads read it back
                // as a double.
                this[ClsConst.ColPRF_PDS] = value;
            }
        }

        /// <summary>
        /// Surface
        /// </summary>
        public object PRF_SRF
        {
            get
            {
                return this[ClsConst.ColPRF_SRF];
            }
            set
            {
                // Stored unrounded; ComputeProfileWeight writes the contour length divided by
                // 1000, and GetSurface reads it.
                this[ClsConst.ColPRF_SRF] = value;
            }
        }

        /// <summary>
        /// Section du tube
        /// </summary>
        public object PRF_SEC
        {
            get
            {
                return this[ClsConst.ColPRF_SEC];
            }
            set
            {
                // Stored unrounded; ComputeProfileWeight writes the section here, and Setup copies
                // it into each Cam3D profile.
                this[ClsConst.ColPRF_SEC] = value;
            }
        }

        /// <summary>
        /// Unite de PRF_H, PRF_B, PRF_C, PRF_A, PRF_E, PRF_R, PRF_PDS
        /// </summary>
        public object PRF_UNI
        {
            get
            {
                return this[ClsConst.ColPRF_UNI];
            }
            set
            {
                // Stored as given. Other code writes it as an int (SetDefaultValue,
                // FromProfileCam, the IProfileDim setter) or as the string "0" or "1"
                // (SetWithCam3D). Readers convert it with ToEnumType, ToInt32 or Convert.ToInt32,
                // so both forms must stay convertible.
                this[ClsConst.ColPRF_UNI] = value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public object PRF_DES
        {
            get
            {
                return this[ClsConst.ColPRF_DES];
            }
            set
            {
                this[ClsConst.ColPRF_DES] = value;
            }
        }

        /// <summary>
        /// Flag pour affichage
        /// </summary>
        public object PRF_VIS
        {
            get
            {
                return this[ClsConst.ColPRF_VIS];
            }
            set
            {
                this[ClsConst.ColPRF_VIS] = value;
            }
        }

        /// <summary>
        /// Imbrication
        /// </summary>
        public object PRF_IMB
        {
            get
            {
                return this[ClsConst.ColPRF_IMB];
            }
            set
            {
                // Normally filled by the PRF_CAT setter from _GetImbrValue. A direct write lasts
                // only until the next change of the category letter.
                this[ClsConst.ColPRF_IMB] = value;
            }
        }

        /// <summary>
        /// Valeur du recoupement
        /// </summary>
        public object PRF_SCRAP
        {
            get
            {
                return this[ClsConst.ColPRF_SCRAP];
            }
            set
            {
                this[ClsConst.ColPRF_SCRAP] = value;
            }
        }

        /// <summary>
        /// Nombre de dimensions
        /// </summary>
        public object PRF_DIM_COUNT
        {
            get
            {
                // Derived on each read from the first letter of PRF_CAT through
                // Profile_Factory.ProfileDimCount, so it never goes stale. It needs a non-empty
                // category string.
                return Profile_Factory.ProfileDimCount(this.PRF_CAT.ToString()[0]);
            }
        }

        /// <summary>
        /// Presentation des faisceaux sur le paquet
        /// Index multiple est stoker dans 4 champs
        /// PRF_PRS1 : index premier niveau
        /// PRF_PRS2 : index second niveau
        /// PRF_PRS3 : index troisieme niveau
        /// PRF_PRS4 : index quatrieme niveau
        /// </summary>
        public object PRF_PRS
        {
            get
            {
                return this[ClsConst.ColPRF_PRS];
            }
            set
            {
                // The combined presentation value. The four level indexes below are separate
                // columns with their own accessors.
                this[ClsConst.ColPRF_PRS] = value;
            }
        }

        /// <summary>
        /// Index premier niveau
        /// </summary>
        public object PRF_PRS1
        {
            get
            {
                // A null or DBNull level index reads as 0, so callers can use the index without a
                // null check. The stored column itself stays null until written.
                if (this[ClsConst.ColPRF_PRS1].IsNullOrDbNull())
                {
                    return 0;
                }

                return this[ClsConst.ColPRF_PRS1];
            }
            set { this[ClsConst.ColPRF_PRS1] = value; }
        }

        /// <summary>
        /// Index second niveau
        /// </summary>
        public object PRF_PRS2
        {
            get
            {
                // Same null-to-0 reading as PRF_PRS1.
                if (this[ClsConst.ColPRF_PRS2].IsNullOrDbNull())
                {
                    return 0;
                }

                return this[ClsConst.ColPRF_PRS2];
            }
            set { this[ClsConst.ColPRF_PRS2] = value; }
        }

        /// <summary>
        /// Index troisieme niveau
        /// </summary>
        public object PRF_PRS3
        {
            get
            {
                // Same null-to-0 reading as PRF_PRS1.
                if (this[ClsConst.ColPRF_PRS3].IsNullOrDbNull())
                {
                    return 0;
                }

                return this[ClsConst.ColPRF_PRS3];
            }
            set { this[ClsConst.ColPRF_PRS3] = value; }
        }

        /// <summary>
        /// Index quatrieme niveau
        /// </summary>
        public object PRF_PRS4
        {
            get
            {
                // Same null-to-0 reading as PRF_PRS1.
                if (this[ClsConst.ColPRF_PRS4].IsNullOrDbNull())
                {
                    return 0;
                }

                return this[ClsConst.ColPRF_PRS4];
            }
            set { this[ClsConst.ColPRF_PRS4] = value; }
        }

        /// <summary>
        /// Geometrie du produit
        /// </summary>
        public object PRF_GEO
        {
            get
            {
                return this[ClsConst.ColPRF_GEO];
            }
            set
            {
                // Holds serialized path geometry for custom profiles; SetWithCam3D writes it and
                // ToCam3D reads it back with PathSerializer.
                this[ClsConst.ColPRF_GEO] = value;
            }
        }

        /// <summary>
        /// Image du produit
        /// </summary>
        public object PRF_IMG
        {
            get
            {
                return this[ClsConst.ColPRF_IMG];
            }
            set
            {
                // Holds image bytes; SetWithCam3D fills it from a custom profile's image through
                // ImageConverter.
                this[ClsConst.ColPRF_IMG] = value;
            }
        }

        /// <summary>
        /// Largeur du paquet 
        /// </summary>
        public object PRF_PCK_WDT
        {
            get
            {
                return this[ClsConst.ColPRF_PCK_WDT];
            }
            set
            {
                // When positive, GetNbBarOnPacket uses this stored width instead of its Width
                // argument.
                this[ClsConst.ColPRF_PCK_WDT] = value;
            }
        }

        /// <summary>
        /// Hauteur du paquet 
        /// </summary>
        public object PRF_PCK_HGT
        {
            get
            {
                return this[ClsConst.ColPRF_PCK_HGT];
            }
            set
            {
                // When positive, GetNbBarOnPacket uses this stored height instead of its Height
                // argument.
                this[ClsConst.ColPRF_PCK_HGT] = value;
            }
        }



        /// <summary>
        /// Nombre de pièces
        /// 
        /// Le seul endroit ou Profile est considere comme un dossier et que la PRF_NAM n'est 
        /// pas une PRF_CAT, c'est dans GestionBar.
        /// </summary>
        public object NB_PART
        {
            get
            {
                // The count column exists only in some table layouts, so the property is checked
                // first. Rows without it read 0 instead of failing.
                if (base.ContainProperty(ClsConst.ColNB_PART))
                    return this[ClsConst.ColNB_PART];
                return 0;
            }
        }

        /// <summary>
        /// Nombre de pièces imbriquées
        /// 
        /// Le seul endroit ou Profile est considere comme un dossier et que la PRF_NAM n'est 
        /// pas une PRF_CAT, c'est dans GestionBar.
        /// </summary>
        public object NB_PART_NESTED
        {
            get
            {
                // Same guarded read as NB_PART; a missing column reads as 0.
                if (base.ContainProperty(ClsConst.ColNB_PART_NESTED))
                    return this[ClsConst.ColNB_PART_NESTED];
                return 0;
            }
        }

        /// <summary>
        /// Nombre de pièces pouvant être imbriquées
        /// 
        /// Le seul endroit ou Profile est considere comme un dossier et que la PRF_NAM n'est 
        /// pas une PRF_CAT, c'est dans GestionBar.
        /// </summary>
        public object NB_PART_IMBRIQ
        {
            get
            {
                // Same guarded read as NB_PART.
                if (base.ContainProperty(ClsConst.ColNB_PART_IMBRIQ))
                    return this[ClsConst.ColNB_PART_IMBRIQ];
                return 0;
            }
        }

        /// <summary>
        /// Nombre de sous-assemblages 
        /// 
        /// Le seul endroit ou Profile est considere comme un dossier et que la PRF_NAM n'est 
        /// pas une PRF_CAT, c'est dans GestionBar.
        /// </summary>
        public object NB_SUBASSEMBLY
        {
            get
            {
                // Same guarded read as NB_PART.
                if (base.ContainProperty(ClsConst.ColNB_SUBASSEMBLY))
                    return this[ClsConst.ColNB_SUBASSEMBLY];
                return 0;
            }
        }

        /// <summary>
        /// Nombre de pièces non traitées
        /// </summary>
        public int NB_PART_NON_TRAITE
        {
            get
            {
                // Parts neither nested nor in subassemblies. For example, 10 parts, 4 nested and 2
                // subassemblies give 4. Inconsistent counts can make the result negative.
                return this.NB_PART.ToInt32() - this.NB_PART_NESTED.ToInt32() - this.NB_SUBASSEMBLY.ToInt32();
            }
        }

        /// <summary>
        /// Nombre de pièces imbriquées non-imbriquées
        /// </summary>
        public int NB_PART_NESTED_NON_IMBRIQ
        {
            get
            {
                // For example, 6 nested parts of which 5 are nestable gives 1. Missing columns
                // read as 0, so the result is 0 when neither column exists.
                return this.NB_PART_NESTED.ToInt32() - this.NB_PART_IMBRIQ.ToInt32();
            }
        }
        /// <summary>
        /// Gere le cas
        /// </summary>
        public int MaxQty
        {
            get
            {
                // Returns -1 unconditionally for this row type.
                return -1;
            }
        }

        /// <summary>
        /// Cle de jointure de(s) la profil(s)
        /// </summary>
        public string JoinExpression
        {
            // Builds a filter such as "PRF_ID = 42" from the id's string form, for use as a join
            // or select expression on profile tables.
            get { return String.Format("PRF_ID = {0}", this.PRF_ID); }
        }

        public string Name
        {
            // Reads the name column directly through the indexer and converts it with ToString, so
            // a DBNull name yields the string form of DBNull rather than a null reference.
            get { return this[ClsConst.ColPRF_NAM].ToString(); }
        }

        /// <summary>
        /// Information the Progress Monitor
        /// </summary>
        private Dictionary<string, ProgressMonitorData> _ProgressMonitor = null;
        /// <summary>
        /// Starts as null, so readers must handle a missing dictionary until one is assigned.
        /// </summary>
        public Dictionary<string, ProgressMonitorData> ProgressMonitor
        {
            get { return this._ProgressMonitor; }
            set { this._ProgressMonitor = value; }
        }

        /// <summary>
        /// Flag pout indiquer les informations deja charger
        /// </summary>
        private Dictionary<string, bool> _Loaded = null;
        /// <summary>
        /// Starts as null, like ProgressMonitor; a key maps to whether that piece of information
        /// has already been loaded.
        /// </summary>
        public Dictionary<string, bool> Loaded
        {
            get { return this._Loaded; }
            set { this._Loaded = value; }
        }
        #endregion
        #region "Constructeurs"
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dtRow">Table du profil</param>
        public Profile_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dt">Table du profil</param>
        public Profile_Row(DataTable dt)
            : base(dt)
        {
        }
        #endregion
        #region "Methodes Privees"
        /// <summary>
        /// Methode qui retourne le nombre max d'imbrication 
        /// pour la categorie du profil.
        /// </summary>
        /// <returns>Nombre max d'imbrication</returns>
        private int _GetImbrValue()
        {
            // Returns the nesting level only for a one-character category: F gives 1; J, N, Z and
            // Y give 2; H, I, U and V give 3. Any other letter, an empty string or a longer string
            // gives 0.
            string strPRF_CAT = this.PRF_CAT.ToString();
            if (strPRF_CAT != null)
            {
                int wLenPrfCat = strPRF_CAT.Length;
                // A multi-character category such as "AB" skips the switch and returns 0, even
                // though other members use only its first letter.
                if (wLenPrfCat == 1)
                {
                    char c = strPRF_CAT[0];
                    switch (c)
                    {
                        // F
                        case (char)70:
                            return 1;
                        // J N Z
                        case (char)74:
                        case (char)78:
                        case (char)90:
                            return 2;
                        // H I U V
                        case (char)72:
                        case (char)73:
                        case (char)85:
                        case (char)86:
                            return 3;
                        // Y
                        case (char)89:
                            // Y gives the same level as J, N and Z but is written as a separate
                            // case.
                            return 2;
                    }
                }
            }
            // Reached for any category not listed above, which SetDefaultValue relies on when it
            // resets category "A" to level 0.
            return 0;
        }

        /// <summary>
        /// Methode qui retourne la liste des nombres de barres possibles
        /// pour un paquet de colonnes et de lignes
        /// </summary>
        /// <param name="colCount">Nb de colonnes</param>
        /// <param name="lineCount">Nb de lignes</param>
        /// <param name="packetRect">Paquet rectangle</param>
        /// <param name="weight">Poids d'une barre</param>
        /// <param name="weightCnc">Poids max</param>
        /// <returns>Liste des nombres de barres</returns>
        private List<int> _Create_col_list(int colCount, int lineCount, bool packetRect, double weight, double weightCnc)
        {
            // Lists the bar counts a packet can hold while the total weight stays strictly below
            // weightCnc. The returned list is unsorted in the rectangular case; GetNbBarOnPacket
            // sorts it afterwards.
            List<int> res = new List<int>();
            if (packetRect != true)
            {
                // Non-rectangular packets accept any count up to colCount*lineCount. For example,
                // 3 columns, 2 lines, bar weight 10 and limit 45 give 1, 2, 3, 4; 5 would weigh 50
                // and stops the loop.
                int total = colCount * lineCount;
                for (int i_count = 1; i_count <= total; i_count++)
                {
                    // Strict comparison: a count whose weight exactly equals weightCnc is
                    // excluded. Because weight grows with the count, the first failure ends the
                    // search.
                    if (!(i_count * weight < weightCnc))
                        break;
                    res.Add(i_count);
                }
            }
            else
            {
                // Rectangular packets accept only full rectangles iCol*iLine. For example, 3
                // columns and 2 lines give 1, 2, 3, 4, 6 in that order when weight allows; 5 can
                // never be formed.
                for (int iLine = 1; iLine <= lineCount; iLine++)
                {
                    for (int iCol = 1; iCol <= colCount; iCol++)
                    {
                        // IndexOf skips duplicates such as 2 = 2×1 = 1×2. A product that is too
                        // heavy does not stop the loops, because a later pair with a smaller
                        // product may still fit.
                        if (res.IndexOf(iCol * iLine) < 0 && (iCol * iLine * weight < weightCnc))
                        {
                            res.Add(iCol * iLine);
                        }
                    }
                }
            }
            // An empty list results when colCount or lineCount is 0, or when a single bar already
            // reaches weightCnc.
            return res;
        }
        #endregion

        /// <summary>
        /// Methode qui met a jour l'information du Progress Monitor 
        /// pour le Profile et appelle PRF_NAMPropertyChanged de ProfilTable.cs
        /// </summary>
        public void UpdateProgressMonitor()
        {
            // Only raises a property-changed notification under the progress-monitor key; this
            // method does not read or change the ProgressMonitor dictionary.
            this.NotifyPropertyChanged(ClsConst.PrfPROGESSMONITOR);
        }

        /// <summary>
        /// Surcharge de la méthode GetWeight de Profile_Factory
        /// </summary>
        /// <param name="length">Longueur</param>
        /// <param name="width">Largeur</param>
        /// <param name="density">Densité</param>
        /// <param name="exactPlateWeight">Indique le calcul de poids exacte pour les plaques</param>
        /// <param name="cam">Instance de la classe CCam</param>
        /// <returns>Poids</returns>
        public double GetWeight(double length, double width, double density, bool exactPlateWeight, CCam cam)
        {
            // PRF_CAT is cast to string and PRF_PDS unboxed to double, so the row must hold a
            // string category and a double weight. A char category or a DBNull weight throws
            // InvalidCastException.
            return Profile_Factory.GetWeight(
                (string)this.PRF_CAT, (double)this.PRF_PDS, length, width, density, exactPlateWeight, cam);
        }

        /// <summary>
        /// Surcharge de la méthode GetWeight de Profile_Factory
        /// </summary>
        /// <param name="length">Longueur</param>
        /// <param name="width">Largeur</param>
        /// <param name="density">Densité</param>
        /// <param name="exactPlateWeight">Indique le calcul de poids exacte pour les plaques</param>
        /// <returns>Poids</returns>
        public double GetWeight(double length, double width, double density, bool exactPlateWeight)
        {
            // Same as the CCam overload, but passes a newly created CCam instead of a
            // caller-supplied one.
            return Profile_Factory.GetWeight(
                (string)this.PRF_CAT, (double)this.PRF_PDS, length, width, density, exactPlateWeight, new CCam());
        }

        /// <summary>
        /// Surcharge de la méthode GetWeight de Profile_Factory
        /// </summary>
        /// <param name="length">Longueur</param>
        /// <param name="width">Largeur</param>
        /// <param name="density">Densité</param>
        /// <returns>Poids</returns>
        public double GetWeight(double length, double width, double density)
        {
            // Same casts as the other overloads; exact plate weight is turned off and a new CCam
            // is passed.
            return Profile_Factory.GetWeight(
                (string)this.PRF_CAT, (double)this.PRF_PDS, length, width, density, false, new CCam());
        }

        /// <summary>
        /// Surcharge de la méthode GetSurface de Profile_Factory
        /// </summary>
        /// <param name="length">Longueur</param>
        /// <param name="width">Largeur</param>
        /// <param name="camBuffer">Buffer de la camisole</param>
        /// <returns>Surface</returns>
        public double GetSurface(double length, double width, byte[] camBuffer)
        {
            // PRF_SRF, PRF_A and PRF_H are unboxed to double in addition to the category cast, so
            // all three must hold doubles. The cam buffer is handed to Profile_Factory untouched.
            return Profile_Factory.GetSurface((string)this.PRF_CAT, (double)this.PRF_SRF, (double)this.PRF_A, (double)this.PRF_H, length, width, camBuffer);
        }


        /// <summary>
        /// Surcharge de la méthode GetSurface de Profile_Factory
        /// </summary>
        /// <param name="length">Longueur</param>
        /// <param name="width">Largeur</param>
        /// <param name="cam">Instance de la classe CCam</param>
        /// <returns>Surface</returns>
        public double GetSurface(double length, double width, CCam cam)
        {
            // Built only when a default plate cam may be needed. In every other case the cam is
            // passed through as given.
            ProfileCam profCam = null;
            // Si la camisole est nulle ou n'est pas une camisole de profil,
            // creer pour une plaque la camisole generee par defaut
            if (cam == null || cam.type != CamEntitee.CAMNODE_PROFIL)
            {
                // ToProfileCam unboxes each numeric column, so this path needs every dimension
                // column to hold a double.
                profCam = this.ToProfileCam();
                if (profCam.Category.IsPlate())
                {
                    // For plates without a usable profile cam, a temporary cam named
                    // Variables.TempImportCamFileName is created and typed as a profile cam. For
                    // other categories, a null or non-profile cam reaches Profile_Factory
                    // unchanged.
                    cam = new CCam
                    {
                        nom = Variables.TempImportCamFileName,
                        type = CamEntitee.CAMNODE_PROFIL
                    };
                    // Creation d'un fichier camisole temporaire
                    cam.InitCam(profCam, length, width, this.PRF_UNI.ToEnumType<Unite>(), true);
                }
            }
            // The cam here is either the caller's, the temporary plate cam built above, or the
            // unchanged null or non-profile cam for non-plates.
            return Profile_Factory.GetSurface((string)this.PRF_CAT, (double)this.PRF_SRF, (double)this.PRF_A, (double)this.PRF_H, length, width, cam);
        }

        /// <summary>
        /// Calcul les poids du profil
        /// </summary>
        public void ComputeWeight()
        {
            // Delegates to the static ComputeProfileWeight, which overwrites PRF_PDS, PRF_SRF and
            // PRF_SEC on this row.
            ComputeProfileWeight(this);
        }

        /// <summary>
        /// Calcul les Nb de barres estimé sur le Lg et Larg paquet  (normal et rectangle)
        /// </summary>
        /// <returns>List<int>Nb barres</returns>
        public List<int> GetNbBarOnPacket(double Width, double Height, bool barUni, bool imbU, bool packetRect, double weight, double weightCnc)
        {
            // Col is the number of bars across the width and Lg the number of lines through the
            // height.
            int Col, Lg;
            char PRF_CAT;

            // Args are already initialize with DimPack value
            Width = this.PRF_PCK_WDT.ToInt32() > 0 ? this.PRF_PCK_WDT.ToInt32() : Width;
            // Stored packet dimensions replace the arguments when positive. Both are converted
            // with ToInt32 before use, so fractional stored values are not kept.
            Height = this.PRF_PCK_HGT.ToInt32() > 0 ? this.PRF_PCK_HGT.ToInt32() : Height;

            // An unhandled category, or a width or height that is not positive, returns this empty
            // list after sorting.
            List<int> res = new List<int>();
            Col = 0;
            // Lg starts at 1, so single-bar (barUni) packets, which never compute Lg, still
            // produce one full row of up to Col bars.
            Lg = 1;

            // Un dimensionnement minimum du paquet est necessaire
            if (Width > 0 && Height > 0)
            {
                // Recupere le type du profil
                PRF_CAT = this.PRF_CAT.ToString()[0];

                switch (PRF_CAT)
                {
                    // Tube rond
                    case 'F':
                        // Round tubes take one diameter per column. For example, width 500 and
                        // PRF_H 60 give 500/60 = 8.33, truncated to 8 columns.
                        Col = (int)(Width / (this.PRF_H.ToDouble()));
                        // For single bars (barUni), Lg stays 1, so _Create_col_list lists a
                        // single row.
                        if (barUni != true)
                            Lg = (int)(Height / (this.PRF_H.ToDouble()));

                        res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);

                        break;

                    // Tube rectangulaire et plat
                    case 'E': case '7':
                        double min, max;

                        // Recherche la valeur min du profil
                        min = this.PRF_B.ToDouble();
                        // The larger side sets the columns and the smaller side sets the lines.
                        // For example, B 40, H 100, width 500 and height 200 give Col 5 and Lg 5.
                        max = this.PRF_H.ToDouble();
                        if (min > max)
                        {
                            max = this.PRF_B.ToDouble();
                            min = this.PRF_H.ToDouble();
                        }

                        // Truncating division; a side larger than the width gives 0 columns and
                        // therefore an empty list.
                        Col = (int)(Width / max);
                        if (barUni != true)
                            Lg = (int)(Height / min);


                        res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);

                        break;


                    // Profilés en U
                    case 'A': case 'N': case 'T':

                        // U profiles stand side by side by their height PRF_H across the width.
                        Col = (int)(Width / (this.PRF_H.ToDouble()));

                        // Si les barres ne sont pas en paquets uni
                        if (barUni != true)
                        {
                            // Si les barres ne sont pas imbriquer
                            if (imbU != true)
                            {
                                // Plain stacking: each line takes PRF_B of the height. For
                                // example, height 200 and B 50 give 4 lines.
                                Lg = (int)(Height / (this.PRF_B.ToDouble()));
                                res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);
                            }
                            else
                            {
                                // Chargement de la liste 
                                // avec le min de la largeur
                                for (int i_Col = 1; i_Col <= Col; i_Col++)
                                {
                                    // The first row accepts 1 to Col bars until the weight limit
                                    // is reached.
                                    if (!(i_Col * weight < weightCnc))
                                        break;
                                    res.Add(i_Col);
                                }

                                // (A). Calcul des divers moyennes
                                double PartPos = 0;
                                double Excentricity = 0;
                                // For category "A" the radius is also counted in the width test of
                                // the offset rows.
                                if (this.PRF_CAT.ToString()[0] == 'A')
                                {
                                    Excentricity = this.PRF_R.ToDouble();
                                }

                                // (B). Gestion par lg
                                for (Lg = 1; ; Lg++)
                                {
                                    // Rows alternate. Odd rows (Lg = 1, 3, …) add PRF_B to the
                                    // height used, and even rows add PRF_A. Candidate counts are
                                    // Lg*i_Col, and IndexOf drops any already listed.
                                    if (Lg % 2 != 0)
                                    {
                                        // 1. Lg de type B
                                        for (int i_Col = 1; i_Col <= Col; i_Col++)
                                        {
                                            if (res.IndexOf((Lg * i_Col)) < 0 && (Lg * i_Col * weight < weightCnc))
                                            {
                                                res.Add((Lg * i_Col));
                                            }
                                        }
                                        // PartPos accumulates the height used, so the loop can
                                        // stop once the rows reach Height.
                                        PartPos += this.PRF_B.ToDouble();
                                    }
                                    else
                                    {
                                        // 2. Lg de type A
                                        if ((PartPos + this.PRF_A.ToDouble()) < Height)
                                        {
                                            // Even rows hold one bar fewer unless the width still
                                            // exceeds Col*PRF_H plus 2*PRF_E plus the
                                            // excentricity. For example, width 500, Col 5, H 90, E
                                            // 10 and no excentricity leave 500 - 470 = 30, so all
                                            // 5 fit.
                                            int i_Col_max = Col - 1;
                                            if (Width - ((Col * this.PRF_H.ToDouble()) + (2.0 * this.PRF_E.ToDouble()) + Excentricity) > 0.0)
                                            {
                                                i_Col_max = Col;
                                            }
                                            for (int i_Col = 1; i_Col <= i_Col_max; i_Col++)
                                            {
                                                if (res.IndexOf((Lg * i_Col)) < 0 && (Lg * i_Col * weight < weightCnc))
                                                {
                                                    res.Add((Lg * i_Col));
                                                }
                                            }
                                        }
                                        // Advanced even when the row did not fit, so the exit test
                                        // below ends the loop on this pass.
                                        PartPos += this.PRF_A.ToDouble();
                                    }
                                    // The only exit of the open loop; PRF_B and PRF_A must be
                                    // positive for PartPos to reach Height.
                                    if (PartPos >= Height)
                                    {
                                        break;
                                    }
                                }
                            }


                        }
                        else
                        {
                            // Single-bar U packets keep Lg at 1, giving counts 1 to Col within the
                            // weight limit.
                            res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);
                        }
                        break;

                    // Profilés en I
                    case 'B': case 'C':

                        Col = (int)(Width / (this.PRF_H.ToDouble()));
                        if (barUni != true)
                        {
                            // Lines overlap: the first takes PRF_B and each further line adds half
                            // of PRF_B plus half of PRF_A. For example, height 300, B 100 and A 10
                            // give (200/55 = 3.6, truncated to 3) + 1 = 4 lines.
                            Lg = (int)(((Height) - this.PRF_B.ToDouble()) / ((this.PRF_B.ToDouble() / 2) + (this.PRF_A.ToDouble() / 2))) + 1;

                            // When only one line fits, or the offset width Col*PRF_H + PRF_E +
                            // PRF_R stays below Width, the list comes from _Create_col_list.
                            // Otherwise the else branch builds it with the same two loops inline.
                            if (Lg == 1 || (Col * this.PRF_H.ToDouble() + this.PRF_E.ToDouble() + this.PRF_R.ToDouble()) < Width)
                            {
                                res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);
                            }
                            else
                            {
                                // Total is the full grid count used by the non-rectangular loop.
                                int Total = Lg * Col;
                                if (packetRect != true)
                                {
                                    for (int i_count = 1; i_count <= Total; i_count++)
                                    {
                                        if (!(i_count * weight < weightCnc))
                                            break;
                                        res.Add((i_count));
                                    }
                                }
                                else
                                {
                                    for (int iLine = 1; iLine <= Lg; iLine++)
                                    {
                                        for (int iCol = 1; iCol <= Col; iCol++)
                                        {
                                            if (res.IndexOf((iCol * iLine)) < 0 && (iCol * iLine * weight < weightCnc))
                                            {
                                                res.Add((iCol * iLine));
                                            }
                                        }
                                    }
                                }
                            }


                        }
                        else
                        {
                            res = this._Create_col_list(Col, Lg, packetRect, weight, weightCnc);
                        }

                        break;
                    default:
                        break;
                }
            }

            // Sorting gives callers an ascending list for every category, including the
            // rectangular and nested U orders built above.
            res.Sort();

            return res;
        }

        /// <summary>
        /// Calcul largeur et hauteur d'un paquet
        /// </summary>
        /// <param name="nbBar">Nb de pieces Max</param>
        /// <param name="widthParam">Largeur d'un paquet Max</param>
        /// <param name="heightParam">Hauteur d'un paquet Max</param>
        /// <param name="imbU">Pour le calcul en mode uni</param>
        /// <param name="width">largeur<</param>
        /// <param name="height">hauteur<</param>
        /// <param name="nbBarWidth">nb pieces sur la largeur<</param>
        /// <param name="nbBarHeight">nb pieces sur la hauteur</param>
        public void GetWidthHeightPacket(int nbBar, double widthParam, double heightParam, bool imbU, out double width, out double height, out int nbBarWidth, out int nbBarHeight)
        {
            // V1.26 : Initialisation de width
            // Si width contient une valeur dans le modele 
            // les calculs bug completement ?? ??
            // pas systematique.
            width = 0.0;
            // Outputs are reset before the helpers run, so a failed computation leaves zeros
            // rather than earlier values.
            height = 0.0;
            nbBarWidth = 0;
            nbBarHeight = 0;

            // Columns and lines must be found first, because GetDimPacket converts those counts
            // into sizes and returns zeros while either count is 0.
            GetColLgPacket(nbBar, widthParam, heightParam, imbU, out nbBarWidth, out nbBarHeight);
            // The arguments are passed as nbBarHeight before nbBarWidth, matching GetDimPacket's
            // nbLg, nbCol order. heightParam is not passed on; GetDimPacket uses only widthParam,
            // for the nested U width test.
            GetDimPacket(nbBar, nbBarHeight, nbBarWidth, widthParam, imbU, out width, out height);
        }

        /// <summary>
        /// Calcul des colonnes et lignes
        /// </summary>
        public void GetColLgPacket(int nbBar, double widthParam, double heightParam, bool imbU, out int nbBarWidth, out int nbBarHeight)
        {
            int iLength, iPos_T, iLineMax;
            int i, j;

            // Both outputs stay 0 when widthParam is not positive, the category is not handled, or
            // not even one bar fits across the width.
            nbBarWidth = 0;
            nbBarHeight = 0;
            // Used only in the nested U width test below, where it is still 0 when first read.
            double l_WidthMinUni = 0;

            // Si le dimensionnement largeur est impossible : On quitte
            if (widthParam > 0)
            {
                char PRF_CAT = this.PRF_CAT.ToString()[0];
                switch (PRF_CAT)
                {
                    // Tube rond
                    case 'F':
                        // For example, widthParam 500 and PRF_H 60 give 8 tubes across.
                        nbBarWidth = (int)(widthParam / (this.PRF_H.ToDouble()));
                        if (nbBarWidth == 0)
                            return;
                        // Fewer bars than fit across: a single line holding all nbBar bars.
                        if (nbBar < nbBarWidth)
                        {
                            nbBarWidth = nbBar;
                            nbBarHeight = 1;
                            return;
                        }
                        // Steps down to the largest column count that divides nbBar exactly, so
                        // the packet is a full rectangle. For example, 8 across and 18 bars test 8
                        // and 7, stop at 6, and give 3 lines.
                        for (; nbBarWidth > 0 && (nbBar % nbBarWidth) != 0; nbBarWidth--) { }
                        // Only 1 divides, for example 17 bars with 8 across. The full width is
                        // restored and a partial last line is accepted: 8 columns and ceil(17/8) =
                        // 3 lines.
                        if (nbBarWidth == 1)
                        {
                            nbBarWidth = (int)(widthParam / (this.PRF_H.ToDouble()));
                        }
                        // nbBarWidth is at least 1 here.
                        nbBarHeight = (int)System.Math.Ceiling((double)nbBar / nbBarWidth);
                        // For round and rectangular tubes heightParam does not limit the line
                        // count; the caller must check the resulting height.
                        return;

                    // Tube rectangulaire
                    case 'E':
                        double min, max;

                        // Recherche la valeur max du profil
                        min = this.PRF_B.ToDouble();
                        // Rectangular tubes lie with their larger side across, the same
                        // orientation used by GetNbBarOnPacket and GetDimPacket.
                        max = this.PRF_H.ToDouble();
                        if (min > max)
                        {
                            max = this.PRF_B.ToDouble();
                            min = this.PRF_H.ToDouble();
                        }

                        // For example, B 40, H 100 and widthParam 450 give 4 columns.
                        nbBarWidth = (int)(widthParam / (max));
                        if (nbBarWidth == 0)
                            return;

                        if (nbBar < nbBarWidth)
                        {
                            nbBarWidth = nbBar;
                            nbBarHeight = 1;
                            return;
                        }
                        // Same divisor search as round tubes: for example, 4 across and 10 bars
                        // stop at 2 columns, so the packet has 5 lines.
                        for (; nbBarWidth > 0 && (nbBar % nbBarWidth) != 0; nbBarWidth--) { }
                        if (nbBarWidth == 1)
                        {
                            nbBarWidth = (int)(widthParam / max);
                        }
                        // nbBarWidth is at least 1 here, because the loop stops at 1 whenever
                        // nbBar is positive.
                        nbBarHeight = (int)System.Math.Ceiling((double)nbBar / nbBarWidth);
                        return;


                    // Profilés en U
                    case 'A': case 'N': case 'T':
                        // U profiles use PRF_H per column, as in GetNbBarOnPacket.
                        nbBarWidth = (int)(widthParam / (this.PRF_H.ToDouble()));
                        if (nbBarWidth == 0)
                            return;
                        if (nbBar < nbBarWidth)
                        {
                            nbBarWidth = nbBar;
                            nbBarHeight = 1;
                            return;
                        }

                        if (imbU != true)
                        {
                            // Without nesting: ceiling division. For example, 23 bars over 5
                            // columns give 5 lines.
                            nbBarHeight = (int)System.Math.Ceiling((double)nbBar / nbBarWidth);
                            return;
                        }

                        // Paquet en nid d'abeilles

                        // (A). Calcul des divers moyennes
                        double PartPos = 0;
                        double Excentricity = 0;
                        if (this.PRF_CAT.ToString()[0] == 'A')
                        {
                            Excentricity = this.PRF_R.ToDouble();
                        }
                        // With l_WidthMinUni still 0, this tests whether widthParam exceeds
                        // 2*PRF_E plus the excentricity. The result later decides whether even
                        // rows in the estimate hold a full row.
                        bool widthGreat = (widthParam - (l_WidthMinUni + (this.PRF_E.ToDouble() * 2) + Excentricity) > 0.0) ? true : false;
                        if (widthGreat == true && nbBar >= nbBarWidth * 2)
                        {
                            l_WidthMinUni = l_WidthMinUni + (2.0 * this.PRF_E.ToDouble()) + Excentricity;
                        }

                        // (A). Estimation d'un nombre de pieces paquetage un peu trop grande
                        int l_NbBarEstimedength = nbBarWidth;

                        // (B). Gestion par lg
                        i = 1;
                        // Searches for an exact nested layout. The counter is incremented before
                        // use, so the first pass tests i = 2 with an even (PRF_A) row step, and
                        // each pass accepts j columns when i*j equals nbBar.
                        while (PartPos < heightParam)
                        {
                            i++;
                            if (i % 2 != 0)
                            {
                                // 1. Lg de type B
                                for (j = 1; j <= nbBarWidth; j++)
                                {
                                    // A match sets both outputs, and the break leaves only the
                                    // inner loop; the nbBarHeight test below then leaves the
                                    // while.
                                    if (nbBar == (i * j))
                                    {
                                        nbBarWidth = j;
                                        nbBarHeight = i;
                                        break;
                                    }
                                }
                                // Odd rows advance the used height by PRF_B and even rows by
                                // PRF_A, mirroring GetNbBarOnPacket.
                                PartPos += this.PRF_B.ToDouble();
                            }
                            else
                            {
                                // 2. Lg de type A
                                if ((PartPos + this.PRF_A.ToDouble()) < heightParam)
                                {
                                    // Even rows hold one fewer column unless the full row plus the
                                    // side offsets still fits inside widthParam.
                                    int i_Col_max = nbBarWidth - 1;
                                    if (widthParam - ((nbBarWidth * this.PRF_H.ToDouble()) + (2.0 * this.PRF_E.ToDouble()) + Excentricity) > 0.0)
                                    {
                                        i_Col_max = nbBarWidth;
                                    }
                                    for (j = 1; j <= i_Col_max; j++)
                                    {
                                        if (nbBar == (i * j))
                                        {
                                            nbBarWidth = j;
                                            nbBarHeight = i;
                                            break;
                                        }
                                    }
                                }
                                PartPos += this.PRF_A.ToDouble();
                            }
                            if (nbBarHeight > 0)
                                break;
                        }

                        // An exact layout was found. Otherwise nbBarWidth still holds the across
                        // count, and an estimate follows.
                        if (nbBarHeight != 0)
                            return;

                        // (B). Recalcul pour un nombre de pieces theoriques (en fonctions de la hauteur disponible) le rapport : nbBarWidth/largeur de paquet.
                        i = 1;
                        // Adds rows until the estimated capacity reaches nbBar. Odd rows add
                        // nbBarWidth; even rows add nbBarWidth, or one fewer when widthGreat is
                        // false. For example, 5 across and 13 bars with widthGreat false give 5,
                        // 9, 14, so 3 lines.
                        while (l_NbBarEstimedength < nbBar)
                        {
                            i++;
                            if (i % 2 == 0)
                            {
                                if (widthGreat == true)
                                {
                                    l_NbBarEstimedength = l_NbBarEstimedength + (nbBarWidth);
                                }
                                else
                                {
                                    l_NbBarEstimedength = l_NbBarEstimedength + (nbBarWidth - 1);
                                }
                            }
                            else
                            {
                                l_NbBarEstimedength = l_NbBarEstimedength + nbBarWidth;
                            }
                        }
                        // (C). Affectation des dimensions
                        nbBarHeight = i;
                        return;
                    // Profilés en I
                    case 'B': case 'C':
                        nbBarWidth = (int)(widthParam / (this.PRF_H.ToDouble()));
                        if (nbBarWidth == 0)
                            return;

                        if (nbBar < nbBarWidth)
                        {
                            nbBarWidth = nbBar;
                            nbBarHeight = 1;
                            return;
                        }
                        // Same overlap rule as GetNbBarOnPacket: the first line takes PRF_B and
                        // each further line adds (PRF_B + PRF_A)/2.
                        iLineMax = (int)((heightParam - this.PRF_B.ToDouble()) / ((this.PRF_B.ToDouble() / 2) + (this.PRF_A.ToDouble() / 2))) + 1;
                        for (i = 1; i <= iLineMax; i++)
                        {
                            // Even lines lose one column when the offset row, nbBarWidth*H + E +
                            // R, would reach or exceed widthParam.
                            if (i % 2 == 0 && (this.PRF_H.ToDouble() * nbBarWidth + this.PRF_E.ToDouble() + this.PRF_R.ToDouble()) >= widthParam)
                            {
                                iPos_T = nbBarWidth - 1;
                            }
                            else
                            {
                                iPos_T = nbBarWidth;
                            }
                            for (j = 1; j <= iPos_T; j++)
                            {
                                // Exact match: j columns by i lines hold nbBar bars, for example 8
                                // bars as 4 by 2.
                                if (nbBar == j * i)
                                {
                                    nbBarWidth = j;
                                    nbBarHeight = i;
                                    break;
                                }
                            }
                            if (nbBarHeight > 0)
                                break;
                        }

                        if (nbBarHeight == 0)
                        {
                            // No exact match, but the offset rows fit the width: plain ceiling
                            // division gives the lines.
                            if ((this.PRF_H.ToDouble() * nbBarWidth + this.PRF_E.ToDouble() + this.PRF_R.ToDouble()) < widthParam)
                            {
                                nbBarHeight = (int)System.Math.Ceiling((double)nbBar / nbBarWidth);
                                return;
                            }

                            // The offset does not fit, so even lines hold nbBarWidth - 1 bars. For
                            // example, 4 across and 10 bars give 4, 7, 11, so 3 lines.
                            iLength = nbBarWidth;
                            i = 1;

                            // Chargement de la nouvelle largeur max 
                            while (iLength < nbBar)
                            {
                                i++;
                                if (i % 2 == 0)
                                {
                                    iLength = iLength + (nbBarWidth - 1);
                                }
                                else
                                {
                                    iLength = iLength + (nbBarWidth);
                                }
                            }
                            nbBarHeight = i;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Selection du tube rectangulaire par rapport a sa dimension max
        /// </summary>
        /// <returns>Le nom du profile</returns>
        public string GetRectTubeNameMaxDimensionFirst()
        {
            double b, h;
            string currentprofilename = string.Empty;

            // b takes the larger side and h the smaller, so a 100x50 and a 50x100 tube produce the
            // same name.
            b = System.Math.Max(this.PRF_H.ToDouble(), this.PRF_B.ToDouble());
            h = System.Math.Min(this.PRF_H.ToDouble(), this.PRF_B.ToDouble());

            // Si le profil est Unite SI
            if (this.PRF_UNI.ToEnumType<Unite>(Unite.SI) == Unite.SI)
            {
                // Metric units: the rectangular-tube prefix followed by the metric template filled
                // with the larger side, the smaller side and the thickness, each formatted by
                // CCam.CamReel with the culture's number format.
                currentprofilename = Param.RectangularTubesPrefix + string.Format(Variables.Culture.NumberFormat, ClsConst.RectTubeNameTemplateFRA,
                    CCam.CamReel(b, true),
                    CCam.CamReel(h, true),
                    CCam.CamReel(this.PRF_A.ToDouble(), true));
            }
            else
            {
                // Other units: each value is divided by ClsConst.ValMmInInch before formatting
                // with the imperial template, so stored values are treated as millimetres and
                // shown converted.
                currentprofilename = Param.RectangularTubesPrefix + string.Format(Variables.Culture.NumberFormat, ClsConst.RectTubeNameTemplateIMP,  
                    CCam.CamReel(b / ClsConst.ValMmInInch, true, 3), 
                    CCam.CamReel(h / ClsConst.ValMmInInch, true, 3), 
                    CCam.CamReel(this.PRF_A.ToDouble() / ClsConst.ValMmInInch, true, 3));
            }

            return currentprofilename;
        }

        /// <summary>
        /// Calcul longueur et largeur d'un paquet
        /// </summary>
        /// <param name="nbBar">Nb de pieces Max</param>
        /// <param name="nbLg">Nb de lignes</param>
        /// <param name="nbCol">Nb de colonnes</param>
        /// <param name="widthParam">Largeur d'un paquet Max</param>
        /// <param name="imbU">Pour le calcul en mode uni</param>
        /// <param name="width">Largeur du paquet<</param>
        /// <param name="height">Hauteur du paquet<</param>
        public void GetDimPacket(int nbBar, int nbLg, int nbCol, double widthParam, bool imbU, out double width, out double height)
        {
            // Outputs are 0 until both counts are positive, so calling this before GetColLgPacket
            // has succeeded yields a zero-sized packet.
            width = 0;
            height = 0;

            double l_Width, l_Height;
            double val = 0;
            int i;

            // Si le paquettage est incomplet la llargeur n'est pas calculable : On quitte
            // Le calcul se fera qd tout sera calculé
            if (nbLg > 0 && nbCol > 0)
            {
                char PRF_CAT = this.PRF_CAT.ToString()[0];
                switch (PRF_CAT)
                {
                    // Tube rond
                    case 'F':
                        // For example, 6 columns, 3 lines and H 60 give a 360 by 180 packet.
                        width = nbCol * this.PRF_H.ToDouble();
                        height = nbLg * this.PRF_H.ToDouble();
                        break;

                    // Tube rectangulaire
                    case 'E':
                        l_Width = this.PRF_B.ToDouble();
                        l_Height = this.PRF_H.ToDouble();
                        // The larger side runs across. For example, B 40, H 100, 5 columns and 2
                        // lines give 500 by 80.
                        if (l_Width < l_Height)
                        {
                            l_Width = this.PRF_H.ToDouble();
                            l_Height = this.PRF_B.ToDouble();
                        }
                        width = nbCol * l_Width;
                        height = nbLg * l_Height;
                        break;
                    // Profilés en U
                    case 'A': case 'N': case 'T':
                        // A single line of U profiles is as tall as one PRF_B.
                        if (nbLg == 1)
                        {
                            width = nbCol * this.PRF_H.ToDouble();
                            height = this.PRF_B.ToDouble();
                            return;
                        }
                        width = nbCol * this.PRF_H.ToDouble();
                        if (imbU != true)
                        {
                            // Plain stacking: for example, 4 lines with B 50 give a height of 200.
                            height = nbLg * this.PRF_B.ToDouble();
                            break;
                        }
                        // Paquet en nid d'abeilles

                        // (1). Calcul des divers moyennes
                        val = 0; // Proportionnelle a PartPos 
                        if (PRF_CAT == 'A')
                        {
                            val = this.PRF_R.ToDouble();
                        }
                        // The side offset 2*PRF_E plus val is added only when there are more than
                        // two lines and the wider packet still fits within widthParam.
                        if (widthParam - ((width) + this.PRF_E.ToDouble() * 2 + val) > 0.0 && nbLg > 2)
                        {
                            width = width + (2.0 * this.PRF_E.ToDouble()) + val;
                        }

                        // Height starts at one PRF_B, then adds PRF_A for odd i and PRF_B for even
                        // i. For example, 4 lines with B 50 and A 8 give 50 + 8 + 50 + 8 = 116.
                        height = this.PRF_B.ToDouble();

                        // (2). Finalisation si nbBarHeight  > 2
                        for (i = 1; i < nbLg; i++)
                        {
                            if ((i % 2) != 0)
                            {
                                height = height + this.PRF_A.ToDouble();
                            }
                            else
                            {
                                height = height + this.PRF_B.ToDouble();
                            }
                        }
                        return;

                    // Profilés en I
                    case 'B': case 'C':
                        if (nbLg == 1)
                        {
                            width = nbCol * this.PRF_H.ToDouble();
                            height = this.PRF_B.ToDouble();
                            return;
                        }

                        // (1.) Calcul pour les nb paquet de pieces
                        val = 0;
                        // When the bars do not fill the last line (nbBar not a multiple of nbCol),
                        // the packet widens by PRF_E + PRF_R for the offset line.
                        if (nbBar % nbCol != 0)
                        {
                            val = this.PRF_E.ToDouble() + this.PRF_R.ToDouble();
                        }
                        width = nbCol * this.PRF_H.ToDouble() + val;
                        // Same overlap rule as the line count. For example, 4 lines with B 100 and
                        // A 10 give 100 + 3*55 = 265.
                        height = this.PRF_B.ToDouble() + ((nbLg - 1) * ((this.PRF_B.ToDouble() / 2) + (this.PRF_A.ToDouble() / 2)));
                        return;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Méthode qui convertit le profilrow en ProfileCam
        /// </summary>
        /// <returns></returns>
        public ProfileCam ToProfileCam()
        {
            // Each numeric column is unboxed with (double), so every one must hold a double; a
            // DBNull throws InvalidCastException. The category is the first character of PRF_CAT,
            // and the unit comes from PRF_UNI through ToInt32.
            return new ProfileCam()
            {
                A = (double)this["PRF_A"],
                A1 = (double)this["PRF_A1"],
                B = (double)this["PRF_B"],
                B1 = (double)this["PRF_B1"],
                C = (double)this["PRF_C"],
                C1 = (double)this["PRF_C1"],
                Category = (Profile_Category)(byte)this["PRF_CAT"].ToString()[0],
                Description = this["PRF_DES"].ToString(),
                E = (double)this["PRF_E"],
                E1 = (double)this["PRF_E1"],
                Ex = (double)this["PRF_EX"],
                Ey = (double)this["PRF_EY"],
                H = (double)this["PRF_H"],
                H1 = (double)this["PRF_H1"],
                Name = this["PRF_NAM"].ToString(),
                Pds = (double)this["PRF_PDS"],
                Prc = (double)this["PRF_PRC"],
                Prc1 = (double)this["PRF_PRC1"],
                R = (double)this["PRF_R"],
                R1 = (double)this["PRF_R1"],
                R2 = (double)this["PRF_R2"],
                Sec = (double)this["PRF_SEC"],
                Srf = (double)this["PRF_SRF"],
                Tr = (double)this["PRF_TR"],
                Tr1 = (double)this["PRF_TR1"],
                Unit = (Unite)this["PRF_UNI"].ToInt32(0)
            };
        }

        /// <summary>
        /// Méthode qui met à jour les donnée du profil par un obejct ProfilCam
        /// </summary>
        /// <param name="prCam"></param>
        public void FromProfileCam(ProfileCam prCam)
        {
            // Writes through the row indexer rather than the typed properties. Dimensions
            // therefore keep full precision instead of being rounded, and the PRF_CAT setter's
            // change handling (notification and PRF_IMB recomputation) does not run.
            this["PRF_A"] = prCam.A;
            this["PRF_A1"] = prCam.A1;
            this["PRF_B"] = prCam.B;
            this["PRF_B1"] = prCam.B1;
            this["PRF_C"] = prCam.C;
            this["PRF_C1"] = prCam.C1;
            // The category is stored as a single char, which ToString()[0] reads back as the same
            // letter.
            this["PRF_CAT"] = (char)prCam.Category;
            this["PRF_DES"] = prCam.Description;
            this["PRF_E"] = prCam.E;
            this["PRF_E1"] = prCam.E1;
            this["PRF_EX"] = prCam.Ex;
            this["PRF_EY"] = prCam.Ey;
            this["PRF_H"] = prCam.H;
            this["PRF_H1"] = prCam.H1;
            this["PRF_NAM"] = prCam.Name;
            this["PRF_PDS"] = prCam.Pds;
            this["PRF_PRC"] = prCam.Prc;
            this["PRF_PRC1"] = prCam.Prc1;
            this["PRF_R"] = prCam.R;
            this["PRF_R1"] = prCam.R1;
            this["PRF_R2"] = prCam.R2;
            this["PRF_SEC"] = prCam.Sec;
            this["PRF_SRF"] = prCam.Srf;
            this["PRF_TR"] = prCam.Tr;
            this["PRF_TR1"] = prCam.Tr1;
            // The unit is stored as its int value, which ToProfileCam reads back through ToInt32.
            this["PRF_UNI"] = (int)prCam.Unit;
        }


        public override void SetDefaultValue()
        {
            // Assigns through the typed properties, so dimensions pass through the three-decimal
            // rounding and the category assignment runs the PRF_CAT change handling.
            this.PRF_A = 0.0;
            this.PRF_A1 = 0.0;
            this.PRF_B = 0.0;
            this.PRF_B1 = 0.0;
            this.PRF_C = 0.0;
            this.PRF_C1 = 0.0;
            // A char is stored here; readers use ToString()[0], which gives the same letter for a
            // char or a one-character string.
            this.PRF_CAT = 'A';
            this.PRF_DES = string.Empty;
            this.PRF_E = 0.0;
            this.PRF_E1 = 0.0;
            this.PRF_EX = 0.0;
            this.PRF_EY = 0.0;
            this.PRF_H = 0.0;
            this.PRF_H1 = 0.0;
            // Weight, section and surface start at 0; ComputeProfileWeight can fill them once the
            // dimensions are known.
            this.PRF_PDS = 0.0;
            this.PRF_PRC = 0.0;
            this.PRF_PRC1 = 0.0;
            this.PRF_R = 0.0;
            this.PRF_R1 = 0.0;
            this.PRF_R2 = 0.0;
            this.PRF_SEC = 0.0;
            this.PRF_SRF = 0.0;
            this.PRF_TR = 0.0;
            this.PRF_TR1 = 0.0;
            // The default unit comes from the global Param.Unite, stored as an int.
            this.PRF_UNI = (int)Param.Unite;
            this.PRF_PCK_HGT = 0;
            this.PRF_PCK_WDT = 0;
            this.PRF_VIS = 1;
            // Written after PRF_CAT, so this 0 is the final value. It matches what _GetImbrValue
            // gives for "A".
            this.PRF_IMB = 0;
        }

        /// <summary>
        /// Méthode qui retourne la liste des dimensions et leurs valeurs
        /// </summary>
        /// <returns></returns>
        public Dictionary<ProfileDim, string> GetDimListAndValueForProfile()
        {
            ProfileDescription prfDesc = null;
            UnitConverter unitConverter = null;
            ProfileDim[] prfDims = null;
            int cont = 0;
            ProfileDim prfDim = default(ProfileDim);
            Dictionary<ProfileDim, string> dimList = new Dictionary<ProfileDim, string>();

            // Puis on teste tous les memes dimensions que sur les tableaux des parametres de coupe/bout pour les infos bar.
            unitConverter = new UnitConverter();
            // The unit is parsed from the string form, so PRF_UNI may hold either an int or its
            // decimal text.
            unitConverter.SP_Unite = (Unite)Convert.ToInt32(this.PRF_UNI.ToString());
            unitConverter.SP_Type = MeasurementType.Distance;

            //intitalisation d'un PrfDescription avec les dims
            prfDesc = ProfileHelper.GetProfileDescription(this);

            // The dimension set comes from the description built for this row's category.
            prfDims = prfDesc.Dims;
            cont = 0;

            while (cont < prfDims.Length)
            {
                prfDim = prfDims[cont];
                // Only dimensions whose value is a double are listed, each formatted as a distance
                // in the row's unit by SetVal. Dictionary.Add throws ArgumentException if Dims
                // repeats a dimension.
                if ((prfDesc[prfDim] is double) == true)
                {
                    dimList.Add(prfDim, unitConverter.SetVal((double)prfDesc[prfDim]));
                }
                cont++;
            }
            return dimList;
        }

        /// <summary>
        /// Méthode qyui retourne la valeur maximal de l'ecart calculer par l'imbrication
        /// L'imbrication se fait avec plusieurs profil identiques
        /// </summary>
        /// <returns></returns>
        public double GetMaxScrapValue(double barLength = 0.0)
        {
            // The row must belong to a Profile_Table. For a detached row or another table type,
            // the as-cast yields null and the next call throws NullReferenceException.
            Profile_Table profileTable = this.Table as Profile_Table;
            return profileTable.GetMaxScrapValue(this, barLength);
        }

        /// <summary>
        /// Méthode qui retourne le caractère de la categorie du profil
        /// </summary>
        /// <returns></returns>
        public Profile_Category GetCategory()
        {
            // Returns the first character of PRF_CAT as the category, or a space when the text is
            // empty.
            string PRF_CAT = this.PRF_CAT.ToString();
            char[] charArray;

            if (PRF_CAT != null)
            {
                int wLenPrfCat = PRF_CAT.Length;
                if (wLenPrfCat > 0)
                {
                    charArray = PRF_CAT.ToCharArray();
                    if (charArray != null && charArray.Length != 0)
                        return (Profile_Category)charArray[0];
                }
            }
            // char 32 is a space, which matches none of the category letters tested by the
            // switches in this class.
            return (Profile_Category)(char)32;
        }

        /// <summary>
        /// Méthode qui retourne un booléen pour savoir si la categorie du Profil est un T
        /// De cette facon on a pas a acceder directement a ProfileDim.Category
        /// </summary>
        /// <returns></returns>
        public bool IsT()
        {
            // Categories "U" and "Z" are T sections; ToCam3D builds T2 and T1 shapes for them.
            return (PRF_CAT.ToString()[0] == 'U' || PRF_CAT.ToString()[0] == 'Z');
        }

        /// <summary>
        /// Méthode qui retourne un booléen pour savoir si la categorie du Profil est un U
        /// De cette facon on a pas a acceder directement a ProfileDim.Category
        /// </summary>
        /// <returns></returns>
        public bool IsU()
        {
            // Categories "A", "T" and "N" are U sections; ToCam3D builds U2, U1 and U3 shapes for
            // them.
            return (PRF_CAT.ToString()[0] == 'A' || PRF_CAT.ToString()[0] == 'T' || PRF_CAT.ToString()[0] == 'N');
        }

        /// <summary>
        /// Méthode qui retourne un booléen pour savoir si la categorie du Profil est un I
        /// De cette facon on a pas a acceder directement a ProfileDim.Category
        /// </summary>
        /// <returns></returns>
        public bool IsI()
        {
            return (PRF_CAT.ToString()[0] == 'B' || PRF_CAT.ToString()[0] == 'C');
        }

        public bool IsAuto()
        {
            // The name is trimmed first, so trailing blanks do not hide the automatic-profile
            // suffix.
            return this.PRF_NAM.ToTrimmedString().EndsWith(ClsConst.ProfileAutoSuffix);
        }

        public bool HasParameters()
        {
            // Collects the 19 dimension columns in the same set that ToProfileCam exposes, apart
            // from thickness-independent values such as weight and section.
            List<object> listprf = new List<object>();

            listprf.Add(this.PRF_H);
            listprf.Add(this.PRF_B);
            listprf.Add(this.PRF_C);
            listprf.Add(this.PRF_A);
            listprf.Add(this.PRF_E);
            listprf.Add(this.PRF_R);
            listprf.Add(this.PRF_H1);
            listprf.Add(this.PRF_B1);
            listprf.Add(this.PRF_C1);
            listprf.Add(this.PRF_A1);
            listprf.Add(this.PRF_E1);
            listprf.Add(this.PRF_R1);
            listprf.Add(this.PRF_R2);
            listprf.Add(this.PRF_EX);
            listprf.Add(this.PRF_EY);
            listprf.Add(this.PRF_TR);
            listprf.Add(this.PRF_TR1);
            listprf.Add(this.PRF_PRC);
            listprf.Add(this.PRF_PRC1);

            // True as soon as any dimension converts to a value above zero; zeros and negative
            // values do not count, so a freshly defaulted row returns false.
            return listprf.Any(p => p.ToDouble() > 0.0);
        }


        /// <summary>
        /// Méthode puissance sur la base de donnée
        /// </summary>
        /// <returns></returns>
        public bool IsUpToDate()
        {
            // Delegates to the base overload with the profile factory table and its
            // modification-date column as the fields to compare.
            return IsUpToDate(ClsConst.DBPrfFactoryName, new string[] { ClsConst.PrfDateModifyName });
        }

        public void UpdateRow()
        {
            // Defaults to normal mode, which reloads the row from the factory by id.
            this.UpdateRow(false);
        }

        public void UpdateRow(bool ViewMode)
        {
            // Convert.ToInt32 requires a numeric id; a DBNull id throws before any lookup.
            int PRF_ID = Convert.ToInt32(this.PRF_ID);
            DataRow dtRow = null;
            if (ViewMode == false)
            {
                dtRow = Profile_Factory.GetDataRowByPrfId(PRF_ID);
            }
            // In view mode no row is fetched, so null is passed to UpdateWithDataRow.
            this.UpdateWithDataRow(dtRow, true);
        }

        /// <summary>
        /// Methode qui verifie qu'une dimension est comprise entre un min et un max
        /// (un max a zero n'est pas limitant)
        /// </summary>
        /// <param name="dimProfilValue">Valeur de la dimension</param>
        /// <param name="minValue">Valeur min</param>
        /// <param name="maxValue">Valeur max</param>
        /// <returns>Vrai si la dimension est dans l'intervalle</returns>
        public static bool CheckDim(double dimProfilValue, double minValue, double maxValue)
        {
            // Lower bound inclusive, upper bound exclusive, and a maximum of 0 means no limit. For
            // example, CheckDim(100, 50, 100) is false, while CheckDim(100, 50, 0) is true.
            return minValue <= dimProfilValue && (maxValue == 0.0 || dimProfilValue < maxValue);
        }

        /// <summary>
        /// Methode qui verifie les dimensions d'un profil suivant sa categorie
        /// </summary>
        /// <param name="dimProfile">Intervalles des dimensions</param>
        /// <param name="profile">Profil a verifier</param>
        /// <returns>Vrai si les dimensions sont valides</returns>
        public static bool CheckDimension(IDimProfile dimProfile, IProfileDim profile)
        {
            // Categories are grouped by which dimensions are checked, and all listed dimensions
            // must pass. Each value and bound is read through ConversionFunctions.ZeroSiNull
            // before comparison.
            switch (profile.Category)
            {
                // Dimensions H, B, A et E
                case (Profile_Category)'A':
                case (Profile_Category)'B':
                case (Profile_Category)'C':
                case (Profile_Category)'H':
                case (Profile_Category)'P':
                case (Profile_Category)'T':
                case (Profile_Category)'U':
                case (Profile_Category)'V':
                case (Profile_Category)'Z':
                    // Four checks joined with &&, so the first failing dimension stops evaluation.
                    return CheckDim(ConversionFunctions.ZeroSiNull(profile.H), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.B), ConversionFunctions.ZeroSiNull(dimProfile.PRF_B1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_B2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.A), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.E), ConversionFunctions.ZeroSiNull(dimProfile.PRF_E1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_E2));

                // Dimensions H, B et A
                case (Profile_Category)'1':
                case (Profile_Category)'2':
                case (Profile_Category)'3':
                case (Profile_Category)'4':
                case (Profile_Category)'D':
                case (Profile_Category)'E':
                case (Profile_Category)'I':
                case (Profile_Category)'J':
                case (Profile_Category)'K':
                case (Profile_Category)'L':
                case (Profile_Category)'M':
                case (Profile_Category)'N':
                case (Profile_Category)'O':
                case (Profile_Category)'W':
                    // Same as the group above, but without the PRF_E check.
                    return CheckDim(ConversionFunctions.ZeroSiNull(profile.H), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.B), ConversionFunctions.ZeroSiNull(dimProfile.PRF_B1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_B2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.A), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A2));

                // Dimensions H et A
                case (Profile_Category)'0':
                case (Profile_Category)'7':
                case (Profile_Category)'8':
                case (Profile_Category)'F':
                case (Profile_Category)'Y':
                    // Only height and thickness are checked.
                    return CheckDim(ConversionFunctions.ZeroSiNull(profile.H), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H2))
                        && CheckDim(ConversionFunctions.ZeroSiNull(profile.A), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A2));

                // Dimension H
                case (Profile_Category)'G':
                    return CheckDim(ConversionFunctions.ZeroSiNull(profile.H), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_H2));

                // Dimension A
                case (Profile_Category)'5':
                case (Profile_Category)'6':
                case (Profile_Category)'R':
                    return CheckDim(ConversionFunctions.ZeroSiNull(profile.A), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A1), ConversionFunctions.ZeroSiNull(dimProfile.PRF_A2));

                // Pas de dimension a verifier
                case (Profile_Category)'9':
                case (Profile_Category)'Q':
                case (Profile_Category)'S':
                case (Profile_Category)'X':
                    // These categories pass without any dimension check.
                    return true;

                default:
                    // Any category letter not listed above fails the check, including the space
                    // returned by GetCategory for an empty category.
                    return false;
            }
        }

        /// <summary>
        /// Methode qui verifie que le nom du profil commence par l'un des prefixes
        /// (liste separee par des virgules, vide = tous)
        /// </summary>
        /// <param name="profilName">Nom du profil</param>
        /// <param name="ProfilePrefixe">Liste des prefixes</param>
        /// <returns>Vrai si le nom commence par un des prefixes</returns>
        public static bool CheckPrefixe(string profilName, string ProfilePrefixe)
        {
            // An empty prefix list accepts every name. A null list or a null name throws
            // NullReferenceException.
            if (ProfilePrefixe.Length == 0)
                return true;

            // Entries are compared exactly as split, including any spaces around the commas.
            string[] prefixes = ProfilePrefixe.Split(new char[] { ',' });
            for (int i = 0; i < prefixes.Length; i++)
            {
                // The comparison is case-sensitive and ordinal. An empty entry, for example from a
                // trailing comma in "A,", matches every name because its length is 0.
                if (prefixes[i].Length <= profilName.Length && profilName.Substring(0, prefixes[i].Length) == prefixes[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Calcul du poids linéique, de la section et de la surface du profil
        /// </summary>
        /// <param name="profilerow">Information sur le profile</param>
        public static void ComputeProfileWeight(Profile_Row profilerow)
        {
            double section = 0.0;
            double surface = 0.0;
            double weight = 0.0;

            // The null check comes first, because the category read below dereferences the row.
            if (profilerow == null)
                throw new ArgumentNullException(nameof(profilerow));

            // Only the first character of the category is used, so the text must not be empty.
            Profile_Category category = (Profile_Category)profilerow.PRF_CAT.ToString()[0];

            if (category == (Profile_Category)'H')
            {
                // Sums both flanges (B1*E and B*E1) and two webs of thickness A over the height
                // left between the flanges. For example, H 200, B = B1 = 100, E = E1 = 10 and A 8
                // give 1000 + 1000 + 2*180*8 = 4880.
                section = (double)profilerow.PRF_B1 * (double)profilerow.PRF_E + (double)profilerow.PRF_B * (double)profilerow.PRF_E1
                    + 2.0 * ((double)profilerow.PRF_H - (double)profilerow.PRF_E - (double)profilerow.PRF_E1) * (double)profilerow.PRF_A;
                // Perimeter of the same shape. With the numbers above, 2*(220 + 2*188) = 1192,
                // which becomes 1.192 after the division by 1000.
                surface = 2.0 * ((double)profilerow.PRF_B1 + (double)profilerow.PRF_E + (double)profilerow.PRF_B + (double)profilerow.PRF_E1
                    + 2.0 * ((double)profilerow.PRF_H - (double)profilerow.PRF_E - (double)profilerow.PRF_E1 + (double)profilerow.PRF_A));
            }
            else if (category == (Profile_Category)'R' || category == (Profile_Category)'5' || category == (Profile_Category)'6')
            {
                // Plaques : calcul sur une largeur de 1000
                section = (double)profilerow.PRF_A * 1000.0;
                // Plates are computed for a width of 1000. For example, A 10 gives a section of
                // 10000, a surface of 2*(1020) = 2040 (2.04 after division) and a weight of 78.5.
                surface = 2.0 * (1000.0 + 2.0 * (double)profilerow.PRF_A);
            }
            else if (category != (Profile_Category)'9')
            {
                // Other shapes, except the custom category "9", are measured from their Cam3D
                // contour. A conversion that throws, or that returns something other than a
                // Profile, leaves everything at 0.
                try
                {
                    Profile profile = profilerow.ToCam3D() as Profile;
                    if (profile != null)
                    {
                        // The contour area gives the section, and the contour length gives the
                        // surface before the division by 1000.
                        section = profile.GetContourArea();
                        surface = profile.GetContourLength();
                    }
                    else
                    {
                        section = 0.0;
                        surface = 0.0;
                    }
                }
                catch
                {
                    section = 0.0;
                    surface = 0.0;
                }
            }

            // Densite de l'acier
            weight = section * 7.85 / 1000.0;
            // Applied to every category, so the stored surface is the perimeter divided by 1000.
            // For the H example, the weight is 4880*7.85/1000 = 38.308.
            surface /= 1000.0;
            // The three results are written through properties that do not round, so full
            // precision is stored.
            profilerow.PRF_PDS = weight;
            profilerow.PRF_SRF = surface;
            profilerow.PRF_SEC = section;
        }

        /// <summary>
        /// Methode qui construit le nom d'un profil automatique a partir
        /// du profil automatique par defaut de sa categorie
        /// </summary>
        /// <param name="profile">Dimensions du profil</param>
        /// <returns>Nom du profil</returns>
        public static string GetProfileNameFromProfileAuto(IProfileDim profile)
        {
            // An empty string is returned for a null profile, an unhandled category, a default id
            // not above 0, or a lookup that does not return exactly one row.
            string profileName = string.Empty;

            if (profile != null)
            {
                int prfId = -1;
                Profile_Category category = profile.Category;

                if (category == (Profile_Category)'R')
                {
                    // Plates, gratings and checker plates each have metric and imperial default
                    // ids, chosen from the target profile's unit.
                    prfId = profile.Unit == Unite.SI ? Param.DefaultPrfAutoPlateMetricId : Param.DefaultPrfAutoPlateImperialId;
                }
                else if (category == (Profile_Category)'Y')
                {
                    prfId = Param.DefaultPrfAutoFlatStdId;
                }
                else if (category == (Profile_Category)'F')
                {
                    prfId = Param.DefaultPrfAutoRoundTubeId;
                }
                else if (category == (Profile_Category)'E')
                {
                    // Counts as square when H and B differ by less than 0.01 and a square default
                    // is configured (id above 0); otherwise the rectangular default is used.
                    if (System.Math.Abs(profile.H - profile.B) < 0.01 && Param.DefaultPrfAutoSquarTubeId > 0)
                    {
                        prfId = Param.DefaultPrfAutoSquarTubeId;
                    }
                    else
                    {
                        prfId = Param.DefaultPrfAutoRectTubeId;
                    }
                }
                else if (category == (Profile_Category)'6')
                {
                    prfId = profile.Unit == Unite.SI ? Param.DefaultPrfAutoGratingMetricId : Param.DefaultPrfAutoGratingImperialId;
                }
                else if (category == (Profile_Category)'5')
                {
                    prfId = profile.Unit == Unite.SI ? Param.DefaultPrfAutoCheckerPlateMetricId : Param.DefaultPrfAutoCheckerPlateImperialId;
                }

                if (prfId > 0)
                {
                    Profile_Table profileTable = Profile_Factory.GetById(prfId, null);
                    // The lookup must return exactly one row; zero or several rows leave the name
                    // empty.
                    if (profileTable != null && profileTable.Count == 1)
                    {
                        Profile_Row profileAuto = profileTable.GetFirst();
                        if (profileAuto != null)
                        {
                            // Keeps all but the last character of the default profile's name. A
                            // name of n characters keeps its first n - 1, and an empty name throws
                            // ArgumentOutOfRangeException.
                            string baseName = profileAuto.Name.Substring(0, profileAuto.Name.Length - 1);
                            IProfileDim profileAutoDim = profileAuto;
                            ProfileDimDescriptionList dimDescriptions = profileAutoDim.GetDimList();
                            // Dimensions are ordered by the default profile's own values, in
                            // ascending order. For example, a default with H 100, B 50 and A 5
                            // orders them A, B, H.
                            SortedDictionary<double, ProfileDim> sortedDims = new SortedDictionary<double, ProfileDim>();

                            foreach (ProfileDimDescription dimDescription in dimDescriptions)
                            {
                                if (profileAutoDim.GetValue(dimDescription.Dim) is double)
                                {
                                    double dimValue = (double)profileAutoDim.GetValue(dimDescription.Dim);
                                    // Zero values are skipped, and a positive value shared by two
                                    // dimensions keeps only the first one, so that dimension is
                                    // left out of the name.
                                    if (dimValue > 0.0 && !sortedDims.ContainsKey(dimValue))
                                    {
                                        sortedDims.Add(dimValue, dimDescription.Dim);
                                    }
                                }
                            }

                            if (sortedDims != null && sortedDims.Values.Count > 0)
                            {
                                // The name starts from baseName, even if the target profile later
                                // yields no double values.
                                profileName = baseName;
                                bool isFirst = true;
                                // Values come from the target profile, but the order comes from
                                // the default. Target values 6, 60 and 120 in that order are
                                // appended as their formatted forms joined with "x".
                                foreach (ProfileDim dim in sortedDims.Values)
                                {
                                    if (profile.GetValue(dim) is double)
                                    {
                                        double value = (double)profile.GetValue(dim);
                                        if (!isFirst)
                                        {
                                            profileName += "x";
                                        }
                                        // The formatting follows the default profile's unit, not
                                        // the target's.
                                        if (profileAutoDim.Unit == Unite.SI)
                                        {
                                            profileName += string.Format(Variables.Culture.NumberFormat, "{0}", CCam.CamReel(value, true));
                                        }
                                        else
                                        {
                                            // Non-metric values are formatted by
                                            // ConversionFunctions.SetPiedPouce with Param.UnitRnd.
                                            profileName += string.Format(Variables.Culture.NumberFormat, "{0}", ConversionFunctions.SetPiedPouce(value, 3, Param.UnitRnd));
                                        }
                                        isFirst = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return profileName;
        }

        /// <summary>
        /// Methode qui met a jour le profil a partir d'un profil Cam3D
        /// </summary>
        /// <param name="profile">Profil Cam3D</param>
        public void SetWithCam3D(Profile profile)
        {
            if (profile != null)
            {
                // Goes through the typed setter, so PRF_IMB is recomputed when the category letter
                // changes.
                this.PRF_CAT = (char)profile.GetProfileCategory();
                // The unit is stored as the string "0" for SI and "1" otherwise, unlike the int
                // stored by FromProfileCam.
                this.PRF_UNI = profile.Unit == Unite.SI ? "0" : "1";
                this.PRF_NAM = profile.Name;

                // Only the dimensions each section type carries are written. Every other column
                // keeps whatever it held before, and each value passes through the three-decimal
                // rounding.
                switch (profile.Type)
                {
                    case SectionType.B:
                        B_Profile B = (B_Profile)profile;
                        this.PRF_A = B.A;
                        // For B sections, the single thickness A is copied into both PRF_A and
                        // PRF_E.
                        this.PRF_E = B.A;
                        this.PRF_H = B.H;
                        return;
                    case SectionType.FB:
                        FB_Profile FB = (FB_Profile)profile;
                        this.PRF_A = FB.A;
                        this.PRF_H = FB.H;
                        return;
                    case SectionType.HB:
                        HB_Profile HB = (HB_Profile)profile;
                        this.PRF_H = HB.H;
                        return;
                    case SectionType.BF:
                        BF_Profile BF = (BF_Profile)profile;
                        this.PRF_A = BF.A;
                        this.PRF_B = BF.B;
                        this.PRF_H = BF.H;
                        this.PRF_R = BF.R;
                        this.PRF_C = BF.C;
                        return;
                    case SectionType.C:
                        switch (profile.SubType)
                        {
                            case SectionSubType.C1:
                                C1_Profile C1 = (C1_Profile)profile;
                                this.PRF_A = C1.A;
                                this.PRF_B = C1.B;
                                this.PRF_H = C1.H;
                                this.PRF_R = C1.R;
                                return;
                            case SectionSubType.C2:
                                C2_Profile C2 = (C2_Profile)profile;
                                this.PRF_A = C2.A;
                                this.PRF_B = C2.B;
                                this.PRF_H = C2.H;
                                this.PRF_R = C2.R;
                                this.PRF_C = C2.C;
                                return;
                            case SectionSubType.C3:
                                C3_Profile C3 = (C3_Profile)profile;
                                this.PRF_A = C3.A;
                                this.PRF_B = C3.B;
                                this.PRF_H = C3.H;
                                this.PRF_R = C3.R;
                                this.PRF_C = C3.C;
                                this.PRF_C1 = C3.C1;
                                return;
                            case SectionSubType.C4:
                                C4_Profile C4 = (C4_Profile)profile;
                                this.PRF_A = C4.A;
                                this.PRF_B = C4.B;
                                this.PRF_H = C4.H;
                                this.PRF_R = C4.R;
                                this.PRF_C = C4.C;
                                this.PRF_H1 = C4.H1;
                                this.PRF_B1 = C4.B1;
                                return;
                            default:
                                C_Profile C = (C_Profile)profile;
                                this.PRF_A = C.A;
                                this.PRF_B = C.B;
                                this.PRF_H = C.H;
                                return;
                        }
                    case SectionType.I:
                        switch (profile.SubType)
                        {
                            case SectionSubType.I1:
                                I1_Profile I1 = (I1_Profile)profile;
                                this.PRF_A = I1.A;
                                this.PRF_B = I1.B;
                                this.PRF_E = I1.E;
                                this.PRF_H = I1.H;
                                this.PRF_R = I1.R;
                                return;
                            case SectionSubType.I2:
                                I2_Profile I2 = (I2_Profile)profile;
                                this.PRF_A = I2.A;
                                this.PRF_B = I2.B;
                                this.PRF_E = I2.E;
                                this.PRF_H = I2.H;
                                this.PRF_R = I2.R;
                                this.PRF_R1 = I2.R1;
                                this.PRF_PRC = I2.PRC;
                                return;
                            case SectionSubType.I3:
                                I3_Profile I3 = (I3_Profile)profile;
                                this.PRF_A = I3.A;
                                this.PRF_B = I3.B;
                                this.PRF_E = I3.E;
                                this.PRF_H = I3.H;
                                this.PRF_C = I3.C;
                                this.PRF_C1 = I3.C1;
                                this.PRF_B1 = I3.B1;
                                this.PRF_E1 = I3.E1;
                                return;
                            default:
                                I_Profile I = (I_Profile)profile;
                                this.PRF_A = I.A;
                                this.PRF_B = I.B;
                                this.PRF_E = I.E;
                                this.PRF_H = I.H;
                                return;
                        }
                    case SectionType.L:
                        switch (profile.SubType)
                        {
                            case SectionSubType.L1:
                                L1_Profile L1 = (L1_Profile)profile;
                                this.PRF_A = L1.A;
                                // As with B sections, L1 copies A into PRF_E as well.
                                this.PRF_E = L1.A;
                                this.PRF_B = L1.B;
                                this.PRF_H = L1.H;
                                this.PRF_R = L1.R;
                                this.PRF_R1 = L1.R1;
                                this.PRF_R2 = L1.R2;
                                return;
                            case SectionSubType.L2:
                                L2_Profile L2 = (L2_Profile)profile;
                                this.PRF_A = L2.A;
                                this.PRF_B = L2.B;
                                this.PRF_H = L2.H;
                                this.PRF_R = L2.R;
                                // A 90-degree angle is stored as 0 in PRF_PRC1, which ToCam3D
                                // reads back as 90; any other angle is stored as given.
                                if (L2.Angle == 90.0)
                                {
                                    this.PRF_PRC1 = 0;
                                    return;
                                }
                                this.PRF_PRC1 = L2.Angle;
                                return;
                            default:
                                L_Profile L = (L_Profile)profile;
                                this.PRF_A = L.A;
                                this.PRF_B = L.B;
                                this.PRF_H = L.H;
                                return;
                        }
                    case SectionType.M:
                        M_Profile M = (M_Profile)profile;
                        this.PRF_A = M.A;
                        // M sections also mirror A into PRF_E.
                        this.PRF_E = M.A;
                        this.PRF_B = M.B;
                        this.PRF_H = M.H;
                        this.PRF_R = M.R;
                        return;
                    case SectionType.Plate:
                        Plate_Profile plt = (Plate_Profile)profile;
                        this.PRF_A = plt.A;
                        // Plates mirror their thickness into PRF_E.
                        this.PRF_E = plt.A;
                        return;
                    case SectionType.RO:
                        RO_Profile RO = (RO_Profile)profile;
                        this.PRF_H = RO.H;
                        this.PRF_A = RO.A;
                        return;
                    case SectionType.RU:
                        RU_Profile RU = (RU_Profile)profile;
                        this.PRF_H = RU.H;
                        return;
                    case SectionType.T:
                        switch (profile.SubType)
                        {
                            case SectionSubType.T1:
                                T1_Profile T1 = (T1_Profile)profile;
                                this.PRF_A = T1.A;
                                this.PRF_B = T1.B;
                                this.PRF_E = T1.E;
                                this.PRF_H = T1.H;
                                this.PRF_R = T1.R;
                                return;
                            case SectionSubType.T2:
                                T2_Profile T2 = (T2_Profile)profile;
                                this.PRF_A = T2.A;
                                this.PRF_B = T2.B;
                                this.PRF_E = T2.E;
                                this.PRF_H = T2.H;
                                this.PRF_R = T2.R;
                                this.PRF_R1 = T2.R1;
                                this.PRF_R2 = T2.R2;
                                this.PRF_PRC = T2.PRC;
                                this.PRF_PRC1 = T2.PRC1;
                                return;
                            default:
                                T_Profile T = (T_Profile)profile;
                                this.PRF_A = T.A;
                                this.PRF_B = T.B;
                                this.PRF_E = T.E;
                                this.PRF_H = T.H;
                                return;
                        }
                    case SectionType.U:
                        switch (profile.SubType)
                        {
                            case SectionSubType.U1:
                                U1_Profile U1 = (U1_Profile)profile;
                                this.PRF_A = U1.A;
                                this.PRF_B = U1.B;
                                this.PRF_E = U1.E;
                                this.PRF_H = U1.H;
                                this.PRF_R = U1.R;
                                return;
                            case SectionSubType.U2:
                                U2_Profile U2 = (U2_Profile)profile;
                                this.PRF_A = U2.A;
                                this.PRF_B = U2.B;
                                this.PRF_E = U2.E;
                                this.PRF_H = U2.H;
                                this.PRF_R = U2.R;
                                this.PRF_R1 = U2.R1;
                                this.PRF_PRC = U2.PRC;
                                return;
                            case SectionSubType.U3:
                                U3_Profile U3 = (U3_Profile)profile;
                                this.PRF_A = U3.A;
                                this.PRF_B = U3.B;
                                this.PRF_H = U3.H;
                                this.PRF_R = U3.R;
                                return;
                            default:
                                U_Profile U = (U_Profile)profile;
                                this.PRF_A = U.A;
                                this.PRF_B = U.B;
                                this.PRF_E = U.E;
                                this.PRF_H = U.H;
                                return;
                        }
                    case SectionType.Unknown:
                        // Unknown sections change nothing beyond the category, unit and name
                        // already written above.
                        return;
                    case SectionType.W:
                        W_Profile W = (W_Profile)profile;
                        this.PRF_A = W.A;
                        this.PRF_B = W.B;
                        this.PRF_H = W.H;
                        this.PRF_R = W.R;
                        this.PRF_C = W.C;
                        return;
                    case SectionType.Z:
                        switch (profile.SubType)
                        {
                            case SectionSubType.Z1:
                                Z1_Profile Z1 = (Z1_Profile)profile;
                                this.PRF_A = Z1.A;
                                this.PRF_B = Z1.B;
                                this.PRF_H = Z1.H;
                                this.PRF_E = Z1.E;
                                this.PRF_C = Z1.C;
                                this.PRF_R = Z1.R;
                                this.PRF_R1 = Z1.R1;
                                return;
                            case SectionSubType.Z2:
                                Z2_Profile Z2 = (Z2_Profile)profile;
                                this.PRF_A = Z2.A;
                                this.PRF_B = Z2.B;
                                this.PRF_H = Z2.H;
                                this.PRF_C = Z2.C;
                                this.PRF_R = Z2.R;
                                return;
                            case SectionSubType.Z3:
                                Z3_Profile Z3 = (Z3_Profile)profile;
                                this.PRF_A = Z3.A;
                                this.PRF_B = Z3.B;
                                this.PRF_H = Z3.H;
                                this.PRF_C = Z3.C;
                                this.PRF_R = Z3.R;
                                this.PRF_C1 = Z3.C1;
                                this.PRF_B1 = Z3.B1;
                                return;
                            default:
                                Z_Profile Z = (Z_Profile)profile;
                                this.PRF_A = Z.A;
                                this.PRF_B = Z.B;
                                this.PRF_H = Z.H;
                                this.PRF_E = Z.E;
                                this.PRF_C = Z.C;
                                return;
                        }
                    case SectionType.Custom:
                        Custom_Profile custom = (Custom_Profile)profile;
                        // Custom sections serialize their paths into PRF_GEO, writing an empty
                        // list when there are none. The image is converted to bytes only when
                        // present; otherwise PRF_IMG keeps its previous value.
                        Path3DList paths = new Path3DList();
                        if (custom.Path3D != null && custom.Path3D.Count > 0)
                        {
                            paths.AddRange(custom.Path3D);
                        }
                        this.PRF_GEO = PathSerializer.GetBytesFromPath3DList(paths);
                        if (custom.Image != null)
                        {
                            this.PRF_IMG = (byte[])new ImageConverter().ConvertTo(custom.Image, typeof(byte[]));
                        }
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Methode qui converti un Profile_Row en Profile_Cam3D
        /// </summary>
        /// <returns></returns>
        public ICam3DItem ToCam3D(params object[] args)
        {
            // Conversion des profilés
            string prefix = this["PRF_CAT"].ToString();

            // Prise en compte des profilés dont la categorie est un chiffre
            char[] chars = prefix.ToCharArray();
            // A single-digit category gets ClsConst.Cam3DCategoryPrefix prepended, because enum
            // member names cannot start with a digit and Enum.Parse needs a member name.
            if (chars.Length == 1 && char.IsDigit(chars[0]))
                prefix = ClsConst.Cam3DCategoryPrefix + prefix;

            // One imported category name is mapped to the custom category. Enum.Parse below throws
            // ArgumentException for any text that is not a Profile_Category member.
            if (prefix == ClsConst.DBPrfAutoMetricPrincipleImportedName)
                prefix = ClsConst.DBPrfCustomInFileName;

            // Conversion en categorie
            Profile_Category prfCat = (Profile_Category)Enum.Parse(typeof(Profile_Category), prefix);

            // Suivant la categorie, initialisation du type de profile
            switch (prfCat)
            {
                case (Profile_Category)'R':
                    Plate_Profile plt = new Plate_Profile();
                    this.Setup(plt);
                    plt.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    return plt;
                case (Profile_Category)'5':
                    Plate1_Profile plt1 = new Plate1_Profile();
                    this.Setup(plt1);
                    plt1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    plt1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    return plt1;
                case (Profile_Category)'6':
                    Plate2_Profile plt2 = new Plate2_Profile();
                    this.Setup(plt2);
                    plt2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    plt2.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    plt2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    plt2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    return plt2;
                case (Profile_Category)'7':
                    FB_Profile FB = new FB_Profile();
                    this.Setup(FB);
                    FB.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    FB.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    return FB;
                case (Profile_Category)'8':
                    HB_Profile HB = new HB_Profile();
                    this.Setup(HB);
                    HB.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    return HB;
                case (Profile_Category)'9':
                    Custom_Profile custom = new Custom_Profile();
                    this.Setup(custom);
                    // Geometry is deserialized only when PRF_GEO holds data; otherwise the custom
                    // profile keeps its default path list.
                    if (ConversionFunctions.IsNullOrDbNull(this["PRF_GEO"]) == false)
                    {
                        custom.Path3D = (List<Path3D>)PathSerializer.GetPath3DListFromBytes((byte[])this["PRF_GEO"]);
                    }
                    return custom;
                case (Profile_Category)'C':
                    I1_Profile I1 = new I1_Profile();
                    this.Setup(I1);
                    I1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    I1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    I1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    I1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    I1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return I1;
                case (Profile_Category)'B':
                    I2_Profile I2 = new I2_Profile();
                    this.Setup(I2);
                    I2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    I2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    I2.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    I2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    I2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    I2.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    I2.PRC = ConversionFunctions.ToDouble(this["PRF_PRC"]);
                    return I2;
                case (Profile_Category)'P':
                    I3_Profile I3 = new I3_Profile();
                    this.Setup(I3);
                    I3.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    I3.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    I3.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    I3.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    I3.B1 = ConversionFunctions.ToDouble(this["PRF_B1"]);
                    I3.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    I3.C1 = ConversionFunctions.ToDouble(this["PRF_C1"]);
                    I3.E1 = ConversionFunctions.ToDouble(this["PRF_E1"]);
                    return I3;
                case (Profile_Category)'D':
                    L1_Profile L1 = new L1_Profile();
                    this.Setup(L1);
                    L1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    L1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    L1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    L1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    L1.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    L1.R2 = ConversionFunctions.ToDouble(this["PRF_R2"]);
                    return L1;
                case (Profile_Category)'L':
                    L2_Profile L2 = new L2_Profile();
                    this.Setup(L2);
                    L2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    L2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    L2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    L2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    double PrfPrc1 = ConversionFunctions.ToDouble(this["PRF_PRC1"]);
                    // A stored 0 stands for a right angle, so the L2 shape receives 90; this is
                    // the reverse of the mapping in SetWithCam3D.
                    if (PrfPrc1 == 0.0)
                    {
                        L2.Angle = 90.0;
                    }
                    else
                    {
                        L2.Angle = PrfPrc1;
                    }
                    return L2;
                case (Profile_Category)'A':
                    U2_Profile U2 = new U2_Profile();
                    this.Setup(U2);
                    U2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    U2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    U2.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    U2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    U2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    U2.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    U2.PRC = ConversionFunctions.ToDouble(this["PRF_PRC"]);
                    return U2;
                case (Profile_Category)'T':
                    U1_Profile U1 = new U1_Profile();
                    this.Setup(U1);
                    U1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    U1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    U1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    U1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    U1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return U1;
                case (Profile_Category)'N':
                    U3_Profile U3 = new U3_Profile();
                    this.Setup(U3);
                    U3.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    U3.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    // For U3 shapes, E is taken from PRF_A, not PRF_E.
                    U3.E = ConversionFunctions.ToDouble(this["PRF_A"]);
                    U3.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    U3.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return U3;
                case (Profile_Category)'Y':
                    B_Profile B = new B_Profile();
                    this.Setup(B);
                    B.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    B.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    return B;
                case (Profile_Category)'E':
                    M_Profile M = new M_Profile();
                    this.Setup(M);
                    M.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    M.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    M.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    M.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return M;
                case (Profile_Category)'G':
                    RU_Profile RU = new RU_Profile();
                    this.Setup(RU);
                    RU.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    return RU;
                case (Profile_Category)'F':
                    RO_Profile RO = new RO_Profile();
                    this.Setup(RO);
                    RO.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    RO.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    return RO;
                case (Profile_Category)'Z':
                    T1_Profile T1 = new T1_Profile();
                    this.Setup(T1);
                    T1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    T1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    T1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    T1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    T1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return T1;
                case (Profile_Category)'U':
                    T2_Profile T2 = new T2_Profile();
                    this.Setup(T2);
                    T2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    T2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    T2.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    T2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    T2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    T2.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    T2.R2 = ConversionFunctions.ToDouble(this["PRF_R2"]);
                    T2.PRC = ConversionFunctions.ToDouble(this["PRF_PRC"]);
                    T2.PRC1 = ConversionFunctions.ToDouble(this["PRF_PRC1"]);
                    return T2;
                case (Profile_Category)'M':
                    C2_Profile C2 = new C2_Profile();
                    this.Setup(C2);
                    C2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    C2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    C2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    C2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    C2.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    return C2;
                case (Profile_Category)'4':
                    C3_Profile C3 = new C3_Profile();
                    this.Setup(C3);
                    C3.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    C3.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    C3.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    C3.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    C3.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    C3.C1 = ConversionFunctions.ToDouble(this["PRF_C1"]);
                    return C3;
                case (Profile_Category)'3':
                    C4_Profile C4 = new C4_Profile();
                    this.Setup(C4);
                    C4.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    C4.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    C4.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    C4.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    C4.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    C4.H1 = ConversionFunctions.ToDouble(this["PRF_H1"]);
                    C4.B1 = ConversionFunctions.ToDouble(this["PRF_B1"]);
                    return C4;
                case (Profile_Category)'I':
                    W_Profile W = new W_Profile();
                    this.Setup(W);
                    W.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    W.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    W.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    W.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    W.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    return W;
                case (Profile_Category)'1':
                    BF_Profile BF = new BF_Profile();
                    this.Setup(BF);
                    BF.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    BF.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    BF.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    BF.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    BF.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    return BF;
                case (Profile_Category)'V':
                    Z1_Profile Z1 = new Z1_Profile();
                    this.Setup(Z1);
                    Z1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    Z1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    Z1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    Z1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    // For Z1 shapes, C is taken from PRF_B.
                    Z1.C = ConversionFunctions.ToDouble(this["PRF_B"]);
                    Z1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    Z1.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    return Z1;
                case (Profile_Category)'O':
                    Z2_Profile Z2 = new Z2_Profile();
                    this.Setup(Z2);
                    Z2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    Z2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    Z2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    // For Z2 shapes, E is taken from PRF_A.
                    Z2.E = ConversionFunctions.ToDouble(this["PRF_A"]);
                    Z2.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    Z2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    return Z2;
                case (Profile_Category)'2':
                    Z3_Profile Z3 = new Z3_Profile();
                    this.Setup(Z3);
                    Z3.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    Z3.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    Z3.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    // For Z3 shapes, E is taken from PRF_A.
                    Z3.E = ConversionFunctions.ToDouble(this["PRF_A"]);
                    Z3.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    Z3.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    Z3.C1 = ConversionFunctions.ToDouble(this["PRF_C1"]);
                    Z3.B1 = ConversionFunctions.ToDouble(this["PRF_B1"]);
                    return Z3;
                case (Profile_Category)'J':
                    E1_Profile E1 = new E1_Profile();
                    this.Setup(E1);
                    E1.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    E1.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    E1.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    E1.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    E1.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    E1.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    E1.E1 = ConversionFunctions.ToDouble(this["PRF_E1"]);
                    return E1;
                case (Profile_Category)'K':
                    E2_Profile E2 = new E2_Profile();
                    this.Setup(E2);
                    E2.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    E2.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    E2.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    E2.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    E2.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    E2.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    E2.C1 = ConversionFunctions.ToDouble(this["PRF_C1"]);
                    E2.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    return E2;
                case (Profile_Category)'W':
                    E3_Profile E3 = new E3_Profile();
                    this.Setup(E3);
                    E3.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    E3.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    E3.C = ConversionFunctions.ToDouble(this["PRF_C"]);
                    E3.A = ConversionFunctions.ToDouble(this["PRF_A"]);
                    E3.E = ConversionFunctions.ToDouble(this["PRF_E"]);
                    E3.R = ConversionFunctions.ToDouble(this["PRF_R"]);
                    E3.R1 = ConversionFunctions.ToDouble(this["PRF_R1"]);
                    return E3;
                default:
                    // Any other parsed category becomes an UnknownProfile that carries only B and
                    // H besides the common data.
                    UnknownProfile none = new UnknownProfile();
                    this.Setup(none);
                    none.B = ConversionFunctions.ToDouble(this["PRF_B"]);
                    none.H = ConversionFunctions.ToDouble(this["PRF_H"]);
                    return none;
            }
        }

        /// <summary>
        /// Methode qui définie les bases du profil converti
        /// </summary>
        /// <param name="profile"></param>
        private void Setup(Profile profile)
        {
            profile.Name = this["PRF_NAM"].ToString();
            profile.Description = this["PRF_DES"].ToString();
            profile.Unit = (Unite)this["PRF_UNI"].ToInt32(0);
            profile.Section = this["PRF_SEC"].ToDouble(0);
        }


        #region "Implementation ProfileDim"
        Profile_Category IProfileDim.Category
        {
            // Reads through GetCategory, so an empty category gives a space. Writes a
            // one-character string through PRF_CAT, which runs its change handling.
            get { return GetCategory(); }
            set { this.PRF_CAT = ((char)value).ToString(); }
        }

        Unite IProfileDim.Unit
        {
            // Reads the unit as an enum; writes it as an int, the same form used by
            // SetDefaultValue.
            get { return this.PRF_UNI.ToEnumType<Unite>(); }
            set { this.PRF_UNI = (int)value; }
        }

        double IProfileDim.H { get { return this.PRF_H.ToDouble(); } set { this.PRF_H = value.ToDouble(); } }
        double IProfileDim.B { get { return this.PRF_B.ToDouble(); } set { this.PRF_B = value.ToDouble(); } }
        double IProfileDim.C { get { return this.PRF_C.ToDouble(); } set { this.PRF_C = value.ToDouble(); } }
        double IProfileDim.A { get { return this.PRF_A.ToDouble(); } set { this.PRF_A = value.ToDouble(); } }
        double IProfileDim.E { get { return this.PRF_E.ToDouble(); } set { this.PRF_E = value.ToDouble(); } }
        double IProfileDim.R { get { return this.PRF_R.ToDouble(); } set { this.PRF_R = value.ToDouble(); } }
        double IProfileDim.H1 { get { return this.PRF_H1.ToDouble(); } set { this.PRF_H1 = value.ToDouble(); } }
        double IProfileDim.B1 { get { return this.PRF_B1.ToDouble(); } set { this.PRF_B1 = value.ToDouble(); } }
        double IProfileDim.C1 { get { return this.PRF_C1.ToDouble(); } set { this.PRF_C1 = value.ToDouble(); } }
        double IProfileDim.A1 { get { return this.PRF_A1.ToDouble(); } set { this.PRF_A1 = value.ToDouble(); } }
        double IProfileDim.E1 { get { return this.PRF_E1.ToDouble(); } set { this.PRF_E1 = value.ToDouble(); } }
        double IProfileDim.R1 { get { return this.PRF_R1.ToDouble(); } set { this.PRF_R1 = value.ToDouble(); } }
        double IProfileDim.R2 { get { return this.PRF_R2.ToDouble(); } set { this.PRF_R2 = value.ToDouble(); } }
        double IProfileDim.EX { get { return this.PRF_EX.ToDouble(); } set { this.PRF_EX = value.ToDouble(); } }
        double IProfileDim.EY { get { return this.PRF_EY.ToDouble(); } set { this.PRF_EY = value.ToDouble(); } }
        double IProfileDim.TR { get { return this.PRF_TR.ToDouble(); } set { this.PRF_TR = value.ToDouble(); } }
        double IProfileDim.TR1 { get { return this.PRF_TR1.ToDouble(); } set { this.PRF_TR1 = value.ToDouble(); } }
        double IProfileDim.PRC { get { return this.PRF_PRC.ToDouble(); } set { this.PRF_PRC = value.ToDouble(); } }
        double IProfileDim.PRC1 { get { return this.PRF_PRC1.ToDouble(); } set { this.PRF_PRC1 = value.ToDouble(); } }
        
        byte[] IProfileDim.GEO
        {
            get 
            {
                // Returns the bytes only when PRF_GEO really holds a byte array; null, DBNull or
                // any other type gives null.
                if ((this.PRF_GEO != null) && (this.PRF_GEO != DBNull.Value) && (this.PRF_GEO as byte[] != null))
                {
                    return this.PRF_GEO as byte[]; 
                }
                return null;
            }
            // The setter stores the array as given, so assigning null writes null into the column
            // rather than DBNull.
            set { this.PRF_GEO = value; }
        }
        byte[] IProfileDim.IMG
        {
            get
            {
                // Same rule as GEO: only a byte array is returned, and any other content gives
                // null.
                if ((this.PRF_IMG != null) && (this.PRF_IMG != DBNull.Value) && (this.PRF_IMG as byte[] != null))
                {
                    return this.PRF_IMG as byte[];
                }
                return null;
            }
            set { this.PRF_IMG = value; }
        }

        #endregion
    }
}
