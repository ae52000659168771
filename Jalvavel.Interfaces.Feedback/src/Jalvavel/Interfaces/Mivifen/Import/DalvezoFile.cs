/*
 * Reads a single-line feedback file and parses it with BhDataElement. The result is kept only when
 * the line parsed and its machine ID equals CncCode, so CncCode must be set before ReadFile.
 */
namespace Jalvavel.Interfaces.Mivifen.Import
{
    using System;
    using System.IO;

    internal class DalvezoFile : IDisposable
    {
        private BhDataElement _barElement;
        private bool _isPlateCtrlMode;
        public bool IsPlateNesting => _isPlateCtrlMode;
        private string _bhNestCncCode = string.Empty;
        public string CncCode
        {
            get => _bhNestCncCode;
            set => _bhNestCncCode = value;
        }
        public BhDataElement BarElement => _barElement;
        public DalvezoFile()
        {
        }
        public bool ReadFile(string filePath)
        {
            bool flag = false;
            string[] strArray = File.ReadAllLines(filePath);
            // Cleared first so that a failed call does not leave the previous file's element in
            // BarElement.
            _barElement = null;
            // Only one-line files are considered; any other file returns false and stays in place.
            if (strArray.Length != 1)
            {
                return false;
            }
            BhDataElement bhDataElement = new BhDataElement();
            bhDataElement.fileName = filePath;
            flag = bhDataElement.FromString(strArray[0]);
            // A line that failed to parse but names this machine is moved to ORDINI_ESEGUITI with
            // its extension unchanged, because this flag is neither the no-valid-data case nor the
            // OK case.
            if (!flag && bhDataElement.MachineIdIsTheSame(_bhNestCncCode))
            {
                bhDataElement.RenameFileAsResult(RenameFileFlag.ThisMachineButNoDataToProcess);
                return false;
            }
            // A line that did not parse or that belongs to another machine is left in place.
            if (!flag || !bhDataElement.MachineIdIsTheSame(_bhNestCncCode))
            {
                return false;
            }
            _barElement = bhDataElement;
            return true;
        }
        public void Dispose()
        {
        }
    }
}
