/*
 * A named list of CamIso lines whose Name is "Defaut" until a caller sets another.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamIsoList : List<CamIso>
    {
        private string _name;
        public string Name { get => _name; set => _name = value; }
        public CamIsoList()
        {
            Name = "Defaut";
        }
    }
}
