/*
 * Test command that answers with a timestamp line and echoes an optional InputData string back,
 * trimmed, as the second output result.
 */
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using Jalvavel.Processes.Plm.Pni;
using System;
using System.Linq;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    class PlmActSimpleTest : IPlmActBaseItf
    {

        PlmWebApiStream _prcData;
        public PlmWebApiStream prcData
        {
            get
            {
                return _prcData;
            }
            set
            {
                _prcData = value;
            }
        }

        private string inputData;

        public bool ExecuteCommand(PlmWebApiStream prc)
        {
            prcData = prc;

            // Parsing fails only when the stream or its parameter list is missing or empty; a
            // missing InputData is accepted.
            if (!ParseInternalCommand()) return false;
            // Two output slots are created first, so OutputResults[0] and [1] can be indexed.
            prcData.SetInitialOutParam(2);
            prcData.OutputResults[0].SetString("SimpleTest", $"Test from : {DateTime.Now.ToString()}", 0);
            prcData.OutputResults[1].SetString("InputData", inputData??"", 0);
            return true;
        }

        public bool ParseInternalCommand()
        {
            if ((prcData == null) || (prcData.InputParams == null) || (prcData.InputParams.Count == 0)) { return false; }

            Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiParam pr = null;

            pr = prcData.HasInputParam("InputData", Jalvavel.Processes.Plm.WebApiTools.MultiCommand.PlmWebApiParam.ParamType.String);
            // Without the parameter, inputData stays null, and the echo below sends an empty
            // string.
            if (pr == null) return true;
            else
            {
                this.inputData = pr.ToString().Trim();

            }
            return true;
        }

    }






}
