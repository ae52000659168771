/*
 * Counts and reads entities in a text CAM file whose entity headers are lines starting with ";"
 * followed by a keyword. Compte_Entites scans the whole file named by nom in one pass, while Open,
 * LitNextEntite and CloseFile walk it one entity at a time through the shared reader m_fic_cam and
 * the look-ahead line m_LastLine. Open must run before LitNextEntite, and CloseFile releases the
 * reader so Open can start again. FromByteZip instead loads a compressed in-memory buffer through
 * Lire.
 */
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.IO;

using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        /// <summary>
        /// Returns how many header lines name a known entity whose flag bits all lie within the
        /// filtre mask. Lines starting with "GStep=" are blanked first, so they never count.
        /// </summary>
        public int Compte_Entites(int filtre)
        {
            CamEntitee cam_entite = CamEntitee.CAM_UNKNOW;
            int Cpt = 0;
            //Ouverture du fichier
            using (System.IO.StreamReader stream = new System.IO.StreamReader(nom))
            {
                if (null == stream) return 0;
                String line;
                while ((line = stream.ReadLine()) != null)
                {
                    String sLine = line;
                    if (sLine.Length >= "GStep=".Length)
                    {
                        if (sLine.Substring(0, "GStep=".Length) == "GStep=")
                            sLine = "";
                    }
                    if (sLine.Length >= 1)
                    {
                        if (sLine.Substring(0, 1) == ";")
                        {
                            // Each header starts as unknown. The keyword tests are case-sensitive
                            // and compare the text after ";", so ";PLATE 10" gives CAM_BAR and
                            // ";plate" stays unknown.
                            cam_entite = CamEntitee.CAM_UNKNOW;
                            sLine = sLine.Substring(1);
                            if (sLine.Length >= "BLOCK".Length)
                            {
                                if (sLine.Substring(0, "BLOCK".Length) == "BLOCK")
                                    cam_entite = CamEntitee.CAM_PIECE;
                            }
                            if (sLine.Length >= "BOLT".Length)
                            {
                                if (sLine.Substring(0, "BOLT".Length) == "BOLT")
                                    cam_entite = CamEntitee.CAM_BOLT;
                            }
                            if (sLine.Length >= "PLATE".Length)
                            {
                                if (sLine.Substring(0, "PLATE".Length) == "PLATE")
                                    cam_entite = CamEntitee.CAM_BAR;
                            }
                            if (sLine.Length >= "Drill".Length)
                            {
                                if (sLine.Substring(0, "Drill".Length) == "Drill")
                                    cam_entite = CamEntitee.CAM_JOB;
                            }
                            if (sLine.Length >= "REVISION".Length)
                            {
                                if (sLine.Substring(0, "REVISION".Length) == "REVISION")
                                    cam_entite = CamEntitee.CAM_REVISION;
                            }
                            if (sLine.Length >= "STOCK".Length)
                            {
                                if (sLine.Substring(0, "STOCK".Length) == "STOCK")
                                    cam_entite = CamEntitee.CAM_STOCK;
                            }
                            // An entity is kept only if masking it with filtre leaves it
                            // unchanged. The second test drops unknown headers even when they pass
                            // the mask.
                            if ((cam_entite & (CamEntitee)filtre) == cam_entite)
                            {
                                if (cam_entite != CamEntitee.CAM_UNKNOW)
                                {
                                    Cpt += 1;
                                }
                            }
                        }
                    }
                }
            }
            return Cpt;
        }

        #region cam_lect

        /// <summary>
        /// Does nothing while a reader is already open. Resetting m_LastLine to "" makes the next
        /// LitNextEntite read the file's first line.
        /// </summary>
        public void Open()
        {
            if (m_fic_cam == null)
            {
                m_fic_cam = new System.IO.StreamReader(nom, System.Text.Encoding.Default);
                m_LastLine = "";
            }
        }
        /// <summary>
        /// Collects the header line of the next entity that passes the mask, plus its following
        /// non-empty lines, then hands them to Lire. The read stops at the next ";" line, which
        /// stays in m_LastLine so the next call starts from it without reading again. Returns false
        /// once the end of the file is reached without a match.
        /// </summary>
        public bool LitNextEntite()
        {
            string Line = "";
            bool bFind = false;
            Libere();
            List<string> m_List = new List<string>();
            CamEntitee cam_entite = CamEntitee.CAM_UNKNOW;
            // Unlike Compte_Entites, this mask is fixed, not passed in.
            int filtre = 31;
            if (m_LastLine == "")
                m_LastLine = m_fic_cam.ReadLine();
            if (m_LastLine != null)
            {
                Line = m_LastLine;
                if (Line.Length >= "GStep=".Length)
                {
                    if (Line.Substring(0, "GStep=".Length) == "GStep=")
                        Line = "";
                }
            }
            // The loop continues until the end of the file, or until a header line appears after a
            // match. Checking Line.Length == 0 first keeps Substring from running on an empty
            // line.
            while ((m_LastLine != null) &&
                ((bFind == false) || (Line.Length == 0) ||
                (Line.Substring(0, 1) != ";")))
            {
                if (Line.Length >= 1)
                {
                    if (Line.Substring(0, 1) == ";")
                    {
                        cam_entite = CamEntitee.CAM_UNKNOW;
                        // Any header, known or not, discards the lines gathered so far. Before a
                        // match this drops text that belongs to skipped entities.
                        m_List.Clear();
                        if (Line.Length >= "BLOCK".Length + 1)
                        {
                            if (Line.Substring(1, "BLOCK".Length) == "BLOCK")
                                cam_entite = CamEntitee.CAM_PIECE;
                        }
                        if (Line.Length >= "BOLT".Length + 1)
                        {
                            if (Line.Substring(1, "BOLT".Length) == "BOLT")
                                cam_entite = CamEntitee.CAM_BOLT;
                        }
                        if (Line.Length >= "PLATE".Length + 1)
                        {
                            if (Line.Substring(1, "PLATE".Length) == "PLATE")
                                cam_entite = CamEntitee.CAM_BAR;
                        }
                        if (Line.Length >= "Drill".Length + 1)
                        {
                            if (Line.Substring(1, "Drill".Length) == "Drill")
                                cam_entite = CamEntitee.CAM_JOB;
                        }
                        if (Line.Length >= "REVISION".Length + 1)
                        {
                            if (Line.Substring(1, "REVISION".Length) == "REVISION")
                                cam_entite = CamEntitee.CAM_REVISION;
                        }
                        if (Line.Length >= "STOCK".Length + 1)
                        {
                            if (Line.Substring(1, "STOCK".Length) == "STOCK")
                                cam_entite = CamEntitee.CAM_STOCK;
                        }

                        if ((cam_entite & (CamEntitee)filtre) == cam_entite)
                        {
                            if (cam_entite != CamEntitee.CAM_UNKNOW)
                            {
                                bFind = true;
                                // pos advances once per line read, so deb_pos records where this
                                // header sits in that count.
                                deb_pos = pos;
                            }
                        }

                    }

                    // The header itself is stored, but blank and "GStep=" lines are not.
                    m_List.Add(Line);
                }

                pos++;
                m_LastLine = m_fic_cam.ReadLine();
                if (m_LastLine != null)
                {
                    Line = m_LastLine;
                    if (Line.Length >= "GStep=".Length)
                    {
                        if (Line.Substring(0, "GStep=".Length) == "GStep=")
                            Line = "";
                    }
                }
            }
            if (bFind == true)
                Lire(m_List);
            return bFind;
        }
        /// <summary>
        /// Setting the reader to null lets a later Open create a new one.
        /// </summary>
        public void CloseFile()
        {//Fermeture du fichier
            if (m_fic_cam != null)
            {
                m_fic_cam.Dispose();
                m_fic_cam.Close();
                m_fic_cam = null;
            }
        }
        #endregion


        /// <summary>
        /// Runs the buffer through ConversionFunctions.ByteUnzip and ByteToString, then parses the
        /// text with the string overload of Lire. Any exception from these steps returns false
        /// instead of propagating.
        /// </summary>
        public bool FromByteZip(byte[] b_bufferZip)
        {
            bool bRetour = false;
            try
            {
                string str_fic_cam = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip(b_bufferZip));
                Lire(str_fic_cam);
                bRetour = true;
            }
            catch 
            {
                bRetour = false;
            }    
            return bRetour;
        }
    }
}
