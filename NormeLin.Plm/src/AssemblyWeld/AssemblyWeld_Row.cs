/*
 * Maps one database row describing a weld between two pieces of an assembly to and from an
 * AssemblyWeld object. Each column is exposed as an untyped property over the base Row indexer,
 * and some enum-valued columns also get an int view. SetDefaultValue seeds a new row. SetFromCAM3D
 * copies a weld's lines, shape, tail, part ids and serialized paths into the columns, and ToCam3D
 * parses them back into a fresh AssemblyWeld, optionally renumbering part and item ids against
 * pieces and keyrings tables passed in its arguments. UpdateLengthAndNumbers derives the welded
 * length and segment count from the above- and below-line shape settings, and can write the
 * computed increment count back into the row.
 */
using Core = ValvoNia;
namespace NormeLin.Plm.AssemblyWeld
{
    using System.ComponentModel;
    using System.Diagnostics;

    using Core.Cad.Cam3D;
    using Core.Cad.Cam3D.ProjectStructure;
    using Core.Cad.Cam3D.Toolings;
    using Core.Cad.Geometry;

    using Core.Base;
    using Core.Base.Extensions;
    using Core.Base.Tools;

    using System;
    using System.Data;
    using System.Linq;
    using Assembly;

    using Core.Cad.Geometry.Geometry3D;

    [DebuggerDisplay("ASS_ID={this.ASS_ID}, ABT_ORD={this.ABT_ORD}, PCE_ID1={this.PCE_ID1}, KEYRI_ID1={this.KEYRI_ID1}, PCE_ID2={this.PCE_ID2}, KEYRI_ID2={this.KEYRI_ID2}")]
    public class AssemblyWeld_Row : Row, SOLVEVAN_Cam3DItem, IWeldDetails, INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Wraps an existing DataRow, so the properties read and write that row's columns.
        /// </summary>
        public AssemblyWeld_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Builds the row from a DataTable; what the base Row does with the table is decided there.
        /// </summary>
        public AssemblyWeld_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
        #region   actual columns
        /// <summary>
        /// Raw column accessors carry no conversion or validation; whatever is assigned is stored
        /// as given, including enum values or DBNull.
        /// </summary>
        public object ASS_ID
        {
            get { return this["ASS_ID"]; }
            set { this["ASS_ID"] = value; }
        }

        public object ABT_ORD
        {
            get { return this["ABT_ORD"]; }
            set { this["ABT_ORD"] = value; }
        }

          public object PCE_ID1
        {
            get { return this["PCE_ID1"]; }
            set { this["PCE_ID1"] = value; }
        }

        public object KEYRI_ID1
        {
            get { return this["KEYRI_ID1"]; }
            set { this["KEYRI_ID1"] = value; }
        }
        
        public object PCE_NAM1
        {
            get { return this["PCE_NAM1"]; }
            set { this["PCE_NAM1"] = value; }
        }

        /// <summary>
        /// No setter is defined, so neither SetDefaultValue nor SetFromCAM3D touches this column;
        /// it holds whatever the row was loaded with.
        /// </summary>
        public object PCE_SRC1
        {
            get { return this["PCE_SRC1"]; }
        }

        public object KEYRI_MAT1
        {
            get { return this["KEYRI_MAT1"]; }
            set { this["KEYRI_MAT1"] = value; }
        }

        public object PCE_ID2
        {
            get { return this["PCE_ID2"]; }
            set { this["PCE_ID2"] = value; }
        }

        public object KEYRI_ID2
        {
            get { return this["KEYRI_ID2"]; }
            set { this["KEYRI_ID2"] = value; }
        }

        public object PCE_NAM2
        {
            get { return this["PCE_NAM2"]; }
            set { this["PCE_NAM2"] = value; }
        }

        /// <summary>
        /// Read-only like PCE_SRC1; its value comes only from the row as loaded.
        /// </summary>
        public object PCE_SRC2
        {
            get { return this["PCE_SRC2"]; }
        }

        public object KEYRI_MAT2
        {
            get { return this["KEYRI_MAT2"]; }
            set { this["KEYRI_MAT2"] = value; }
        }

        /// <summary>
        /// Total weld length; UpdateLengthAndNumbers measures every increment and continuous run
        /// against it.
        /// </summary>
        public object ASW_LENGTH
        {
            get { return this["ASW_LENGTH"]; }
            set { this["ASW_LENGTH"] = value; }
        }
        public object ASW_AROUND
        {
            get { return this["ASW_AROUND"]; }
            set { this["ASW_AROUND"] = value; }
        }
        public object ASW_SHOP
        {
            get { return this["ASW_SHOP"]; }
            set { this["ASW_SHOP"] = value; }
        }
        #region Above Line Fields
        public object ASW_ABV_PREFIX
        {
            get { return this["ASW_ABV_PREFIX"]; }
            set { this["ASW_ABV_PREFIX"] = value; }
        }
        public object ASW_ABV_TYPE
        {
            get { return this["ASW_ABV_TYPE"]; }
            set { this["ASW_ABV_TYPE"] = value; }
        }
        public object ASW_ABV_SIZE
        {
            get { return this["ASW_ABV_SIZE"]; }
            set { this["ASW_ABV_SIZE"] = value; }
        }
        public object ASW_ABV_ANGLE
        {
            get { return this["ASW_ABV_ANGLE"]; }
            set { this["ASW_ABV_ANGLE"] = value; }
        }
        public object ASW_ABV_CONTOUR
        {
            get { return this["ASW_ABV_CONTOUR"]; }
            set { this["ASW_ABV_CONTOUR"] = value; }
        }
        /// <summary>
        /// The getter converts the stored value with ToInt32, while the setter stores a boxed int
        /// rather than the enum, so the column can hold either form. ToCam3D copes with both
        /// because Enum.Parse accepts a name such as "None" or a numeric string such as "0".
        /// </summary>
        public int ASW_ABV_CONTOUR_Int
        {
            get { return ASW_ABV_CONTOUR.ToInt32(); }
            set { this.ASW_ABV_CONTOUR = value; }
        }
        public object ASW_ABV_FINISH
        {
            get { return this["ASW_ABV_FINISH"]; }
            set { this["ASW_ABV_FINISH"] = value; }
        }
        public int ASW_ABV_FINISH_Int
        {
            get { return ASW_ABV_FINISH.ToInt32(); }
            set { this.ASW_ABV_FINISH = value; }
        }
        public object ASW_ABV_ROOT
        {
            get { return this["ASW_ABV_ROOT"]; }
            set { this["ASW_ABV_ROOT"] = value; }
        }
        public object ASW_ABV_EFFTHROAT
        {
            get { return this["ASW_ABV_EFFTHROAT"]; }
            set { this["ASW_ABV_EFFTHROAT"] = value; }
        }
        public object ASW_ABV_OPENING
        {
            get { return this["ASW_ABV_OPENING"]; }
            set { this["ASW_ABV_OPENING"] = value; }
        }
        #endregion
        #region Below Line Fields
        public object ASW_BLW_PREFIX
        {
            get { return this["ASW_BLW_PREFIX"]; }
            set { this["ASW_BLW_PREFIX"] = value; }
        }
        public object ASW_BLW_TYPE
        {
            get { return this["ASW_BLW_TYPE"]; }
            set { this["ASW_BLW_TYPE"] = value; }
        }
        public object ASW_BLW_SIZE
        {
            get { return this["ASW_BLW_SIZE"]; }
            set { this["ASW_BLW_SIZE"] = value; }
        }
        public object ASW_BLW_ANGLE
        {
            get { return this["ASW_BLW_ANGLE"]; }
            set { this["ASW_BLW_ANGLE"] = value; }
        }
        public object ASW_BLW_CONTOUR
        {
            get { return this["ASW_BLW_CONTOUR"]; }
            set { this["ASW_BLW_CONTOUR"] = value; }
        }
        /// <summary>
        /// Same int view as the above-line contour, for the below-line column.
        /// </summary>
        public int ASW_BLW_CONTOUR_Int
        {
            get { return ASW_BLW_CONTOUR.ToInt32(); }
            set { this.ASW_BLW_CONTOUR = value; }
        }
        public object ASW_BLW_FINISH
        {
            get { return this["ASW_BLW_FINISH"]; }
            set { this["ASW_BLW_FINISH"] = value; }
        }
        public int ASW_BLW_FINISH_Int
        {
            get { return ASW_BLW_FINISH.ToInt32(); }
            set { this.ASW_BLW_FINISH = value; }
        }
        public object ASW_BLW_ROOT
        {
            get { return this["ASW_BLW_ROOT"]; }
            set { this["ASW_BLW_ROOT"] = value; }
        }
        public object ASW_BLW_EFFTHROAT
        {
            get { return this["ASW_BLW_EFFTHROAT"]; }
            set { this["ASW_BLW_EFFTHROAT"] = value; }
        }
        public object ASW_BLW_OPENING
        {
            get { return this["ASW_BLW_OPENING"]; }
            set { this["ASW_BLW_OPENING"] = value; }
        }
        #endregion
        #region Shape Fields
        public object ASW_SHAPE
        {
            get { return this["ASW_SHAPE"]; }
            set { this["ASW_SHAPE"] = value; }
        }
        /// <summary>
        /// Int view of the shape; UpdateLengthAndNumbers compares ASW_SHAPE.ToInt32() against
        /// AssemblyWeldShape.Chain, so the stored form only needs to convert to the right number.
        /// </summary>
        public int ASW_SHAPE_Int
        {
            get { return ASW_SHAPE.ToInt32(); }
            set { this.ASW_SHAPE = value; }
        }
        /// <summary>
        /// Increment count for the above side. A value of 0 lets UpdateLengthAndNumbers fill it in
        /// with the count it computes.
        /// </summary>
        public object ASW_ABV_NBINCR
        {
            get { return this["ASW_ABV_NBINCR"]; }
            set { this["ASW_ABV_NBINCR"] = value; }
        }
        public object ASW_ABV_LENGTH
        {
            get { return this["ASW_ABV_LENGTH"]; }
            set { this["ASW_ABV_LENGTH"] = value; }
        }
        public object ASW_ABV_PITCH
        {
            get { return this["ASW_ABV_PITCH"]; }
            set { this["ASW_ABV_PITCH"] = value; }
        }
        public object ASW_BLW_NBINCR
        {
            get { return this["ASW_BLW_NBINCR"]; }
            set { this["ASW_BLW_NBINCR"] = value; }
        }
        public object ASW_BLW_LENGTH
        {
            get { return this["ASW_BLW_LENGTH"]; }
            set { this["ASW_BLW_LENGTH"] = value; }
        }
        public object ASW_BLW_PITCH
        {
            get { return this["ASW_BLW_PITCH"]; }
            set { this["ASW_BLW_PITCH"] = value; }
        }
        #endregion
        #region Tail Fields
        /// <summary>
        /// ToCam3D falls back to AssemblyWeldNdtInspection.None when this column is null or DBNull,
        /// so it may be left empty.
        /// </summary>
        public object ASW_NDT_INSPECT
        {
            get { return this["ASW_NDT_INSPECT"]; }
            set { this["ASW_NDT_INSPECT"] = value; }
        }
        public int ASW_NDT_INSPECT_Int
        {
            get { return ASW_NDT_INSPECT.ToInt32(); }
            set { this.ASW_NDT_INSPECT = value; }
        }
        /// <summary>
        /// SetDefaultValue stores a plain 0 here rather than an enum member, and ToCam3D parses it
        /// into AssemblyWeldProcess when it is not null or DBNull.
        /// </summary>
        public object ASW_PROCESS
        {
            get { return this["ASW_PROCESS"]; }
            set { this["ASW_PROCESS"] = value; }
        }
        public int ASW_PROCESS_Int
        {
            get { return ASW_PROCESS.ToInt32(); }
            set { this.ASW_PROCESS = value; }
        }
        public object ASW_REF_TEXT
        {
            get { return this["ASW_REF_TEXT"]; }
            set { this["ASW_REF_TEXT"] = value; }
        }
        #endregion
        /// <summary>
        /// Bytes produced by PathSerializer.GetBytesFromPath3D; ToCam3D casts the column to byte[]
        /// unless it is null or DBNull, so any other type stored here fails at that cast.
        /// </summary>
        public object ASW_ABV_GEO
        {
            get { return this["ASW_ABV_GEO"]; }
            set { this["ASW_ABV_GEO"] = value; }
        }
        public object ASW_BLW_GEO
        {
            get { return this["ASW_BLW_GEO"]; }
            set { this["ASW_BLW_GEO"] = value; }
        }
        /// <summary>
        /// Must hold a ToolingStatus name or number, because ToCam3D parses it with Enum.Parse and
        /// has no fallback.
        /// </summary>
        public object ASW_STATUS
        {
            get { return this["ASW_STATUS"]; }
            set { this["ASW_STATUS"] = value; }
        }
        #endregion
        #region Extra fields
        public object ASW_SYMBOL
        {
            get { return this["ASW_SYMBOL"]; }
            set { this["ASW_SYMBOL"] = value; }
        }

        /// <summary>
        /// The property name differs from its column: reads and writes go to PCE_UNI_SYM1.
        /// </summary>
        public object PCE_UNI1
        {
            get { return this["PCE_UNI_SYM1"]; }
            set { this["PCE_UNI_SYM1"] = value; }
        }
        #endregion
        #region Default Values
        /// <summary>
        /// Seeds every weld column except ASS_ID, the piece ids and the item ids, which keep
        /// whatever the row already holds. ABT_ORD starts at -1, ASW_SHOP at true and ASW_STATUS at
        /// Scheduled. The geometry, symbol and material columns get null rather than DBNull.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.ABT_ORD = -1;
            this.ASW_LENGTH = 0;
            this.ASW_AROUND = false;
            this.ASW_SHOP = true;
            this.ASW_ABV_PREFIX = string.Empty;
            this.ASW_ABV_TYPE = AssemblyWeldType.None;
            this.ASW_ABV_SIZE = 0;
            this.ASW_ABV_ANGLE = 0;
            this.ASW_ABV_CONTOUR = AssemblyWeldContour.None;
            this.ASW_ABV_FINISH = AssemblyWeldFinish.None;
            this.ASW_ABV_ROOT = 0;
            this.ASW_ABV_EFFTHROAT = 0;
            this.ASW_ABV_OPENING = 0;
            this.ASW_BLW_PREFIX = string.Empty;
            this.ASW_BLW_TYPE = AssemblyWeldType.None;
            this.ASW_BLW_SIZE = 0;
            this.ASW_BLW_ANGLE = 0;
            this.ASW_BLW_CONTOUR = AssemblyWeldContour.None;
            this.ASW_BLW_FINISH = AssemblyWeldFinish.None;
            this.ASW_BLW_ROOT = 0;
            this.ASW_BLW_EFFTHROAT = 0;
            this.ASW_BLW_OPENING = 0;
            this.ASW_SHAPE = AssemblyWeldShape.None;
            this.ASW_ABV_NBINCR = 0;
            this.ASW_ABV_LENGTH = 0;
            this.ASW_ABV_PITCH = 0;
            this.ASW_BLW_NBINCR = 0;
            this.ASW_BLW_LENGTH = 0;
            this.ASW_BLW_PITCH = 0;
            this.ASW_NDT_INSPECT = AssemblyWeldNdtInspection.None;
            this.ASW_PROCESS = 0;
            this.ASW_REF_TEXT = string.Empty;
            this.ASW_ABV_GEO = null;
            this.ASW_BLW_GEO = null;
            this.ASW_STATUS = ToolingStatus.Scheduled;
            this.ASW_SYMBOL = null;
            this.PCE_NAM1 = string.Empty;
            this.KEYRI_MAT1 = null;
            this.PCE_NAM2 = string.Empty;
            this.KEYRI_MAT2 = null;
        } 
        #endregion
        #region Public Methods
        /// <summary>
        /// Adds each active side's welded length and segment count, and returns the sums through
        /// the out parameters. A side is active only when its type is set, is not None and its size
        /// is positive. An active side with a positive increment length and pitch, and an increment
        /// length below ASW_LENGTH, is treated as intermittent. Any other active side counts as one
        /// continuous run of ASW_LENGTH. The method can also write ASW_ABV_NBINCR and
        /// ASW_BLW_NBINCR, so calling it may modify the row.
        /// </summary>
        public void UpdateLengthAndNumbers(out double totalLength, out int totalNumber)
        {
            // Per-side counters; totalLength is shared and accumulates across both sides.
            int aboveNumbs = 0;
            int belowNumbs = 0;
            totalLength = 0;

            // The IsNullOrDbNull check runs first, so a missing type skips the side entirely
            // instead of reaching ToInt32.
            if (!this.ASW_ABV_TYPE.IsNullOrDbNull() && this.ASW_ABV_TYPE.ToInt32() != (int)AssemblyWeldType.None && this.ASW_ABV_SIZE.ToDouble() > 0.0)
            {
                // Intermittent case. An increment length of 0, a pitch of 0, or an increment at
                // least as long as the weld all fall through to the continuous branch at the end.
                if (this.ASW_ABV_LENGTH.ToDouble() > 0.0 && this.ASW_ABV_PITCH.ToDouble() > 0.0 && this.ASW_ABV_LENGTH.ToDouble() < this.ASW_LENGTH.ToDouble())
                {
                    // For a chain, when this side's increment is longer than the below side's
                    // pitch and the below side is itself active, the above side counts as a single
                    // segment covering the whole ASW_LENGTH instead of separate increments.
                    if (this.ASW_SHAPE.ToInt32() == (int)AssemblyWeldShape.Chain && this.ASW_ABV_LENGTH.ToDouble() > this.ASW_BLW_PITCH.ToDouble() && this.ASW_BLW_TYPE.ToInt32() != (int)AssemblyWeldType.None && this.ASW_BLW_SIZE.ToDouble() > 0.0)
                    {
                        totalLength += this.ASW_LENGTH.ToDouble();
                        aboveNumbs++;
                    }
                    else
                    {
                        // A stored increment count is trusted only if it is positive and its
                        // increments plus pitches fit in ASW_LENGTH. Example: NBINCR 2, length 30,
                        // pitch 20 gives 2 × 50 = 100, which is ≤ 100, so this adds 60 and 2
                        // segments. The > 0 test is needed because a count of 0 makes the product
                        // 0 and would otherwise pass.
                        if (this.ASW_ABV_NBINCR.ToInt32() * (this.ASW_ABV_LENGTH.ToDouble() + this.ASW_ABV_PITCH.ToDouble()) <= this.ASW_LENGTH.ToDouble() && this.ASW_ABV_NBINCR.ToInt32() > 0)
                        {
                            totalLength += this.ASW_ABV_NBINCR.ToInt32() * this.ASW_ABV_LENGTH.ToDouble();
                            aboveNumbs += this.ASW_ABV_NBINCR.ToInt32();
                        }
                        else
                        {
                            // Fallback that lays increments out from the start. Each pass consumes
                            // one increment plus one pitch. Example: ASW_LENGTH 110, length 30,
                            // pitch 20. Pass one adds 30 and leaves 60, pass two adds 30 and
                            // leaves 10, then 10 − 30 < 0 stops the loop.
                            double theLength = this.ASW_LENGTH.ToDouble();
                            while (theLength - this.ASW_ABV_LENGTH.ToDouble() >= 0.0)
                            {
                                totalLength += this.ASW_ABV_LENGTH.ToDouble();
                                theLength -= (this.ASW_ABV_LENGTH.ToDouble() + this.ASW_ABV_PITCH.ToDouble());
                                aboveNumbs++;
                            }
                            // A positive leftover shorter than one increment counts as one more
                            // partial segment. In the 110 example the 10 left over is added,
                            // giving 70 and 3 segments. A leftover of exactly 0, or a negative one
                            // after subtracting a pitch, adds nothing.
                            if (theLength > 0)
                            {
                                totalLength += theLength;
                                aboveNumbs++;
                            }

                            // The computed count is stored only when the column holds 0. A nonzero
                            // count that failed the fit test above is left unchanged.
                            if ((this.ASW_ABV_NBINCR.ToInt32() == 0))
                            {
                                this.ASW_ABV_NBINCR = aboveNumbs;
                            }
                        }
                    }
                }
                else
                {
                    // Continuous above-line weld: the full ASW_LENGTH as one segment.
                    totalLength += this.ASW_LENGTH.ToDouble();
                    aboveNumbs++;
                }
            }

            // The below side follows the same rules as the above side, with the roles of the two
            // sides swapped in the chain test.
            if (!this.ASW_BLW_TYPE.IsNullOrDbNull() && this.ASW_BLW_TYPE.ToInt32() != (int)AssemblyWeldType.None && this.ASW_BLW_SIZE.ToDouble() > 0.0)
            {
                if (this.ASW_BLW_LENGTH.ToDouble() > 0.0 && this.ASW_BLW_PITCH.ToDouble() > 0.0 && this.ASW_BLW_LENGTH.ToDouble() < this.ASW_LENGTH.ToDouble())
                {
                    // Mirror of the above-side chain test: the below increment is compared with
                    // the above side's pitch, and the above side must be active.
                    if (this.ASW_SHAPE.ToInt32() == (int)AssemblyWeldShape.Chain && this.ASW_BLW_LENGTH.ToDouble() > this.ASW_ABV_PITCH.ToDouble() && this.ASW_ABV_TYPE.ToInt32() != (int)AssemblyWeldType.None && this.ASW_ABV_SIZE.ToDouble() > 0.0)
                    {
                        totalLength += this.ASW_LENGTH.ToDouble();
                        belowNumbs++;
                    }
                    else
                    {
                        if (ASW_BLW_NBINCR.ToInt32() * (this.ASW_BLW_LENGTH.ToDouble() + this.ASW_BLW_PITCH.ToDouble()) <= this.ASW_LENGTH.ToDouble() && ASW_BLW_NBINCR.ToInt32() > 0)
                        {
                            belowNumbs += ASW_BLW_NBINCR.ToInt32();
                            totalLength += ASW_BLW_NBINCR.ToInt32() * this.ASW_BLW_LENGTH.ToDouble();
                        }
                        else
                        {
                            // Walk for the below side. For a chain it starts one below-side pitch
                            // in, so the first increment is offset from the start. Example:
                            // ASW_LENGTH 100, length 30, pitch 20 leaves 80. Pass one adds 30 and
                            // leaves 30, pass two adds 30 and leaves −20. The loop then stops, and
                            // since nothing positive is left, the total is 60 in 2 segments.
                            double theLength = this.ASW_LENGTH.ToDouble();
                            if (ASW_SHAPE.ToInt32() == (int)AssemblyWeldShape.Chain)
                            {
                                theLength -= this.ASW_BLW_PITCH.ToDouble();
                            }
                            while (theLength - this.ASW_BLW_LENGTH.ToDouble() >= 0.0)
                            {
                                totalLength += this.ASW_BLW_LENGTH.ToDouble();
                                theLength -= (this.ASW_BLW_LENGTH.ToDouble() + this.ASW_BLW_PITCH.ToDouble());
                                belowNumbs++;
                            }
                            if (theLength > 0.0)
                            {
                                totalLength += theLength;
                                belowNumbs++;
                            }

                            // As on the above side, the computed count is written back only over a
                            // 0.
                            if ((ASW_BLW_NBINCR.ToInt32() == 0))
                            {
                                ASW_BLW_NBINCR = belowNumbs;
                            }
                        }
                    }
                }
                else
                {
                    totalLength += this.ASW_LENGTH.ToDouble();
                    belowNumbs++;
                }
            }
            // The segment count covers both sides, so a double-sided continuous weld gives 2.
            totalNumber = aboveNumbs + belowNumbs;
        } 
        #endregion

        #region Set
        /// <summary>
        /// Copies an AssemblyWeld into this row and ties it to assRow's ASS_ID. The above line,
        /// below line, shape lines and tail are copied only when present, so when a section is null
        /// its columns keep their previous values, such as the defaults. Enum members are stored as
        /// enum objects rather than ints.
        /// </summary>
        public void SetFromCAM3D(Assembly_Base_Row assRow, AssemblyWeld assemblyWeld)
        {
            this.ASS_ID = assRow.ASS_ID;
            #region Fill Row
            if (assemblyWeld.AboveLine != null)
            {
                this.ASW_ABV_PREFIX = assemblyWeld.AboveLine.Prefix;
                this.ASW_ABV_TYPE = assemblyWeld.AboveLine.Type;
                this.ASW_ABV_SIZE = assemblyWeld.AboveLine.Size;
                this.ASW_ABV_ANGLE = assemblyWeld.AboveLine.Angle;
                this.ASW_ABV_CONTOUR = assemblyWeld.AboveLine.Contour;
                this.ASW_ABV_FINISH = assemblyWeld.AboveLine.Finish;
                this.ASW_ABV_ROOT = assemblyWeld.AboveLine.Root;
                this.ASW_ABV_EFFTHROAT = assemblyWeld.AboveLine.EffectiveThroat;
                this.ASW_ABV_OPENING = assemblyWeld.AboveLine.Opening;
            }
            if (assemblyWeld.BelowLine != null)
            {
                this.ASW_BLW_PREFIX = assemblyWeld.BelowLine.Prefix;
                this.ASW_BLW_TYPE = assemblyWeld.BelowLine.Type;
                this.ASW_BLW_SIZE = assemblyWeld.BelowLine.Size;
                this.ASW_BLW_ANGLE = assemblyWeld.BelowLine.Angle;
                this.ASW_BLW_CONTOUR = assemblyWeld.BelowLine.Contour;
                this.ASW_BLW_FINISH = assemblyWeld.BelowLine.Finish;
                this.ASW_BLW_ROOT = assemblyWeld.BelowLine.Root;
                this.ASW_BLW_EFFTHROAT = assemblyWeld.BelowLine.EffectiveThroat;
                this.ASW_BLW_OPENING = assemblyWeld.BelowLine.Opening;
            }
            // The shape is copied even when neither shape line exists, so the row can say Chain
            // while its increment columns still hold earlier values.
            ASW_SHAPE = assemblyWeld.Shape;

            if (assemblyWeld.ShapeAboveLine != null)
            {
                this.ASW_ABV_NBINCR = assemblyWeld.ShapeAboveLine.NbIncrements;
                this.ASW_ABV_LENGTH = assemblyWeld.ShapeAboveLine.Length;
                this.ASW_ABV_PITCH = assemblyWeld.ShapeAboveLine.Pitch;
            }
            if (assemblyWeld.ShapeBelowLine != null)
            {
                this.ASW_BLW_NBINCR = assemblyWeld.ShapeBelowLine.NbIncrements;
                this.ASW_BLW_LENGTH = assemblyWeld.ShapeBelowLine.Length;
                this.ASW_BLW_PITCH = assemblyWeld.ShapeBelowLine.Pitch;
            }
            if (assemblyWeld.Tail != null)
            {
                this.ASW_NDT_INSPECT = assemblyWeld.Tail.NdtInspection;
                this.ASW_PROCESS = assemblyWeld.Tail.Process;
                this.ASW_REF_TEXT = assemblyWeld.Tail.ReferenceText;
            }
            // The weld's Id becomes ABT_ORD, which ToCam3D turns back into Id.
            this.ABT_ORD = assemblyWeld.Id;
            this.ASW_AROUND = assemblyWeld.Around;
            this.ASW_SHOP = assemblyWeld.Shop;

            // The part and item ids are stored as given. Any renumbering happens only in ToCam3D
            // when it receives lookup tables.
            this.KEYRI_ID1 = assemblyWeld.MainPartItemId;
            this.KEYRI_ID2 = assemblyWeld.SecondaryPartItemId;
            this.PCE_ID1 = assemblyWeld.MainPartId;
            this.PCE_ID2 = assemblyWeld.SecondaryPartId;
            this.ASW_LENGTH = assemblyWeld.Length;

            // Reset to DBNull before the optional assignment, so a weld without a path clears
            // bytes left from an earlier copy instead of keeping them.
            this.ASW_ABV_GEO = DBNull.Value;
            if (assemblyWeld.AbovePath != null)
            {
                this.ASW_ABV_GEO = PathSerializer.GetBytesFromPath3D(assemblyWeld.AbovePath);
            }
            this.ASW_BLW_GEO = DBNull.Value;
            if (assemblyWeld.BelowPath != null)
            {
                this.ASW_BLW_GEO = PathSerializer.GetBytesFromPath3D(assemblyWeld.BelowPath);
            }
            this.ASW_STATUS = assemblyWeld.Status;
            #endregion
        }
        #endregion
        #region Get
        /// <summary>
        /// Rebuilds an AssemblyWeld from the columns. Numeric columns that fail to parse become 0,
        /// because TryParse outputs 0 on failure. The type, contour, finish, shape and status
        /// columns go through Enum.Parse without a guard, so an empty or DBNull value there makes
        /// the call throw. Optional args are an Assembly, a pieces DataTable and a keyrings
        /// DataTable, used to turn database ids into positions within the assembly's parts.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            #region Need to Fill

            #region ABV
            string prfAbv = string.Empty;
            // A prefix column holding null or DBNull becomes an empty string instead of the text
            // of DBNull.
            if (!CompareFunctions.NullOrDbNull(this.ASW_ABV_PREFIX))
            {
                prfAbv = this.ASW_ABV_PREFIX.ToString();
            }
            // This parse runs whether or not the below side is used, so a below type that cannot
            // be parsed fails the whole conversion.
            AssemblyWeldType typeAbv = (AssemblyWeldType)Enum.Parse(typeof(AssemblyWeldType), this.ASW_ABV_TYPE.ToString());
            double sizeAbv = 0;
            Double.TryParse(this.ASW_ABV_SIZE.ToString(), out sizeAbv);
            double angAbv = 0;
            Double.TryParse(this.ASW_ABV_ANGLE.ToString(), out angAbv);
            AssemblyWeldContour contAbv = (AssemblyWeldContour)Enum.Parse(typeof(AssemblyWeldContour), this.ASW_ABV_CONTOUR.ToString());
            AssemblyWeldFinish finAbv = (AssemblyWeldFinish)Enum.Parse(typeof(AssemblyWeldFinish), this.ASW_ABV_FINISH.ToString());
            double rootAbv = 0;
            Double.TryParse(this.ASW_ABV_ROOT.ToString(), out rootAbv);
            double effAbv = 0d;
            Double.TryParse(this.ASW_ABV_EFFTHROAT.ToString(), out effAbv);
            double openAbv = 0;
            Double.TryParse(this.ASW_ABV_OPENING.ToString(), out openAbv);
            #endregion
            #region BLW
            string prfBlw = string.Empty;
            if (!CompareFunctions.NullOrDbNull(this.ASW_BLW_PREFIX))
            {
                prfBlw = this.ASW_BLW_PREFIX.ToString();
            }
            AssemblyWeldType typeBlw = (AssemblyWeldType)Enum.Parse(typeof(AssemblyWeldType), this.ASW_BLW_TYPE.ToString());
            double sizeBlw = 0;
            Double.TryParse(this.ASW_BLW_SIZE.ToString(), out sizeBlw);
            double angBlw = 0d;
            Double.TryParse(this.ASW_BLW_ANGLE.ToString(), out angBlw);
            AssemblyWeldContour contBlw = (AssemblyWeldContour)Enum.Parse(typeof(AssemblyWeldContour), this.ASW_BLW_CONTOUR.ToString());
            AssemblyWeldFinish finBlw = (AssemblyWeldFinish)Enum.Parse(typeof(AssemblyWeldFinish), this.ASW_BLW_FINISH.ToString());
            double rootBlw = 0;
            Double.TryParse(this.ASW_BLW_ROOT.ToString(), out rootBlw);
            double effBlw = 0;
            Double.TryParse(this.ASW_BLW_EFFTHROAT.ToString(), out effBlw);
            double openBlw = 0;
            Double.TryParse(this.ASW_BLW_OPENING.ToString(), out openBlw);
            #endregion
            #region Shape
            AssemblyWeldShape shape = (AssemblyWeldShape)Enum.Parse(typeof(AssemblyWeldShape), this.ASW_SHAPE.ToString());
            int nbIncAbv = 0;
            Int32.TryParse(this.ASW_ABV_NBINCR.ToString(), out nbIncAbv);
            double lenAbv = 0;
            Double.TryParse(this.ASW_ABV_LENGTH.ToString(), out lenAbv);
            double pitchAbv = 0d;
            Double.TryParse(this.ASW_ABV_PITCH.ToString(), out pitchAbv);
            int nbIncBlw = 0;
            Int32.TryParse(this.ASW_BLW_NBINCR.ToString(), out nbIncBlw);
            double lenBlw = 0d;
            Double.TryParse(this.ASW_BLW_LENGTH.ToString(), out lenBlw);
            double pitchBlw = 0d;
            Double.TryParse(this.ASW_BLW_PITCH.ToString(), out pitchBlw);
            #endregion
            #region Tail
            // NDT and process are the only enum columns here with a None fallback when null or
            // DBNull.
            AssemblyWeldNdtInspection ndt = AssemblyWeldNdtInspection.None;
            if (!CompareFunctions.NullOrDbNull(this.ASW_NDT_INSPECT))
            {
                ndt = (AssemblyWeldNdtInspection)Enum.Parse(typeof(AssemblyWeldNdtInspection), this.ASW_NDT_INSPECT.ToString());
            }
            AssemblyWeldProcess proc = AssemblyWeldProcess.None;
            if (!CompareFunctions.NullOrDbNull(this.ASW_PROCESS))
            {
                proc = (AssemblyWeldProcess)Enum.Parse(typeof(AssemblyWeldProcess), this.ASW_PROCESS.ToString());
            }
            string refTxt = string.Empty;
            if (!CompareFunctions.NullOrDbNull(this.ASW_REF_TEXT))
            {
                refTxt = this.ASW_REF_TEXT.ToString();
            }
            #endregion
            // A path is rebuilt only when bytes are present. Otherwise the weld gets a null path,
            // matching how SetFromCAM3D skips serializing a null path.
            Path3D pathAbv = null;
            if (!CompareFunctions.NullOrDbNull(this.ASW_ABV_GEO))
            {
                pathAbv = PathSerializer.GetPath3DFromBytes((byte[])this.ASW_ABV_GEO);
            }
            Path3D pathBlw = null;
            if (!CompareFunctions.NullOrDbNull(this.ASW_BLW_GEO))
            {
                pathBlw = PathSerializer.GetPath3DFromBytes((byte[])this.ASW_BLW_GEO);
            }
            ToolingStatus status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), this.ASW_STATUS.ToString());
            string number = string.Empty;
            string guid = string.Empty;
            // NUMBER and GUID are read only when the row has such a column. If they are missing or
            // empty, an empty string is still added to the weld's lists below.
            if (base.ContainProperty("NUMBER"))
            {
                if (!CompareFunctions.NullOrDbNull(this["NUMBER"]))
                {
                    number = this["NUMBER"].ToString();
                }
            }
            if (base.ContainProperty("GUID"))
            {
                if (!CompareFunctions.NullOrDbNull(this["GUID"]))
                {
                    guid = this["GUID"].ToString();
                }
            }
            #endregion
            AssemblyWeld weld = new AssemblyWeld();
            weld.Id = ABT_ORD.ToInt32();
            weld.MainPartId = PCE_ID1.ToInt32();
            weld.MainPartItemId = KEYRI_ID1.ToInt32();
            weld.SecondaryPartId = PCE_ID2.ToInt32();
            weld.SecondaryPartItemId = KEYRI_ID2.ToInt32();
            // KEYRI_GUID is optional and must parse as an int. Otherwise the assembly item id
            // stays -1, and the keyrings lookup below compares against "-1".
            int keyG = -1;
            if (base.ContainProperty("KEYRI_GUID"))
            {
                if (!CompareFunctions.NullOrDbNull(this["KEYRI_GUID"]))
                {
                    int parsedG;
                    if (Int32.TryParse(this["KEYRI_GUID"].ToString(), out parsedG))
                    {
                        keyG = parsedG;
                    }
                }
            }
            weld.AssemblyItemId = keyG;
            weld.Length = this.ASW_LENGTH.ToDouble();
            weld.Around = this.ASW_AROUND.ToBoolean(false);
            weld.Shop = this.ASW_SHOP.ToBoolean(true);
            // AboveLine and Tail are written to without being created here, unlike BelowLine and
            // the shape lines, which are created only when their data is meaningful.
            weld.AboveLine.Prefix = prfAbv;
            weld.AboveLine.Type = typeAbv;
            weld.AboveLine.Size = sizeAbv;
            weld.AboveLine.Angle = angAbv;
            weld.AboveLine.Contour = contAbv;
            weld.AboveLine.Finish = finAbv;
            weld.AboveLine.Root = rootAbv;
            weld.AboveLine.EffectiveThroat = effAbv;
            weld.AboveLine.Opening = openAbv;
            // A below line is attached only for a real type with a positive size. Otherwise
            // BelowLine is left as the new weld has it, and the parsed below values are dropped.
            if (typeBlw != AssemblyWeldType.None && sizeBlw > 0)
            {
                weld.BelowLine = new AssemblyWeldLine(weld);
                weld.BelowLine.Prefix = prfBlw;
                weld.BelowLine.Type = typeBlw;
                weld.BelowLine.Size = (double)sizeBlw;
                weld.BelowLine.Angle = angBlw;
                weld.BelowLine.Contour = contBlw;
                weld.BelowLine.Finish = finBlw;
                weld.BelowLine.Root = rootBlw;
                weld.BelowLine.EffectiveThroat = effBlw;
                weld.BelowLine.Opening = openBlw;
            }
            weld.Shape = shape;
            // Each shape line is created only when a shape is set and that side's increment length
            // is positive. A shape with only one positive length gets only that side's line.
            if (shape != AssemblyWeldShape.None && lenAbv > 0)
            {
                weld.ShapeAboveLine = new AssemblyWeldShapeLine(weld);
                weld.ShapeAboveLine.NbIncrements = nbIncAbv;
                weld.ShapeAboveLine.Length = lenAbv;
                weld.ShapeAboveLine.Pitch = pitchAbv;
            }
            if (shape != AssemblyWeldShape.None && lenBlw > 0)
            {
                weld.ShapeBelowLine = new AssemblyWeldShapeLine(weld);
                weld.ShapeBelowLine.NbIncrements = nbIncBlw;
                weld.ShapeBelowLine.Length = lenBlw;
                weld.ShapeBelowLine.Pitch = pitchBlw;
            }
            weld.Tail.NdtInspection = ndt;
            weld.Tail.Process = proc;
            weld.Tail.ReferenceText = refTxt;
            weld.AbovePath = pathAbv;
            weld.BelowPath = pathBlw;
            weld.Status = status;
            weld.Guids.Add(guid);
            weld.Numbers.Add(number);
            // Remapping needs at least an Assembly at args[0] and a DataTable at args[1]. If
            // either is missing or of the wrong type, the weld keeps the raw database ids.
            if (args != null && args.Length > 1)
            {
                Assembly assembly = args[0] as Assembly;
                DataTable piecesTable = args[1] as DataTable;
                DataTable keyringsTable = null;
                if (args.Length > 2)
                {
                    keyringsTable = args[2] as DataTable;
                }
                if (assembly != null && piecesTable != null)
                {
                    string mGuid = string.Empty;
                    int mNum = -1;
                    // Rows are matched by PCE_ID, and mNum counts the position of each row in
                    // Select's order until the one whose KEYRI_ID equals the item id. Example:
                    // rows with KEYRI_ID 7, 9 and 12, and an item id of 9, stop with mNum 1. If no
                    // row matches, mGuid stays empty and no remap happens.
                    DataRow[] mrow = piecesTable.Select("PCE_ID=" + weld.MainPartId.ToString());
                    for (int i = 0; i < mrow.Length; i++)
                    {
                        DataRow dr = mrow[i];
                        mNum++;
                        if (dr["KEYRI_ID"].ToInt32() == weld.MainPartItemId)
                        {
                            mGuid = dr["PCE_KEY"].ToString().Trim();
                            break;
                        }
                    }
                    // The PCE_KEY of the matched row names the part in the assembly. The ids are
                    // replaced only if that part has an item at position mNum, making
                    // MainPartItemId an index into PartItems rather than a database id.
                    if (!string.IsNullOrEmpty(mGuid) && mNum > -1)
                    {
                        Part mPart = assembly.GetPart(mGuid);
                        if (mPart != null)
                        {
                            if (mPart.PartItems != null)
                            {
                                if (mPart.PartItems.Count > 0 && mNum < mPart.PartItems.Count)
                                {
                                    if (mPart.PartItems[mNum] != null)
                                    {
                                        weld.MainPartId = mPart.Id;
                                        weld.MainPartItemId = mNum;
                                    }
                                }
                            }
                        }
                    }
                    string sGuid = string.Empty;
                    int sNum = -1;
                    // Same lookup for the secondary part. weld.SecondaryPartId still equals
                    // PCE_ID2 at this point, because only the main part ids have been replaced so
                    // far.
                    mrow = piecesTable.Select("PCE_ID=" + weld.SecondaryPartId.ToString());
                    for (int i = 0; i < mrow.Length; i++)
                    {
                        DataRow dr = mrow[i];
                        sNum++;
                        if (dr["KEYRI_ID"].ToInt32() == weld.SecondaryPartItemId)
                        {
                            sGuid = dr["PCE_KEY"].ToString().Trim();
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(sGuid) && sNum > -1)
                    {
                        Part sPart = assembly.GetPart(sGuid);
                        if (sPart != null)
                        {
                            if (sPart.PartItems != null)
                            {
                                if (sPart.PartItems.Count > 0 && sNum < sPart.PartItems.Count)
                                {
                                    if (sPart.PartItems[sNum] != null)
                                    {
                                        weld.SecondaryPartId = sPart.Id;
                                        weld.SecondaryPartItemId = sNum;
                                    }
                                }
                            }
                        }
                    }
                    // Finds the position of this weld's assembly item among the keyrings rows for
                    // the main piece. The filter uses the row's own PCE_ID1 and KEYRI_ID1, not the
                    // remapped ids set above.
                    if (keyringsTable != null)
                    {
                        string kGuid = string.Empty;
                        int kNum = -1;
                        DataRow[] krow = keyringsTable.Select("PCE_ID=" + this.PCE_ID1.ToInt32().ToString() + " AND KEYRI_ID=" + this.KEYRI_ID1.ToInt32().ToString());
                        for (int i = 0; i < krow.Length; i++)
                        {
                            DataRow dr = krow[i];
                            // kNum advances only when KEYRI_GUID changes from the previous row, so
                            // consecutive duplicates share a position. Example: guids "4", "4",
                            // "8" with keyG 8 give kNum 0 for the first two rows and 1 for "8", so
                            // AssemblyItemId becomes 1. If nothing matches, AssemblyItemId keeps
                            // keyG.
                            if (string.IsNullOrEmpty(kGuid) || !kGuid.Equals(dr["KEYRI_GUID"].ToString()))
                            {
                                kNum++;
                                kGuid = dr["KEYRI_GUID"].ToString();
                                if (kGuid == keyG.ToString())
                                {
                                    weld.AssemblyItemId = kNum;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The weld is returned whether or not any remapping succeeded, so ids may be a mix of
            // database ids and positions when only some lookups matched.
            return weld;
        }
        #endregion
    }
}
