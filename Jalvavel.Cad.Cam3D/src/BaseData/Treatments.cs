/*
 * Finds a treatment in the collection by its name, ignoring letter case.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using System;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    public class Treatments : Cam3DItem<Treatment>
    {
        public Treatment GetByName(string treatmentName)
        {
            // A null name matches no item and returns null; with duplicate names the first one
            // wins.
            return this.FirstOrDefault(m => m.Name.ToUpper() == treatmentName?.ToUpper());
        }
    }
}
