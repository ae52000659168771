/*
 * Parses line-based CAM text into this object's collections and can re-serialize it with its input
 * bloc removed. Lire(string) splits the raw text into lines and hands them to Lire(List<string>),
 * which treats the lines as a state machine: section headers and bracketed ids set currentField,
 * and later data lines are routed to the list or object for that field. The current level is kept
 * in the shared GlobalVars.Instance.niv, so it carries over between lines and calls and is read by
 * the constructors of contours, holes, marks and paths. Parsing stops at the second underscore
 * comment line, so one buffer yields one entity type. Compte_Entites turns a set of entity kinds
 * into a single int for the int overload.
 */
using SX;
using System;
using System.Collections.Generic;

using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Blocs.Welding;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Round trip: this object is written to text with Ecrire, the text is parsed into a fresh
        /// CCam, that copy's Input list is emptied, and the copy is written out again. The returned
        /// text holds every bloc the parser keeps, except input.
        /// </summary>
        public string ToStringWithoutInputBloc()
        {
            string itemp = string.Empty;

            Ecrire(ref itemp);
            // keep only one input bloc for global coherence after (while the machining result)
            CCam cam = new CCam();
            // read not already created (create by scan) input bloc, So a clear is necessary
            cam.Lire(itemp);
            cam.Input.Clear();
            // Reset so the second Ecrire starts from an empty string, as the first one did.
            itemp = string.Empty;
            cam.Ecrire(ref itemp);
            return itemp;
        }
        
        /// <summary>
        /// A null buffer returns CAM_UNKNOW at once, without touching any collection or the type
        /// field. Otherwise the parsed entity type from Lire(List&lt;string&gt;) is returned.
        /// </summary>
        public CamEntitee Lire(string cam_buffer)
        {
            if (cam_buffer == null)
            {
                return CamEntitee.CAM_UNKNOW;
            }

            List<string> listString = new List<string>();
            int i = 0;
            int curretPos;

            // Splits at each CR, taking a CR LF pair as one break. Text after the last line
            // break is added as the final line.
            while ((curretPos = cam_buffer.IndexOf(CstFile.CST_CR, i, StringComparison.Ordinal)) >= 0)
            {
                listString.Add(cam_buffer.Substring(i, curretPos - i));
                // Example: for "A\r\nB", the CR at index 1 yields "A", the pair check moves i to 3
                // so the LF does not begin the next line, and "B" is added after the loop.
                i = curretPos + 1;
                if (string.CompareOrdinal(cam_buffer, curretPos, CstFile.CST_CR_LF, 0, CstFile.CST_CR_LF.Length) == 0)
                {
                    i = curretPos + CstFile.CST_CR_LF.Length;
                }
            }
            // This guard keeps a trailing line break from adding an empty last line. An empty
            // buffer gives an empty list, for which Lire returns CAM_UNKNOW.
            if (i < cam_buffer.Length)
            {
                listString.Add(cam_buffer.Substring(i));
            }

            return Lire(listString);
        }

        /// <summary>
        /// Fills this object's collections from the lines and returns the entity type taken from
        /// the first underscore comment line, or CAM_UNKNOW if there is none. Collections are added
        /// to and not cleared first, so reading into a used object appends to its existing content.
        /// </summary>
        public CamEntitee Lire(List<string> camBuffer)
        {
            string objString;
            bool bNewLine = false;
            int NbPiece = 0;
            // cncCurrentTab is the Cnc collection receiving lines, currentPart is the last new
            // Part guid that later Part lines multiply their matrix into, and currentImport does
            // the same for a run of Import guids.
            CamCncCollec cncCurrentTab = null;
            CamGuid currentPart = null;
            CamGuid currentImport = null;
            int nbBloc = 0;
            char[] tabChar = null;
            CCam.fs currentField = CCam.fs.Unknown;
            string idString = "";
            int nPos;

            type = CamEntitee.CAM_UNKNOW;
            tabChar = new char[2];
            tabChar[0] = '\r';
            tabChar[1] = '\n';

            for (; nbBloc < camBuffer.Count; nbBloc++)
            {
                // Each line is cut at its first CR or LF, so stray line-break characters never
                // reach the constructors.
                nPos = camBuffer[nbBloc].IndexOfAny(tabChar);

                if (nPos == -1)
                {
                    objString = camBuffer[nbBloc];
                }
                else
                {
                    objString = camBuffer[nbBloc].Substring(0, nPos);
                }

                // A line starting with the file reference is rewritten to the piece-comment
                // marker, so from here on it is handled exactly like a piece-comment line.
                if (objString.Length >= 6)
                {
                    if (objString.Substring(0, 6) == CstFile.CST_CAM_FILE_REF) 
                        objString = CstCam.CST_CAM_PIECE_COMMENTS;
                }

                // IDENT HEADER
                if (objString.Length >= 4)
                {
                    // Head and Shape headers match on their prefix, so trailing text on the header
                    // line is allowed. Each header line sets currentField and is not stored
                    // itself.
                    if (objString.Substring(0, 4) == CstCam.CST_CAM_HEADER_BLOCK)
                    {
                        currentField = CCam.fs.Head;
                        continue;
                    }
                }
                // IDENT SHAPE
                if (objString.Length >= 5)
                {
                    if (objString.Substring(0, 5) == CstCam.CST_CAM_SHAPE_BLOCK)
                    {
                        currentField = CCam.fs.Shape;
                        continue;
                    }
                }
                //IDENT OUTLINE
                if (objString.Length >= 7)
                {
                    // The remaining headers need exact equality. Their length checks only keep
                    // Substring from being called on short lines.
                    if (objString == CstCam.CST_CAM_OUT_LINE_BLOCK)
                    {
                        currentField = CCam.fs.OutLine;
                        continue;
                    }
                }
                //IDENT INLINE
                if (objString.Length >= 6)
                {
                    if (objString == CstCam.CST_CAM_IN_LINE_BLOCK)
                    {
                        currentField = CCam.fs.Inline;
                        continue;
                    }
                }
                // IDENT BREAK
                if (objString.Length >= 5)
                {
                    if (objString == CstCam.CST_CAM_BREAK_BLOCK)
                    {
                        currentField = CCam.fs.Break;
                        continue;
                    }
                }
                //IDENT HOLE
                if (objString.Length >= 4)
                {
                    if (objString == CstCam.CST_CAM_HOLE_BLOCK)
                    {
                        currentField = CCam.fs.Hole;
                        continue;
                    }
                }
                // IDENT MARK
                if (objString.Length >= 4)
                {
                    if (objString == CstCam.CST_CAM_MARK_BLOCK)
                    {
                        currentField = CCam.fs.Mark;
                        continue;
                    }
                }
                // IDENT GRUGEAGE 
                if (objString.Length >= 8)
                {
                    if (objString == CstCam.CST_CAM_GRUGEAGE_BLOCK)
                    {
                        currentField = CCam.fs.Grugeage;
                        continue;
                    }
                }
                // Bracketed lines switch sections by id. The level is reset to AME so each section
                // starts at that level until a new-line marker changes it.
                if (objString != null && objString != "" && objString[0] == '[')
                {
                    GlobalVars.Instance.niv = Niveau.AME;
                    // Example: "[Cnc]" gives "Cnc". A line with '[' but no ']' makes the length
                    // -2, and Substring throws ArgumentOutOfRangeException.
                    idString = objString.Substring(1, objString.IndexOf(']') - 1);
                    // The id is looked up in bloc, indexed by the enum value. If nothing matches,
                    // the loop ends with currentField equal to MAX_BLOC, and the section's data
                    // lines reach the switch with that value, going to Unknown tagged with
                    // idString when they hit the default case.
                    for (currentField = CCam.fs.Head; (int)currentField < MAX_BLOC; currentField++)
                    {
                        if (idString == bloc[(int)currentField])
                        {
                            // Each Cnc header starts a new collection, so repeated Cnc sections
                            // stay separate. currentField only becomes Cnc here, which ensures
                            // cncCurrentTab is set before any Cnc data line reaches the switch.
                            if (currentField == CCam.fs.Cnc)
                            {
                                cncCurrentTab = new CamCncCollec();
                                Cnc.Add(cncCurrentTab);
                            }
                            break;
                        }
                    }

                    continue;
                }
                if (objString != null && objString != "" && objString[0] == '_')
                {
                    // Only the first underscore line sets the type. A second one ends parsing at
                    // once, and every line after it is left unread.
                    if (NbPiece == 0)
                    {
                        if (objString.Length >= 7)
                        {
                            if (objString.Substring(0, 7) == CstCam.CST_CAM_PIECE_COMMENTS)
                            {
                                type = CamEntitee.CAM_PIECE;
                            }
                        }

                        if (objString.Length >= 6)
                        {
                            if (objString.Substring(0, 6) == CstCam.CST_CAM_BOLT_COMMENTS)
                            {
                                type = CamEntitee.CAM_BOLT;
                            }
                        }

                        if (objString.Length >= 5)
                        {
                            if (objString.Substring(0, 5) == CstCam.CST_CAM_BAR_COMMENTS)
                            {
                                type = CamEntitee.CAM_BAR;
                            }
                        }

                        if (objString.Length >= 5)
                        {
                            if (objString.Substring(0, 5) == CstCam.CST_CAM_JOB_COMMENTS)
                            {
                                type = CamEntitee.CAM_JOB;
                            }
                        }

                        // The checks are independent ifs, so when prefixes overlap the later match
                        // overwrites type. If nothing matches, type stays CAM_UNKNOW.
                        if (objString.Length >= 10)
                        {
                            if (objString.Substring(0, 10) == CstCam.CST_CAM_REVISION_COMMENTS)
                            {
                                type = CamEntitee.CAM_REVISION;
                            }
                        }

                        if (objString.Length >= 7)
                        {
                            if (objString.Substring(0, 7) == CstCam.CST_CAM_STOCK_COMMENTS)
                            {
                                type = CamEntitee.CAM_STOCK;
                            }
                        }
                    }
                    else
                    {
                        return type;
                    }
                    // The counter rises even when no prefix matched, so any underscore line counts
                    // as the one type line.
                    NbPiece++;

                    continue;
                }
                // bData is cleared for level-marker lines so they change state but are never
                // stored as data.
                bool bData = true;

                if (objString.Length >= 3)
                {
                    // A new-line marker is exactly four characters, with the level as a digit in
                    // the fourth. Example: a fourth character of '2' gives (Niveau)1. A non-digit
                    // makes Convert.ToInt32 throw FormatException. In Machining and Cnc sections
                    // such lines are kept as data.
                    if (objString.Substring(0, 3) == CstCam.CST_CAM_NEW_LINE 
                        && objString.Length == 4 
                        && currentField != CCam.fs.Machining
                        && currentField != CCam.fs.Cnc
                        )
                    {
                        GlobalVars.Instance.niv = (Niveau)(Convert.ToInt32(objString.Substring(3, 1)) - 1);
                        bNewLine = true;
                        bData = false;
                    }
                    else
                    {
                        if (objString.Length == 5)
                        {
                            // The five-character CNC form sets the level the same way from the
                            // character at index 3, again only outside Machining and Cnc.
                            if (objString.Substring(0, 4) == CstCam.CST_CAM_CNC_BLOCK
                                && currentField != CCam.fs.Machining
                                && currentField != CCam.fs.Cnc
                                )
                            {
                                GlobalVars.Instance.niv = (Niveau)(Convert.ToInt32(objString.Trim().Substring(3, 1)) - 1);
                                bNewLine = true;
                                bData = false;
                            }
                        }
                    }
                }

                string trimmed = objString.Trim();

                // Data lines must be longer than two characters, must not start with the comment
                // character, and must not be blank after trimming. Everything else is dropped
                // silently.
                if (objString.Length > 2 && objString.Substring(0, 1) != CstCam.CST_CAM_COMMENT_CHAR && bData)
                {
                    if (trimmed != "")
                    {
                        CamGuid guid;
                        switch (currentField)
                        {
                            case CCam.fs.Head:
                                {
                                    // A line whose parsed key is empty is appended to the previous
                                    // entry's Val, as a continuation. This needs an earlier keyed
                                    // line, because with Head empty, Last() throws
                                    // InvalidOperationException.
                                    CamHead h = new CamHead(objString);
                                    if(string.IsNullOrEmpty(h.Cle) == false)
                                        Head.Add(new CamHead(objString));
                                    else
                                        if(!string.IsNullOrEmpty(objString))
                                        Head.Last().Val += objString;
                                    break;
                                }
                            case CCam.fs.Shape:
                                // Shape is a single object, and each line is scanned into it
                                // cumulatively rather than added to a list.
                                Shape.Scanf(objString);
                                break;
                            case CCam.fs.OutLine:
                                // After a level marker, the previous contour is flagged as ended
                                // before the new point is added, so a marker splits one contour
                                // from the next. Path, Path3D, Scribing, Milling and Toolpath use
                                // the same pattern.
                                if (bNewLine)
                                {
                                    if(Outline.Count>0) Outline[Outline.Count-1].SetEnd(true);
                                }
                                Outline.Add(new CamContour(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Inline:
                                if (bNewLine)
                                {
                                    if (Inline.Count > 0) Inline[Inline.Count - 1].SetEnd(true);
                                }
                                Inline.Add(new CamContour(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Break:
                                // The level is pushed to Break before each scan because Break is
                                // one object fed by several lines.
                                Break.SetLevel(GlobalVars.Instance.niv);
                                Break.Scanf(objString);
                                break;
                            case CCam.fs.Hole:
                                CamHole hole = new CamHole(GlobalVars.Instance.niv, objString);
                                // A hole is skipped when Contains reports an equal one already in
                                // the list, so duplicate lines add one hole. Probing below does
                                // the same.
                                if (!Hole.Contains(hole))
                                {
                                    Hole.Add(hole);
                                }
                                break;
                            case CCam.fs.Mark:
                                // Marks, items, Cnc, machining, jobs, inputs and positions are
                                // built with this object's encoder, while the other kinds parse
                                // the line alone.
                                Mark.Add(new CamMark(encoder, GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Grugeage:
                                Grugeage.Add(new CamGrugeage(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Fold:
                                Fold.Add(new CamFold(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Item:
                                Item.Add(new CamItem(encoder, objString));
                                break;
                            case CCam.fs.Cnc:
                                cncCurrentTab.Add(new CamCnc(encoder, objString));
                                break;
                            case CCam.fs.Machining:
                                Machining.Add(new CamMachining(encoder, objString));
                                break;
                             case CCam.fs.Post:
                                Post.Add(new CamPost( objString));
                                break;
                            case CCam.fs.Job:
                                Job.Add(new CamJob(encoder, objString));
                                break;
                            case CCam.fs.Input:
                                Input.Add(new CamInput(encoder, objString));
                                break;
                            case CCam.fs.Revision:
                                Revision.Add(new CamRevision(objString));
                                break;
                            case CCam.fs.Macro:
                                Macro.Add(new CamMacro(objString));
                                break;
                            case CCam.fs.Notch:
                                Notch.Add(new CamMacro(objString));
                                break;
                            case CCam.fs.Prevision:
                                Prevision.Add(new CamPrevision(objString));
                                break;
                            case CCam.fs.Path:
                                if (bNewLine)
                                {
                                    if (Path.Count > 0) Path[Path.Count - 1].SetEnd(true);
                                }
                                Path.Add(new CamPath(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Path3D:
                                if (bNewLine)
                                {
                                    if (Path3D.Count > 0) Path3D[Path3D.Count - 1].SetEnd(true);
                                }
                                Path3D.Add(new CamPath3D(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Scribing:
                                if (bNewLine)
                                {
                                    if (Scribing.Count > 0) Scribing[Scribing.Count - 1].SetEnd(true);
                                }
                                Scribing.Add(new CamPath(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Milling:
                                if (bNewLine)
                                {
                                    if (Milling.Count > 0) Milling[Milling.Count - 1].SetEnd(true);
                                }
                                Milling.Add(new CamPath(GlobalVars.Instance.niv, objString));
                                break;
                            case CCam.fs.Probing:
                                CamHole probing = new CamHole(GlobalVars.Instance.niv, objString);
                                if (!Probing.Contains(probing))
                                {
                                    Probing.Add(probing);
                                }
                                break;
                            // Guid lines build a hierarchy by line order: Assembly and new-Part
                            // entries are added directly, and follow-up lines fold their matrix
                            // into the entry before them.
                            case CCam.fs.Guid:
                                guid = new CamGuid(objString);
                                switch (guid.Type)
                                {
                                    case CamGuidType.Assembly:
                                        this.guid.Add(guid);
                                        currentImport = null;
                                        break;
                                    case CamGuidType.Part:
                                        if (guid.NewPart)
                                        {
                                            currentPart = guid;
                                            this.guid.Add(guid);
                                        }
                                        else
                                        {
                                            // A Part line that is not a new part multiplies its
                                            // matrix into the current part as current * line. It
                                            // is ignored if no new part has been seen yet.
                                            if (currentPart != null)
                                                currentPart.Matrice = currentPart.Matrice * guid.Matrice;
                                        }
                                        currentImport = null;
                                        break;
                                    case CamGuidType.Import:
                                        // The first Import after an Assembly or Part is added, and
                                        // consecutive Imports after it only multiply into its
                                        // matrix. Only Assembly and Part lines end an import run.
                                        if (currentImport == null)
                                        {
                                            currentImport = guid;
                                            this.guid.Add(guid);
                                        }
                                        else
                                        {
                                            if (currentImport != null)
                                                currentImport.Matrice = currentImport.Matrice * guid.Matrice;
                                        }
                                        break;

                                    default:
                                        // Other guid kinds are added only when they have a
                                        // GUIDPart not already present in the list, so the first
                                        // line for each part wins.
                                        if (guid != null)
                                        { 
                                            if (!string.IsNullOrEmpty(guid.GUIDPart))
                                            {
                                                if (!string.IsNullOrEmpty(guid.GUIDPart))
                                                {
                                                    if (this.guid.Count(x => x.GUIDPart == guid.GUIDPart) == 0)
                                                    {
                                                        this.guid.Add(guid);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                                break;
                            case CCam.fs.Weld:
                                // Welds are read only when Param.Welds is set. A line starting
                                // with '1' opens a new weld and every line is scanned into the
                                // last one, so the first weld line must start with '1' or the
                                // index -1 throws ArgumentOutOfRangeException.
                                if (Param.Welds)
                                {
                                    if (objString[0] == '1') Weld.Add(new CamWeld());
                                    Weld[Weld.Count - 1].Scanf(objString);
                                }
                                break;
                            case CCam.fs.MacroFold:
                                MacroFold.Add(new CamMacro(objString));
                                break;
                            case fs.Iso:
                                Iso.Add(new CamIso(objString));
                                break;
                            case fs.PosItem:
                                PosItem.Add(new CamPosItem(encoder, objString));
                                break;
                            case fs.Toolpath:
                                if (bNewLine)
                                    {
                                        if (Toolpath.Count > 0)
                                            Toolpath[Toolpath.Count - 1].SetEnd(true);
                                    }
                                    Toolpath.Add(new CamToolPath(GlobalVars.Instance.niv, objString));
                                break;
                            default:
                                Unknown.Add(new CamUnknown(idString, objString));
                                break;
                        }
                        // The flag is cleared only after a stored data line, so a marker followed
                        // by comment or blank lines still splits before the next real point.
                        bNewLine = false;
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Delegates to the int overload with the fixed value 31.
        /// </summary>
        public int Compte_Entites()
        {

            return (this.Compte_Entites(31));
        }

        /// <summary>
        /// Builds one int from the requested kinds and passes it to the int overload. An empty
        /// array gives 0.
        /// </summary>
        public int Compte_Entites(params CamEntitee[] TabEntitees)
        {
            List<CamEntitee> ListFonctions = null;
            int nReturn = 0, j;

            // Duplicates are removed before summing so a repeated kind adds only once. Example:
            // members with values 1, 1 and 4 give the list {1, 4} and the sum 5, not 6, which for
            // distinct single-bit values equals their bitwise OR.
            ListFonctions = new List<CamEntitee>();
            for (j = 0; j < TabEntitees.Length; j++)
            {
                if (!ListFonctions.Contains(TabEntitees[j]))
                {
                    ListFonctions.Add(TabEntitees[j]);
                }
            }

            for (j = 0; j < ListFonctions.Count; j++)
            {
                nReturn += (int)ListFonctions[j];
            }

            return (this.Compte_Entites(nReturn));

        }
    }

}
