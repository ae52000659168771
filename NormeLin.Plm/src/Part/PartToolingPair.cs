/*
 * Holds one numbered link between a part and a tool and exposes it through a generic
 * int-int-int-float interface. Int1 is the index, Int2 the part id and Int3 the tool id.
 */
using NormeLin.Base;
using System;
using Jalvavel.Processes.Base;

namespace NormeLin.Plm.Part
{
    public class PartToolingPair : ITabGenericIntIntIntFloat
    {
        private int index;
        private int pceId;
        private int toolId;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public int PceId
        {
            get { return pceId; }
            set { pceId = value; }
        }

        public int ToolId
        {
            get { return toolId; }
            set { toolId = value; }
        }

        public PartToolingPair(int index, int pceId, int toolId)
        {
            this.Index = index;
            this.PceId = pceId;
            this.ToolId = toolId;
        }


        #region ITabGenericIntIntIntFloat Membres

        public int? Int1
        {
            get { return Index; }
        }

        public int? Int2
        {
            get { return PceId; }
        }

        public int? Int3
        {
            get { return ToolId; }
        }

        /// <summary>
        /// A pair carries no numeric value, so the float slot always reports 0.
        /// </summary>
        public double? Float
        {
            get { return 0; }
        }

        #endregion
    }
}
