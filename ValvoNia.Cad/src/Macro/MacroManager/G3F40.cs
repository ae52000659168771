/*
 * Adds up to two front-web millings centred on (A, B): a slot with straight edges D long and ends
 * of radius E, and a circular hole of diameter C. Each milling goes into its own region.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// MacroModeler per la INTC
    /// </summary>
    [MacroModeler(MillName = "INTC40")]
    internal sealed class G3F40 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion milling;
            // The slot needs both D and E positive; with D>0 but E<=0 nothing is drawn. Each arc's
            // chord is 2E, equal to its diameter, so both ends are half circles.
            if (this.D > 0)
            {
                if (this.E > 0) //rounded
                {
                    milling = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb);

                    milling.DrawLine(this.A - this.D / 2, this.B - this.E, this.A + this.D / 2, this.B - this.E); //bottom line
                    milling.DrawArc(this.A + this.D / 2, this.B - this.E, this.A + this.D / 2, this.B + this.E, this.E); //right arc
                    milling.DrawLine(this.A + this.D / 2, this.B + this.E, this.A - this.D / 2, this.B + this.E); //top line
                    milling.DrawArc(this.A - this.D / 2, this.B + this.E, this.A - this.D / 2, this.B - this.E, this.E); //left arc

                    regions.Add(milling);
                }
            }
            // The hole depends only on C, so it can be added with or without the slot.
            if (this.C > 0)
            {
                milling = new MacroRegion(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb);
                milling.DrawCircle(this.A, this.B, this.C / 2);
                regions.Add(milling);
            }

        }
    }
}
