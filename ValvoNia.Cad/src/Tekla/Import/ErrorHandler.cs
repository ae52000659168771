/*
 * Collects import problems as readable text lines and later hands them to a status callback.
 * GetError turns an error kind, a part number and GUIDs into one translated message and appends it
 * to a shared list. SetError walks that list and passes each message out, so GetError calls must
 * come before SetError to be reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;

namespace ValvoNia.Cad.Tekla.Import
{
    public class ErrorHandler
    {
        //------------------------------------------------
        // Propriétés
        //------------------------------------------------

        private List<string> errors;
        /// <summary>
        /// Exposes the same list the methods use; assigning null makes SetError report nothing.
        /// </summary>
        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        //------------------------------------------------
        // Constructeur d'initialisation
        //------------------------------------------------

        public ErrorHandler()
        {
            errors = new List<string>();
        }

        /// <summary>
        /// Appends one message per call, and partNumber must not be null because it is searched
        /// first. The other-part GUID is used only by Hole and Unknown, and the exception text only
        /// by Exception.
        /// </summary>
        public void GetError(ErrorType errorType, string partNumber, string partGUID, string ohterPartGUID = null, string exceptionMessage = null)
        {
            // Keeps only the text before the first '#', so a part number such as B12#3 is reported
            // as B12.
            if (partNumber.Contains("#"))
            {
                int num = partNumber.IndexOf('#');
                if (num >= 0)
                {
                    partNumber = partNumber.Substring(0, num);
                }
            }
            // Most cases follow the pattern heading - label: part | 'guid', with each word run
            // through Traduction.TradWord; None, and any value without a case, adds nothing.
            switch (errorType)
            {
                case ErrorType.ProfileHeight:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Hauteur") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.ProfileWidth:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Largeur") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.ProfileItemLength:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Longueur") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.ProfileItemWidth:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Largeur") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.ProfileName:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Nom") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.ProfileType:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Forme") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.Hole:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Interférence") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'" + " | " + "'" + ohterPartGUID + "'");
                    break;
                case ErrorType.Position:
                    errors.Add(Traduction.TradWord("Position") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.Geometry:
                    errors.Add(Traduction.TradWord("Geometrie") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.Unknown:
                    errors.Add(Traduction.TradWord("Section") + ": " + Traduction.TradWord("Upsureté") + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'" + " | " + "'" + ohterPartGUID + "'");
                    break;
                case ErrorType.Exception:
                    // The raw exception message takes the place of a translated heading.
                    errors.Add(exceptionMessage + " - " + Traduction.TradWord("Saxo") + ": " + "" + partNumber + " | " + "'" + partGUID + "'");
                    break;
                case ErrorType.None:
                    break;
            }
        }
        /// <summary>
        /// Sends the stored messages to statusUpdater in the order they were added, each with an
        /// empty first argument. A null or empty list or a null callback produces no calls, and the
        /// list is not cleared, so a second call sends them again.
        /// </summary>
        public void SetError(Action<string, string> statusUpdater)
        {
            if(errors == null)
            {
                return;
            }
            if(errors.Count == 0)
            {
                return;
            }
            foreach(var err in errors)
            {
                if(statusUpdater != null)
                {
                    statusUpdater("", err);
                }               
            }
        }
    }
}
