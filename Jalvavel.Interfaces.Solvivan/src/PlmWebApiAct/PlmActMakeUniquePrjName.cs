/*
 * Returns a project name not yet used, based on the requested one. It loads every existing project
 * name once, then tries the name itself, then the name with a six-digit counter appended, and
 * stops at the first candidate not in the table. The chosen name is written into a single output
 * result as "PrjName".
 */
using System;
using System.Linq;
using NormeLin.Base;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    internal class PlmActMakeUniquePrjName : IPlmActBaseItf
    {
        private PlmWebApiStream eo = null;
        private string prjName = null;
        private int cpyId;
        #region local class properties
        public PlmWebApiStream prcData
        {
            get { return eo; }
            set { eo = value; }
        }
        #endregion

        #region global intrface functions
        public bool ExecuteCommand(PlmWebApiStream prc)
        {
            // set param
            prcData = prc;

            // run internal command to read xml notation
            if (ParseInternalCommand() == false)
                return false;

            string _newName = null;
            int _index = 0;
            System.Data.DataTable _projectTab = NormeLin.Base.Project.Project_Factory.GetAllProjectNames(-1);

            // evaluate unique project name iterative if PrjName already exists
            while (_index < 1000000)
            {
                // Index 0 tries the trimmed name unchanged. After that, "Pump" becomes
                // "Pump_000001", "Pump_000002" and so on.
                if (_index == 0)
                    _newName = prjName;
                else
                    _newName = String.Format("{0}_{1:000000}", prjName, _index);

                // Single quotes are doubled so that the name stays inside the DataTable filter's
                // string literal; for example, A'B becomes 'A''B'.
                if (_projectTab.Select("ProjectName = '" + _newName.Replace("'", "''") + "'").Length == 0)
                {
                    break;
                }
                // If all one million candidates are taken, the loop ends and the last candidate
                // tried, with suffix 999999, is returned.
                _index++;
            }

            // outputs result
            prcData.SetInitialOutParam(1);
            prcData.OutputResults[0].SetString("PrjName", _newName, 0);
            return true;
        }

        /// <summary>
        /// Requires a "name" string and a "cpyId" int parameter. If either is missing, it returns
        /// false and ExecuteCommand stops before producing output.
        /// </summary>
        public bool ParseInternalCommand()
        {
            if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
                return false;

            PlmWebApiParam param = null;

            #region check project name
            param = prcData.HasInputParam("name", PlmWebApiParam.ParamType.String);
            if (param == null)
                return false;
            prjName = param.ToString().Trim();
            #endregion check project name

            #region check company id
            param = prcData.HasInputParam("cpyId", PlmWebApiParam.ParamType.Int);
            if (param == null)
                return false;
            cpyId = param.ToInt();
            #endregion check company id

            return true;
        }
        #endregion global interface functions
    }
}
