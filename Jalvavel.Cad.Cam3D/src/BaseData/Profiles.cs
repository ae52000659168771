/*
 * Finds a profile in the collection by its name, ignoring letter case.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using System;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    public class Profiles : Cam3DItem<Profile>
    {
        public Profile GetByName(string profileName)
        {
            // A null name matches no item and returns null; with duplicate names the first one
            // wins.
            return this.FirstOrDefault(m => m.Name.ToUpper() == profileName?.ToUpper());
        }
    }
}
