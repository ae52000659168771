/*
 * Serializable entry of PlateNesting.PlateNestingInfos holding a name, quantity, length, time and
 * an untyped description, with no logic of its own.
 */
using System;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class PlateNestingInfos
    {
        #region Public Properties

        public string Name { get; set; }

        public int Quantity { get; set; }

        public float Length { get; set; }

        public int TimeSpend { get; set; }

        public Object Description { get; set; }

        #endregion Public Properties
    }
}
