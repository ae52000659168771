/*
 * Default options for WebGL export: no template, every tooling kind included with holes as wire,
 * and real profiles off. All of these fields are inherited from Modelling3DOptions.
 */
using System;

namespace Jalvavel.Processes.Plm.WebGL
{
    [Serializable]
    public class ConvertToWebGLOptions : Modelling3DOptions
    {
        private bool useTemplate;
        public bool UseTemplate
        {
            get { return useTemplate; }
            set { useTemplate = value; }
        }

        public ConvertToWebGLOptions()
        {
            useTemplate = false;

            addAllToolings = true;
            addChamfers = true;
            addCuts = true;
            addCoping = true;
            addHoles = true;
            addScribings = true;
            addLeadcuts = true;
            addHolesAsWire = true;
            realProfiles = false;
        }
    }
}
