/*
 * Carries a material list and a print flag into DocViewerProcess. Both are set once in the
 * constructor and are read only through getters.
 */
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class DocViewerArgs
    {
        private List<MaterialData> _bradavanMaterialData;
        private bool _print;

        public List<MaterialData> BradavanMaterialData    {            get            {                return _bradavanMaterialData;            }             }
        public bool Print    {            get            {                return _print;            }             }

        public DocViewerArgs(List<MaterialData> bradavanMaterialData, bool print)
        {
            // A null list is rejected here, but an empty list is accepted.
            if (bradavanMaterialData==null)
            {
                throw new ArgumentNullException("bradavanMaterialData NotDef");

            }
            this._bradavanMaterialData = bradavanMaterialData;
            this._print = print;
        }
    }
}
