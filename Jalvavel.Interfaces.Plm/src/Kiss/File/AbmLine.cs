/*
 * Parses a material line that holds a single code field, checks it, and links it to the sequence
 * and detail lines read before it. The constructor reads the code from the raw text. Check
 * validates the code's presence and length, then branches on the version taken from the file's
 * identification line: it appends this line to the Abms list of the latest preceding S line and,
 * in version 1.1, also to that of the latest preceding D line. Check needs those earlier lines to
 * be available through GetPreviousLines already, and links nothing when the version is neither 1.0
 * nor 1.1.
 */
using Jalvavel.Interfaces.Plm.Kiss.Common;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    using Resources = Jalvavel.Interfaces.Plm.Kiss.Common.Resources;
    /* Format : Fields      : X : Length :
       'A'    :             :   : 1      : Tag id
              : Code        :   : 16     : Material code
    */
    class AbmLine : KissFileLine
    {
        #region Properties
        /// <summary>
        /// Set to FileLineId.A in the constructor, the same tag value that AddressLine uses; it is
        /// passed with every error this line reports.
        /// </summary>
        public override FileLineId LineId { get; protected set; }
        public String Code { get; set; }
        #endregion

        #region Constructors
        public AbmLine(KissFile file, String rawData) : base(file, rawData)
        {
            LineId = FileLineId.A;
            IsMandatory = false;
            // Index 1 is the first field after the tag in the layout above.
            Int32 indexField = 1;
            Code = GetLineValue(indexField++);
        }
        #endregion

        #region Methods
        public override void Check()
        {
            // Validation du format
            if (String.IsNullOrWhiteSpace(Code))
                File.SetInvalidFile(LineId, Resources.CodeCannotBeNull);

            // A null Code makes this comparison null, hence false, so only the presence check
            // above reports it; a 17-character code is reported here.
            if (Code?.Length > 16)
                File.SetInvalidFile(LineId, Resources.CodeDontMatchFormat, Code);

            // Redéfinition de la liste des abms
            if (File.Identification?.VersionEnum == FileVersion.V10)
            {
                // In version 1.0 the material line is matched to the last of the sequence lines
                // returned by GetPreviousLines, as in version 1.1.
                List<IKissFileLine> sLines = File.GetPreviousLines(FileLineId.S);
                // A null or empty result reports the error and skips linking, so the material
                // stays attached to no sequence.
                if (sLines == null || sLines.Count == 0)
                    File.SetInvalidFile(LineId, Resources.AbmWithoutSequence);
                else
                {
                    SequenceLine sequenceLine = sLines[sLines.Count - 1] as SequenceLine;
                    // Version 1.0 allows one material per sequence: any material already on the
                    // list is reported, whatever its code.
                    if (sequenceLine.Abms?.Count > 0)
                        File.SetInvalidFile(LineId, Resources.SeveralAbmBelongsToSameSequence);

                    // The line is appended even after being reported, so the list holds every
                    // material read for that sequence.
                    sequenceLine.Abms.Add(this);
                }
            }
            // Redéfinition de la liste des abms, dans les versions 1.1 ...
            else if (File.Identification?.VersionEnum == FileVersion.V11)
            {
                // On les ajoute à la liste des AbmS
                List<IKissFileLine> sLines = File.GetPreviousLines(FileLineId.S);
                if (sLines == null || sLines.Count == 0)
                    File.SetInvalidFile(LineId, Resources.AbmWithoutSequenceAbm);
                else
                {
                    SequenceLine sequenceLine = sLines[sLines.Count - 1] as SequenceLine;

                    // Contrôle sur abm S
                    if (sequenceLine.Abms?.Count > 0)
                    {
                        // Version 1.1 allows several materials per sequence and reports only a
                        // repeated code: codes X then Y pass, while X then X is reported; the
                        // break keeps it to one message per line.
                        foreach (AbmLine abm in sequenceLine.Abms)
                            if (abm.Code == Code)
                            {
                                File.SetInvalidFile(LineId, Resources.SeveralAbmBelongsToSameSequence);
                                break;
                            }
                    }

                    sequenceLine.Abms.Add(this);
                }

                // On ajoute les abms aux DApS
                List<IKissFileLine> dLines = File.GetPreviousLines(FileLineId.D);
                // A missing detail line reuses the same message as a missing sequence line.
                if (dLines == null || dLines.Count == 0)
                    File.SetInvalidFile(LineId, Resources.AbmWithoutSequenceAbm);
                else
                {
                    // The same duplicate rule is applied to the latest detail line, so in version
                    // 1.1 a material ends up on both a sequence list and a detail list.
                    DetailLine detailLine = dLines[dLines.Count - 1] as DetailLine;
                    if (detailLine.Abms?.Count > 0)
                    {
                        foreach (AbmLine abm in detailLine.Abms)
                            if (abm.Code == Code)
                            {
                                File.SetInvalidFile(LineId, Resources.SeveralAbmBelongsToSameSequence);
                                break;
                            }
                    }

                    detailLine.Abms.Add(this);
                }
            }
        }
        #endregion
    }
}
