/*
 * Serializes a CAM object into a bracketed, sectioned text and passes it on as a string, a list of
 * lines, a text file or compressed bytes. Ecrire(ref string) builds the text. The other writers
 * all call it and then only reshape its output. Level-aware sections share the global
 * GlobalVars.Instance.niv value through AppendBlocNiveau, and the method resets that value at set
 * points. Writing also sorts some collections in place and sets GlobalVars.Instance.hole_prec.
 * GetTrigo computes a signed edge sum over the polygonised outline and reports its sign.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Blocs.Welding;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam  
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        #region FonctionsEcriture_en_entree
        /// <summary>
        /// Builds the whole text in a fixed section order and replaces buffer with it. Most
        /// sections emit their header only when their collection has entries. It calls Sort on
        /// Hole, Mark, Grugeage and Revision before writing them, so serializing can change their
        /// order in memory.
        /// </summary>
        public void Ecrire(ref string buffer)
        {
            HoleComparer hc = new HoleComparer();
            MarkComparer mc = new MarkComparer();
            GrugeageComparer gc = new GrugeageComparer();
            RevisionComparer rc = new RevisionComparer();

            StringBuilder ecriture = new StringBuilder();
            // Only CAM_POSITION_ITEM objects are written without the leading [CAM] header.
            if (type != CamEntitee.CAM_POSITION_ITEM ) ecriture.Append("[CAM]\r\n");

            // For any type not listed in the switch, finligne stays empty and no descriptive
            // comment line is written.
            string finligne = "";
            switch (type)
            {
                case CamEntitee.CAM_PIECE:
                    finligne = "; Fichier CAM Pièce\r\n\r\n";
                    break;
                case CamEntitee.CAM_BOLT:
                    finligne = "; Fichier CAM Boulon\r\n\r\n";
                    break;
                case CamEntitee.CAM_BAR:
                    finligne = "; Fichier CAM Barre\r\n\r\n";
                    break;
                case CamEntitee.CAM_REVISION:
                    finligne = "; Fichier CAM Ensemble\r\n\r\n";
                    break;
                case CamEntitee.CAM_STOCK:
                    finligne = "; Fichier CAM Stock\r\n\r\n";
                    break;
                case CamEntitee.CAM_JOB:
                    finligne = "; Fichier CAM JOB\r\n\r\n";
                    break;
            }
            ecriture.Append(finligne);
            if(Head.Count>0) ecriture.Append("[HEAD]\r\n");
            foreach (CamHead bbh in Head) AppendBloc(bbh, ecriture);
            if (!Shape.isEmpty())
            {
                ecriture.Append("[SHAPE]\r\n");
                ecriture.Append(Shape.ToString());
            }
            if (Outline.Count > 0)
            {
                ecriture.Append("[OUTLINE]\r\n");
                // niv is shared global state read while blocks are appended. Each level-aware
                // section resets it to UNKNOW, so no section inherits the level left by the
                // previous one.
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamContour bbc in Outline)
                {
                    AppendBlocNiveau(bbc, ecriture);
                    // A contour whose GetEnd() is false also resets the level, so the next contour
                    // starts from UNKNOW rather than continuing the last one's level.
                    if (!bbc.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Inline.Count > 0)
            {
                ecriture.Append("[INLINE]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamContour bbc in Inline)
                {
                    AppendBlocNiveau(bbc, ecriture);
                    if (!bbc.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Break.Count() > 0)
            {
                ecriture.Append("[BREAK]\r\n");
                ecriture.Append(Break.ToString());
            }
            
            if (Hole.Count > 0)
            {
                ecriture.Append("[HOLE]\r\n");
                // Hole precision is 2 for metric shapes and 4 otherwise. The global keeps this
                // value after the call returns.
                if (Shape.Unit == ValvoNia.Base.Enums.Unite.Metrique)
                {
                    GlobalVars.Instance.hole_prec = 2;
                }else
                {
                    GlobalVars.Instance.hole_prec = 4;
                }
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                Hole.Sort(hc);
                foreach (CamHole bbh in Hole)
                    AppendBlocNiveau(bbh, ecriture);
            }
            if (Mark.Count > 0)
            {
                ecriture.Append("[MARK]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                Mark.Sort(mc);
                foreach (CamMark bbh in Mark)
                    AppendBlocNiveau(bbh, ecriture);
            }
            if (Grugeage.Count > 0)
            {
                ecriture.Append("[GRUGEAGE]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                Grugeage.Sort(gc);
                foreach (CamGrugeage bbh in Grugeage)
                    AppendBlocNiveau(bbh, ecriture);
            }
            if (Fold.Count > 0)
            {
                ecriture.Append("[FOLD]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamFold bbh in Fold)
                    AppendBlocNiveau(bbh, ecriture);
            }
            if (Item.Count > 0)
            {
                ecriture.Append("[ITEM]\r\n");
                foreach (CamItem bbh in Item)
                    AppendBloc(bbh, ecriture);
            }
            if (PosItem.Count > 0)
            {
                ecriture.Append("[POSITEMS]\r\n");
                foreach (CamPosItem bbh in PosItem)
                    AppendBloc(bbh, ecriture);
            }
            // No header is written here. Each Cnc collection's ToString supplies its own text, and
            // a null result is skipped.
            if (Cnc.Count > 0)
            {
                foreach(CamCncCollec bbh in Cnc)
                {
                    string chaine = bbh.ToString();
                    if(chaine!= null)ecriture.Append(chaine);
                }
                
            }
            if (Machining.Count > 0)
            {
                ecriture.Append("[MACHINING]\r\n");
                foreach (CamMachining bbh in Machining)
                    AppendBloc(bbh, ecriture);
            }
            if (Post.Count > 0)
            {
                ecriture.Append("[POST]\r\n");
                foreach (CamPost bbh in Post)
                        AppendBloc(bbh, ecriture);
            }
            if (Job.Count > 0)
            {
                ecriture.Append("[JOB]\r\n");
                foreach (CamJob bbh in Job)
                    AppendBloc(bbh, ecriture);
            }
            if (Input.Count > 0)
            {
                ecriture.Append("[INPUT]\r\n");
                foreach (CamInput bbh in Input)
                    AppendBloc(bbh, ecriture);
            }
            if (Unknown.Count > 0)
            {
                // cur_bloc is a field reused as the last header written. A header is emitted each
                // time the block name differs from the previous entry's, so names A, A, B, A
                // produce [A], [B], [A].
                cur_bloc = "";
                foreach (CamUnknown bbh in Unknown)
                {
                    if (bbh.GetBloc() != cur_bloc)
                    {
                        cur_bloc = bbh.GetBloc();
                        ecriture.Append(string.Format("[{0}]\r\n", cur_bloc));
                    }
                    AppendBloc(bbh, ecriture);
                }
            }
            if(Revision.Count>0)
            {
                ecriture.Append("[REVISION]\r\n");
                Revision.Sort(rc);
                foreach (CamRevision bbh in Revision)
                    AppendBloc(bbh, ecriture);
            }
            if (Macro.Count > 0)
            {
                ecriture.Append("[MACRO]\r\n");
                foreach (CamMacro bbh in Macro)
                    AppendBloc(bbh, ecriture);
            }
            if (MacroFold.Count > 0)
            {
                ecriture.Append("[MACROFOLD]\r\n");
                foreach (CamMacro bbh in MacroFold)
                    AppendBloc(bbh, ecriture);
            }
            if (Notch.Count > 0)
            {
                ecriture.Append("[NOTCH]\r\n");
                foreach (CamMacro bbh in Notch)
                    AppendBloc(bbh, ecriture);
            }
            if (Prevision.Count > 0)
            {
                ecriture.Append("[PREVISION]\r\n");
                foreach (CamPrevision bbh in Prevision)
                    AppendBloc(bbh, ecriture);
            }
            if (Path.Count > 0)
            {
                ecriture.Append("[PATH]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamPath bbh in Path)
                {
                    AppendBlocNiveau(bbh, ecriture);
                    if (!bbh.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Path3D.Count > 0)
            {
                ecriture.Append("[PATH3D]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamPath3D bbh in Path3D)
                {
                    AppendBlocNiveau(bbh, ecriture);
                    if (!bbh.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Scribing.Count > 0)
            {
                ecriture.Append("[SCRIBING]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamPath bbh in Scribing)
                {
                    AppendBlocNiveau(bbh, ecriture);
                    if (!bbh.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Milling.Count > 0)
            {
                ecriture.Append("[MILLING]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamPath bbh in Milling)
                {
                    AppendBlocNiveau(bbh, ecriture);
                    if (!bbh.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }
            if (Probing.Count > 0)
            {
                ecriture.Append("[PROBING]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamHole bbh in Probing)
                    AppendBlocNiveau(bbh, ecriture);
            }
            
            
            if (guid.Count > 0)
            {
                ecriture.Append("[GUID]\r\n");
                foreach (CamGuid bbh in guid)
                    AppendBloc(bbh, ecriture);
            }
            if (weld.Count > 0)
            {
                ecriture.Append("[WELD]\r\n");
                foreach (CamWeld bbh in weld)
                    AppendBloc(bbh, ecriture);
            }
            if (Iso.Count > 0)
            {
                // The Iso section takes its header from the collection's Name instead of a fixed
                // tag.
                ecriture.AppendFormat("[{0}]\r\n", Iso.Name);
                foreach (CamIso bbh in Iso)
                    AppendBloc(bbh, ecriture);
            }
            if (Toolpath.Count > 0)
            {
                ecriture.Append("[TOOLPATH]\r\n");
                GlobalVars.Instance.niv = Niveau.UNKNOW;
                foreach (CamToolPath bbh in Toolpath)
                {
                    AppendBlocNiveau(bbh, ecriture);
                    if (!bbh.GetEnd()) GlobalVars.Instance.niv = Niveau.UNKNOW;
                }
            }

            buffer = ecriture.ToString();
        }
        /// <summary>
        /// Appends the serialized text to buffer line by line without clearing it, splitting on \n
        /// and dropping a preceding \r. For "A\r\nB\r\n" it adds "A" and "B". Any text after the
        /// final \n is not added.
        /// </summary>
        public void Ecrire(ref List<string> buffer)
        {
            string entete = "";
            Ecrire(ref entete);
            int cur = 0;
            while (true)
            {
                int crlf;
                if ((crlf = entete.IndexOf("\n", cur)) >= 0)
                {
                    // The crlf > cur guard handles an empty line. When \n sits at cur, it avoids
                    // reading index -1 at the start and avoids stripping the previous line's \r,
                    // and it adds an empty string.
                    buffer.Add(entete.Substring(cur, (crlf > cur && entete[crlf - 1] == '\r' ? crlf - 1 : crlf) - cur));
                    cur = crlf + 1;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Without a path it writes to the file named by nom. Otherwise it writes to PathDeCopie's
        /// directory, with invalid characters in the file name replaced. By default it appends to
        /// an existing file rather than overwriting it, and it uses the system default encoding.
        /// </summary>
        public bool Ecrire_Entite_In_File(string PathDeCopie,bool bAppendFile=true)
        {
            string nomfile = nom;
            if (!string.IsNullOrEmpty(PathDeCopie))
            {
                // Only the file-name part is cleaned. The directory part from PathDeCopie is used
                // as given.
                nomfile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PathDeCopie), StringFunctions.ReplaceInvalidFileChars(System.IO.Path.GetFileName(PathDeCopie)));
            }
            StreamWriter sw = new StreamWriter(nomfile, bAppendFile, System.Text.Encoding.Default);
            if(sw==null)return false;
            try
            {
                List<string> sEcritLine = new List<string>();
                Ecrire(ref sEcritLine);
                using (StreamWriter streamWriter = sw)
                {
                    for (int nLine = 0; nLine < sEcritLine.Count; nLine++)
                    {
                        // WriteLine ends each line with Environment.NewLine, so line endings
                        // follow the platform rather than the \r\n used inside the built text.
                        sw.WriteLine(sEcritLine[nLine]);
                    }
                }
            }finally {
                sw.Close();
                sw.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Creates or truncates PathDeCopie and writes the compressed bytes to it. It returns false
        /// when compression yields null or when any exception occurs while writing.
        /// </summary>
        public bool Ecrire_Entite_In_ZipFile(string PathDeCopie)
        {
            try
            {
                byte[] tableau = ToByteZip();
                FileStream st;
                
                if (tableau == null)
                    return false;
                else st = new FileStream(PathDeCopie, FileMode.Create);
                using (st)
                {
                    st.Write(tableau, 0, tableau.Length);
                    st.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the serialized text converted to bytes and compressed, or null if any step
        /// throws.
        /// </summary>
        public byte[] ToByteZip(bool removeHeader=false)
        {
            try
            {
                string Buffer = "";
                Ecrire(ref Buffer);
                // The header is removed by parsing the text into a new CCam, clearing its Head and
                // serializing again. The result is therefore what Lire and Ecrire reproduce, not
                // the original text with one section cut out.
                if(removeHeader)
                {
                    //Retrait de l'entête si necessaire
                    CCam cam = new CCam();
                    cam.Lire(Buffer);
                    cam.Head.Clear();
                    cam.Ecrire(ref Buffer);
                }
                return Buffer.StringToByte().ByteZip();
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Fonctions
        public long GetPos()
        {
            return deb_pos;
        }
        public void SetPos(long _pos)
        {
            deb_pos = _pos;
        }

        public bool GetTrigo()
        {
            return GetTrigo(m_Outline);
        }
        /// <summary>
        /// Returns true when the signed sum over the closed polygon is positive. A null or empty
        /// contour gives a sum of 0 and returns false. The contour is first polygonised with 0.01
        /// as the step argument. For a square at level AME visited (0,0), (1,0), (1,1), (0,1), the
        /// edge terms are 0, 2·(0−1)=−2, 0 and 0, so the sum is −2 and the result is false.
        /// </summary>
        public static bool GetTrigo(List<CamContour> contour)
        {
            double z = 0.0;
            if (contour != null && contour.Count > 0)
            {
                List<CamContour> polygon = Polygonise(ref contour, 0.01);
                for (int nPoint = 1; nPoint <= polygon.Count; nPoint++)
                {
                    CamContour current;
                    // On the last iteration the closing edge runs from the final point back to the
                    // first, so every edge of the closed polygon is counted once.
                    if (nPoint == polygon.Count)
                    {
                        current = polygon[0];
                    }
                    else
                    {
                        current = polygon[nPoint];
                    }
                    CamContour previous = polygon[nPoint - 1];
                    // The plane is chosen from the level of each point. AME and
                    // AME_ARRIERE use X/Y, and every other level uses X/Z. A contour that spans
                    // several levels therefore mixes planes in a single sum.
                    if (current.niv == Niveau.AME || current.niv == Niveau.AME_ARRIERE)
                    {
                        z += (previous.X + current.X) * (previous.Y - current.Y);
                    }
                    else
                    {
                        z += (previous.X + current.X) * (previous.Z - current.Z);
                    }

                }
                // The polygonised list is only a temporary for this sum and is emptied once the
                // sum is computed.
                polygon.Clear();
            }

            return z > 0.0;
        }
        #endregion
    }
}
