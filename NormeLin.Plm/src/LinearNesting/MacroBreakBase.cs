/*
 * Holds a macro break as FNC cope blocks computed up front for each of the four part orientations.
 * The constructor converts the part macro once per orientation. Invert then switches which block
 * is current, and GetMacroLine, IsInitialFinal and CanNest read from that current block. A copy
 * takes over the source's orientation and its per-orientation entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NormeLin.Plm.LinearNesting
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam.Interfaces;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cn.Extensions;
    using Jalvavel.Fnc;
    using Jalvavel.Fnc.PartBlock;

    public abstract class MacroBreakBase : BreakBase
    {
        #region Variables
        /// <summary>
        /// Holds one entry per PartRetState, filled in the constructor. An entry is null when
        /// GetRotatedMacro returns null, and Invert refuses to switch to such an entry.
        /// </summary>
        Dictionary<PartRetState, CopeBlock> myRotatedFncMacros = new Dictionary<PartRetState, CopeBlock>();
        /// <summary>
        /// After construction or Invert this is always the entry for retState.
        /// </summary>
        CopeBlock myFncMacro = null;
        PartRetState retState = PartRetState.Initial;
        #endregion

        #region Typs
        public CopeBlock CopeBlock { get { return this.myFncMacro; } }
        #endregion

        #region Ctor
        public MacroBreakBase(PartMacro partMacro, ICamShape camShape, BreakType notchType) : base(notchType)
        {
            if (partMacro == null)
                throw new ArgumentNullException("partMacro");
            this.FillRotatedFncMacros(partMacro, PartRetState.Initial, camShape);
            this.FillRotatedFncMacros(partMacro, PartRetState.RotatedX, camShape);
            this.FillRotatedFncMacros(partMacro, PartRetState.RotatedY, camShape);
            this.FillRotatedFncMacros(partMacro, PartRetState.RotatedXY, camShape);
            // Starts on the unrotated block, which matches retState's initial value.
            this.myFncMacro = this.myRotatedFncMacros[PartRetState.Initial];
        }
        public MacroBreakBase(MacroBreakBase notchMacro) : base(notchMacro.BreakType)
        {
            if (this.myRotatedFncMacros == null)
                throw new ArgumentNullException("myRotatedFncMacros");
            this.retState = notchMacro.retState;
            foreach (var pair in notchMacro.myRotatedFncMacros)
                this.myRotatedFncMacros.Add(pair.Key, pair.Value);
            // Indexes with the source's orientation, so the copy starts in the same orientation as
            // its source.
            this.myFncMacro = this.myRotatedFncMacros[this.retState];
        }
        #endregion 

        #region Functions
        void FillRotatedFncMacros(PartMacro pm, PartRetState retState, ICamShape camShape)
        {
            PartMacro rotatedMacro = null;
            // The X flag is true for RotatedX and RotatedXY and the Y flag for RotatedY and
            // RotatedXY; RotatedXY, for example, passes true, true. Initial uses the macro
            // unchanged.
            if (retState != PartRetState.Initial)
                rotatedMacro = pm.GetRotatedMacro(camShape, retState == PartRetState.RotatedX || retState == PartRetState.RotatedXY, retState == PartRetState.RotatedY || retState == PartRetState.RotatedXY);
            else
                rotatedMacro = pm;

            CopeBlock copeBlock = null;
            if (rotatedMacro != null)
                copeBlock = rotatedMacro.ToFnc<CopeBlock>();
            else
                copeBlock = null;
            // Add throws if a state is filled twice, so each state must be filled exactly once, as
            // the constructor does.
            this.myRotatedFncMacros.Add(retState, copeBlock);
        }
        /// <summary>
        /// Writes the block of the current orientation, so the text changes after Invert.
        /// </summary>
        public string GetMacroLine()
        {
            StringBuilder sb = new StringBuilder();
            // Written in millimetres, the unit FNC files take when the other version's call names none.
            this.myFncMacro.Write(sb, Jalvavel.Fnc.FncUnit.Millimeter);
            return sb.ToString();
        }
        public void Invert(PartRetState retState, bool angleProfile)
        {
            // Checks the target entry before switching, so a failed call leaves the current
            // orientation and block unchanged.
            if (this.myRotatedFncMacros[retState] == null)
                throw new InvalidOperationException("RotatedFncMacro " + retState.ToString() + " should not be null");
            this.retState = retState;
            this.myFncMacro = this.myRotatedFncMacros[this.retState];
        }
        public override bool IsInitialFinal()
        {
            // This entry is the same block as myFncMacro, since both follow retState.
            string fncMacro = this.myRotatedFncMacros[this.retState].Mac;
            if (!fncMacro.StartsWith("=NOTCH:LIGNE=") && !fncMacro.StartsWith("=PROFIL:FREQ6="))
                return false;
            return true;
        }
        /// <summary>
        /// Throws ArgumentNullException on a null argument. Both current blocks' Mac values must be
        /// in the set built below, and their B values must pass CompareFunctions.EqualWithPrecision
        /// with tolerance 0.01.
        /// </summary>
        public static bool CanNest(NotchMacro notch1, NotchMacro notch2)
        {
            if (notch1 == null)
                throw new ArgumentNullException("notch1");
            if (notch2 == null)
                throw new ArgumentNullException("notch2");
            HashSet<string> groups = new HashSet<string>();
            groups.Add("=NOTCH:LIGNE=");
            groups.Add("GROUP_MACRO_PLACEHOLDER");
            // Mac is matched as a whole string, not by prefix as in IsInitialFinal.
            if (groups.Contains(notch1.myFncMacro.Mac) && groups.Contains(notch2.myFncMacro.Mac))
                if (CompareFunctions.EqualWithPrecision(notch1.myFncMacro.B, notch2.myFncMacro.B, 0.01))
                    return true;
            return false;
        }
        #endregion
    }
}
