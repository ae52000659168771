/*
 * Wraps a sawing block (MSawBlock) as a break of type SawingMacro. Invert replaces the block with
 * an adjusted copy for the requested rotation, and GetMacroLine writes the current block. IsValid
 * and CutCount pass the block's A to E values to the PartMacro sawing helpers. BreakBase.CanNest
 * returns false for this type.
 */
using System;
using System.Text;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;

namespace NormeLin.Plm.LinearNesting
{
    public class SawingMacro: BreakBase
    {
        #region Variables
        /// <summary>
        /// Rejected when null by the constructor; Invert replaces it only with the block's Copy
        /// result.
        /// </summary>
        MSawBlock fncMacro = null;
        #endregion
        #region Types
        public MSawBlock FncMacro { get { return this.fncMacro; } }
        #endregion
        #region Ctor
        public SawingMacro(MSawBlock fncMacro)
            : base(BreakType.SawingMacro)
        {
            if (fncMacro == null)
                throw new ArgumentNullException("fncMacro");
            this.fncMacro = fncMacro;
        }
        #endregion 
        #region Functions
        public string GetMacroLine()
        {
            StringBuilder sb = new StringBuilder();
            // With the type header, in millimetres (the other version's call names no unit).
            this.fncMacro.Write(sb, true, true, Jalvavel.Fnc.FncUnit.Millimeter);
            return sb.ToString();
        }

        public void Invert(PartRetState retState, bool angleProfile)
        {
            // Changes go onto a copy that is assigned only at the end of a recognised case, so a
            // throw leaves the block as it was. Initial, any other state, or angleProfile set to
            // true throws InvalidOperationException.
            if (!angleProfile)
            {
                var newFncMacro= this.fncMacro.Copy();
                // RotatedX swaps the A/B pair with the C/D pair and negates E. For example, A=10,
                // B=20, C=30, D=40, E=5 becomes A=30, B=40, C=10, D=20, E=-5. Reading from the
                // untouched field keeps the swap from overwriting its own inputs.
                if (retState == PartRetState.RotatedX)
                {
                    newFncMacro.A = this.fncMacro.C;
                    newFncMacro.B = this.fncMacro.D;
                    newFncMacro.C = this.fncMacro.A;
                    newFncMacro.D = this.fncMacro.B;
                    newFncMacro.E = -this.fncMacro.E;
                    this.fncMacro = newFncMacro;
                }
                else if (retState == PartRetState.RotatedY)
                {
                    // RotatedY only flips the flags: Vxi 1 becomes Vxi 0 with Vxf 1, and any other
                    // Vxi gives Vxi 1 with Vxf 0, whatever Vxf was.
                    if (newFncMacro.Vxi == 1)
                    {
                        newFncMacro.Vxi = 0;
                        newFncMacro.Vxf = 1;
                    }
                    else
                    {
                        newFncMacro.Vxi = 1;
                        newFncMacro.Vxf = 0;
                    }
                    this.fncMacro = newFncMacro;
                }
                else if (retState == PartRetState.RotatedXY)
                {
                    // RotatedXY applies both changes, the RotatedX swap and negation followed by
                    // the RotatedY flag flip.
                    newFncMacro.A = this.fncMacro.C;
                    newFncMacro.B = this.fncMacro.D;
                    newFncMacro.C = this.fncMacro.A;
                    newFncMacro.D = this.fncMacro.B;
                    newFncMacro.E = -this.fncMacro.E;
                    if (newFncMacro.Vxi == 1)
                    {
                        newFncMacro.Vxi = 0;
                        newFncMacro.Vxf = 1;
                    }
                        
                    else
                    {
                        newFncMacro.Vxi = 1;
                        newFncMacro.Vxf = 0;
                    }
                    this.fncMacro = newFncMacro;
                }
                else
                    throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();
        }

        public override BreakBase Copy()
        {
            // Passes the current block itself to the new break. Invert sets its changes on the
            // block's Copy result rather than on this shared block.
            return new SawingMacro(this.FncMacro);
        }

        /// <summary>
        /// Returns true unless checkCutsAngle is set. When it is set, each angle from
        /// CutAnglesForSawingMacro must pass CheckCutAngleValue, and the first failure returns
        /// false. The angles are computed from the Vxf flag, A to E, profilHeight and isU.
        /// </summary>
        public bool IsValid(double profilHeight, bool isU, bool checkCutsAngle = false, double minCutAngle = -90, double maxCutAngle = 90, double maxCutLength = 0, MachineType machineType = default(MachineType))
        {
            if (checkCutsAngle)
            {
                foreach (var angle in ValvoNia.Cad.Cam3D.Toolings.PartMacro.CutAnglesForSawingMacro(this.fncMacro.Vxf==1, this.fncMacro.A, this.fncMacro.B, this.fncMacro.C, this.fncMacro.D, this.fncMacro.E, profilHeight, isU))
                    if (!LinearNestingParameters.CheckCutAngleValue(angle, profilHeight, minCutAngle, maxCutAngle, maxCutLength))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// Counts cuts from A to E and height only. The Vxi and Vxf flags are not passed, so the
        /// flag flip in Invert leaves the count unchanged.
        /// </summary>
        public int CutCount(double height)
        {
            return ValvoNia.Cad.Cam3D.Toolings.PartMacro.CutCountForSawingMacro("SP-MAC-307", this.fncMacro.A, this.fncMacro.B, this.fncMacro.C, this.fncMacro.D, this.fncMacro.E, height); 
        }
        #endregion 

    }
}
