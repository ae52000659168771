/*
 * Static helpers that build and mark PlmWebApiStream replies. A reply is started from a request,
 * or from a command name and a count of empty input slots, and it begins in the Processing state.
 * CreateWrongRetVal gives a bare stream in the Undefined state. SetObjectAsError later turns any
 * stream into an error reply, optionally carrying one named output value.
 */
using System;

namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    public static class PlmWebApiHelper
    {
        /// <summary>
        /// Creazione di una stream di ritorno col comando e i i parametri in input
        /// </summary>
        public static PlmWebApiStream CreateBasicRetVal (PlmWebApiStream inpObj)
        {
            PlmWebApiStream rtv = new PlmWebApiStream();

            if (rtv == null)
                return null;

            // The command is copied as given, while the string overload trims and upper-cases it,
            // so the two overloads can produce differently formatted commands.
            rtv.Command = inpObj.Command;
            rtv.ErrorStatus = PlmWebApiStream.ErrorStatusType.Processing;

            foreach (PlmWebApiParam pObj in inpObj.InputParams)
            {
                // Each input parameter is cloned, so changing the reply's parameters leaves the
                // request's own objects untouched.
                rtv.InputParams.Add(pObj.Clone() as PlmWebApiParam);
            }

            return rtv;
        }

        /// <summary>
        /// Creazione di una stream di ritorno col comando e i i parametri in input
        /// </summary>
        public static PlmWebApiStream CreateBasicRetVal(string strCommand, int numOfInputParam = 0)
        {
            PlmWebApiStream rtv = new PlmWebApiStream();
            int i;

            if (rtv == null)
                return null;

            rtv.Command = strCommand.Trim().ToUpper();

            // A count of zero or less adds no parameters, because the loop body never runs.
            for (i = 0; i < numOfInputParam; i++)
            {
                rtv.InputParams.Add(new PlmWebApiParam());
            }

            rtv.ErrorStatus = PlmWebApiStream.ErrorStatusType.Processing;

            return rtv;
        }

        /// <summary>
        /// Creazione di una stream errata
        /// </summary>
        public static PlmWebApiStream CreateWrongRetVal()
        {
            PlmWebApiStream rtv = new PlmWebApiStream();

            if (rtv == null)
                return null;

            rtv.ErrorStatus = PlmWebApiStream.ErrorStatusType.Undefined;

            return rtv;
        }

        /// <summary>
        /// Imposto l'oggetto con un errore
        /// </summary>
        public static void SetObjectAsError (PlmWebApiStream inpObj, string errorDescription = null, 
            string errorVar = null, string errorVal = null)
        {
            // Earlier output results are cleared first, so an error reply never mixes partial
            // results with the error.
            inpObj.OutputResults.Clear();
            inpObj.ErrorStatus = PlmWebApiStream.ErrorStatusType.Error;

            // A null or empty description leaves any previous ErrorStatusDescription in place
            // rather than blanking it.
            if (!String.IsNullOrEmpty (errorDescription))
                inpObj.ErrorStatusDescription = errorDescription;
            if (!String.IsNullOrEmpty (errorVar))
            {
                inpObj.SetInitialOutParam(1);
                // This writes to OutputResults[0] right after the clear, so it depends on
                // SetInitialOutParam(1) providing that first entry; a null or empty errorVal is
                // stored as "".
                inpObj.OutputResults[0].SetString(errorVar, String.IsNullOrEmpty (errorVal) ? "": errorVal);
            }
        }
    }
}
