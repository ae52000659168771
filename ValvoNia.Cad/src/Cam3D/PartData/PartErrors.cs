/*
 * Records errors found on CAM parts and turns each one into a translated tooltip text. PartErrors
 * is a list of PartError entries tied to one part by PartId. A PartError reaches that part by
 * casting its ItemParent to PartErrors and calling its GetPart, which looks the id up in
 * ItemCam3D.ProjectStructure.Parts. GetTooltipError uses the error type and the detailed error
 * type to choose which labelled fields to append, reading tooling details such as plane, diameter,
 * text and reference point from the part's toolings when the tooling id resolves. Both classes
 * support deep copies through copy constructors and Clone.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, Errors={this.Errors.Count}]")]
    public class PartErrors : Cam3DList<PartError>
    {
        /// <summary>
        /// A value of -1 means the list is not linked to any part, and GetPart returns null in that
        /// case.
        /// </summary>
        private int partId = -1;
        public override List<PartError> Items
        {
            get
            {
                return new List<PartError>(this);
            }
        }

        public int PartId
        {
            get
            {
                return partId;
            }
            set
            {
                partId = value;
            }
        }

        /// <summary>
        /// A snapshot copy, the same as Items.
        /// </summary>
        public List<PartError> Errors
        {
            get
            {
                return new List<PartError>(this);
            }
        }
        public PartErrors() : base(ItemType.PartError)
        {
            partId = -1;
        }
        public PartErrors(int partId)
            :this()
        {
            this.partId = partId;
        }
        /// <summary>
        /// Copies PartId, then clones each error so the new list holds separate PartError objects;
        /// each Clone must yield a PartError or the cast throws.
        /// </summary>
        public PartErrors(PartErrors clone): base(clone)
        {
             partId = clone.PartId;

            for (int i = 0; i < clone.Count; i++)
            {
                Add((PartError)clone[i].Clone());
            }
        }
        public override object Clone()
        {
            return new PartErrors(this);
        }
        /// <summary>
        /// Returns null when partId is negative or the list has no ItemCam3D; otherwise it returns
        /// the result of the project parts lookup for the id.
        /// </summary>
        public Part GetPart()
        {
            if (partId > -1)
            {
                if (ItemCam3D != null)
                {
                    return ItemCam3D.ProjectStructure.Parts.GetItemById(partId);
                }

                return null;
            }

            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [ToolingId={toolingId}, Source={this.source}, Error={this.error}, DetailedError={this.detailedError}]")]
    public sealed class PartError : Cam3DList<ICam3DItem>
    {
        /// <summary>
        /// A value of -1 means the error is not tied to a tooling, and the tooltip then skips every
        /// tooling lookup.
        /// </summary>
        private int toolingId;
        private PartErrorSourceType source;
        private PartErrorType error;
        private PartDetailedErrorType detailedError;
        private string message;

        public int ToolingId
        {
            get
            {
                return toolingId;
            }
            set
            {
                toolingId = value;
            }
        }

        public PartErrorSourceType Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        public PartErrorType Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        public PartDetailedErrorType DetailedError
        {
            get
            {
                return detailedError;
            }
            set
            {
                detailedError = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
        public PartError() : base(ItemType.PartError)
        {
            toolingId = -1;
            source = PartErrorSourceType.Unknown;
            error = PartErrorType.UnknownError;
            detailedError = PartDetailedErrorType.Unknown;
            message = string.Empty;
        }
        /// <summary>
        /// Both convenience constructors chain down to the parameterless one, so any field they
        /// don't set keeps its default: tooling -1, Unknown values and an empty message.
        /// </summary>
        public PartError(PartErrorSourceType sourceType)
            :this()
        {
            source = sourceType;
        }
        public PartError(PartErrorSourceType sourceType, PartErrorType errorType)
            :this(sourceType)
        {
            error = errorType;
        }
        public PartError(PartError clone): base(clone)
        {
             toolingId = clone.ToolingId;
             source = clone.Source;
             error = clone.Error;
             detailedError = clone.DetailedError;

            // A null source message stays null in the copy, because the field has no initializer;
            // a non-null message is copied through string.Clone.
            if (clone.Message != null)
            {
                message = (string)clone.Message.Clone();
            }
        }
        /// <summary>
        /// Builds the tooltip by appending labelled "label : value" pieces back to back, then a
        /// single trailing Environment.NewLine. For an error type with no case below, or a
        /// part-level error with Minosse detail, the result is only that newline.
        /// </summary>
        public string GetTooltipError()
        {
            string errorString = string.Empty;

            Part part = null;
            UnitConverter unitConverter = null;

            // The part and the unit converter are set up only when the error is attached to a
            // Cam3D item. The converter is fixed at two decimals for distances and takes the
            // part's unit when the part resolves. Tooling lookups below require a part, so
            // unitConverter is non-null wherever a tooling is used.
            if(ItemCam3D != null)
            {
                part = GetPart();
                unitConverter = new UnitConverter();
                unitConverter.SP_Nb_Decimale = 2;
                unitConverter.SP_Type = MeasurementType.Distance;
                if (part != null)
                {
                    unitConverter.SP_Unite = part.Unit;
                }
            }

            // With the Message detail type no enum text is built, because the stored free-form
            // message is shown instead.
            string detailedErrorStr = DetailedError == PartDetailedErrorType.Message ? string.Empty : Traduction.TradWord(Traduction.GetTradEnumKeyWord(detailedError));

            switch (error)
            {
                case PartErrorType.PartError:
                case PartErrorType.HoleError:
                case PartErrorType.ScribingError:
                case PartErrorType.MarkingError:
                case PartErrorType.MillingError:
                    // Errors with Minosse detail add nothing in this branch.
                    if (DetailedError != PartDetailedErrorType.Minosse)
                    {
                        // For the Message detail, the stored message is itself passed through
                        // TradWord before it is shown.
                        if(DetailedError== PartDetailedErrorType.Message)
                        {
                            errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), Traduction.TradWord(message));
                        }
                        else
                        {
                            errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);
                        }

                        PartTooling tooling = null;

                        // The tooling is looked up only when both a tooling id and a resolved part
                        // exist; otherwise only the error type line is produced, and
                        // PartError-type errors never get tooling details.
                        if (toolingId > -1 && part != null)
                        {
                             tooling = part.GetToolings().GetItemById(toolingId);
                        }

                        if (tooling != null)
                        {
                            // These are direct casts: the tooling found for this id must be of the
                            // class matching the error type, or an InvalidCastException is thrown.
                            switch (error)
                            {
                                case PartErrorType.HoleError:
                                    PartHole hole = (PartHole)tooling;
                                    string planeStr = Traduction.TradWord(Traduction.GetTradEnumKeyWord(hole.RefPoints.Plane));
                                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Plan"), planeStr);
                                    // The diameter goes through the unit converter with its unit
                                    // label. The reference point uses GetPoints()[0], so that
                                    // array must hold at least one point, and its coordinates are
                                    // rounded but not unit-converted.
                                    errorString += string.Format("{0} : {1} {2}", Traduction.TradWord("Diametre"),unitConverter.SetVal( hole.Diameter),Traduction.TradWord( unitConverter.sLibUnit()));
                                    errorString += string.Format("{0} ({1},{2},{3})", Traduction.TradWord("Repere_"), ValvoNia.Base.Tools.Math.Round(hole.GetPoints()[0].X, 2, false), ValvoNia.Base.Tools.Math.Round(hole.GetPoints()[0].Y, 2, false), ValvoNia.Base.Tools.Math.Round(hole.GetPoints()[0].Z, 2, false));
                                    break;
                                case PartErrorType.ScribingError:
                                    string scribingPlane = Traduction.TradWord(Traduction.GetTradEnumKeyWord(((PartScribing)tooling).Plane));
                                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Plan"), scribingPlane);
                                    break;
                                case PartErrorType.MillingError:
                                    string millingPlane = Traduction.TradWord(Traduction.GetTradEnumKeyWord(((PartMilling)tooling).Plane));
                                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Plan"), millingPlane);
                                    break;

                                case PartErrorType.MarkingError:
                                    PartMarking marking = (PartMarking)tooling;
                                    string markingPlane = Traduction.TradWord(Traduction.GetTradEnumKeyWord(marking.Plane));
                                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Plan"), markingPlane);
                                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Texte"), marking.Text);
                                    // Unlike the hole's reference point, the marking point
                                    // coordinates are rounded first and then converted with the
                                    // unit converter.
                                    errorString += string.Format("{0} ({1},{2},{3})", Traduction.TradWord("Repere_"), unitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(marking.Point.X, 2, false)), unitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(marking.Point.Y, 2, false)), unitConverter.SetVal(ValvoNia.Base.Tools.Math.Round(marking.Point.Z, 2, false)));
                                    break;
                            }
                        }
                    }
                    break;
                case PartErrorType.MacroError:
                    // Both branches show the detailed type; only non-haunch macro errors also
                    // append the message.
                    if (DetailedError == PartDetailedErrorType.HaunchError)
                    {
                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);
                    }
                    else
                    {
                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);
                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Message"), Message);
                    }

                    break;
                case PartErrorType.MillingMacroError:
                    // For an incompatible macro, the macro's name is shown when the tooling id
                    // resolves to a PartMacro; otherwise the stored message takes its place under
                    // the same Macro label.
                    if (DetailedError == PartDetailedErrorType.IncompatibleMacro)
                    {
                        PartMacro macro = null;

                        if (toolingId > -1)
                        {
                            if (part != null)
                            {
                                if (part.GetToolings() != null)
                                {
                                    var tooling = part.GetToolings().GetItemById(toolingId);

                                    if (tooling != null)
                                    {
                                        macro = tooling as PartMacro;
                                    }
                                }
                            }
                        }

                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);

                        if (macro != null)
                        {
                            errorString += string.Format("{0} : {1}", Traduction.TradWord("Macro"), macro.Name);
                        }
                        else
                        {
                            errorString += string.Format("{0} : {1}", Traduction.TradWord("Macro"), message);
                        }
                    }
                    else
                    {
                        // Any other milling macro detail falls back to the error type plus the
                        // message.
                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);
                        errorString += string.Format("{0} : {1}", Traduction.TradWord("Message"), Message);
                    }
                    break;
                // Notch errors show the type and the message, with no tooling lookup.
                case PartErrorType.NotchError:
                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);
                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Message"), Message);
                    break;
                // Uses the same lookup as the milling macro case, but the macro name and message
                // are appended only when the tooling resolves to a PartMacro; otherwise only the
                // error type line appears. The two fields are separated by a newline character.
                case PartErrorType.SawingMacroError:
                    PartMacro sawingMacro = null;

                    if (toolingId > -1)
                    {
                        if (part != null)
                        {
                            if (part.GetToolings() != null)
                            {
                                var tooling = part.GetToolings().GetItemById(toolingId);

                                if (tooling != null)
                                {
                                    sawingMacro = tooling as PartMacro;
                                }
                            }
                        }
                    }

                    errorString += string.Format("{0} : {1}", Traduction.TradWord("Type_de_l_erreur"), detailedErrorStr);

                    if (sawingMacro != null)
                    {
                        errorString += string.Format("{0} : {1}\n{2} : {3}", Traduction.TradWord("Macro"), sawingMacro.Name, Traduction.TradWord("Type_d_erreur"), message);
                    }
                    break;
            }

            errorString += Environment.NewLine;

            return errorString;
        }
        public override object Clone()
        {
            return new PartError(this);
        }
        /// <summary>
        /// Requires the parent to be a PartErrors, since any other parent type makes the cast
        /// throw; returns null when there is no parent.
        /// </summary>
        public Part GetPart()
        {
            if (ItemParent != null)
            {
                return ((PartErrors)ItemParent).GetPart();
            }

            return null;
        }
    }
}
