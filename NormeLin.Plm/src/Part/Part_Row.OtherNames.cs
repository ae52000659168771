using System;
using System.Collections.Generic;
using NormeLin.Base.Material;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using ValvoNia.Cad.Cam3D.Toolings;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Names under which other-version pieces of Part_Row reach its cached rows, backing fields and profile: each forwards to the
    /// member of this version that holds the same thing.
    /// </summary>
    public partial class Part_Row
    {
        // The column names ProductionEntityBarBundle (another version) reads part rows by; each holds its column.
        public const string PCE_ID_S = "PCE_ID";
        public const string BAR_ID_S = "BAR_ID";
        public const string PDE_KEY_1_S = "PDE_KEY_1";
        // The revision-number column that 141's part tool grid (another version) writes on a tool change: the project's revision
        // total that ComNbRev reads.
        public const string cFLD_COM_NB_REV = CommProp.TOT_NB_REV.Name;

        // Backing fields of BradavanUsi, BradavanUsiNotMachine, GrpProfilForced and PreviousStandardProductName (Part_Row.NotifyPropertyChanged).
        private List<int> bradavanUsi;
        private List<int> bradavanUsiNotMachine;
        private bool grpProfilForced;
        private string previousStandardProductName;

        private Profile_Row Prf => ProfileRow();
        private Profile_Row GetProfil() => ProfileRow();
        private Profile_Row GetProfile() => ProfileRow();
        private void GetProfileRow(Profile_Row profileRow) => ProfileRow(profileRow);
        private Profile_Row GetEncCatRow() => ProfileRow();
        private Profile_Row Profile_Row => ProfileRow();
        public double ComputeWeight(bool isGross) => DoComputeWeight(isGross);
        private double DoComputeWeight(Product_Row productRow) => GetUnitaryWeight(productRow);
        private ValvoNia.Base.Enums.Profile_Category GetCategory() => ProfileRow().GetCategory();

        public object PRF_H
        {
            get
            {
                if (base.ContainProperty("PRF_H"))
                {
                    return this["PRF_H"];
                }
                return DBNull.Value;
            }
        }

        public object PRF_B
        {
            get
            {
                if (base.ContainProperty("PRF_B"))
                {
                    return this["PRF_B"];
                }
                return DBNull.Value;
            }
        }

        public object TES_GRO_PLA
        {
            get
            {
                if (base.ContainProperty("TES_GRO_PLA"))
                {
                    return this["TES_GRO_PLA"];
                }
                return DBNull.Value;
            }
        }
    }
}
