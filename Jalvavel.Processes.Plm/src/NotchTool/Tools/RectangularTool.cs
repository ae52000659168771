/*
 * A rectangular notch tool that adds four numeric parameters to the inherited Overlap, each
 * property reading and writing its parameter so that changes flow out through Tool's
 * PropertyChanged event.
 */
namespace Jalvavel.Processes.Plm.NotchTool.Tools
{
   public class RectangularTool : Tool
   {
      private IToolParameter height;
      private IToolParameter width;
      private IToolParameter originGap;
      private IToolParameter radius;

      public double Height
      {
         get
         {
            return this.height.Value;
         }
         set
         {
            this.height.Value = value;
         }
      }

      public double Width
      {
         get
         {
            return this.width.Value;
         }
         set
         {
            this.width.Value = value;
         }
      }

      public double Radius
      {
         get
         {
            return this.radius.Value;
         }
         set
         {
            this.radius.Value = value;
         }
      }

      public double OriginGap
      {
         get
         {
            return this.originGap.Value;
         }
         set
         {
            this.originGap.Value = value;
         }
      }

      public RectangularTool()
         : base(ToolShape.Rectangle)
      {
         // Keys differ from property names in case and, for Radius, in word: the indexer wants
         // "width", "height", "OriginGap" and "corner", while change events report "Width",
         // "Height", "OriginGap" and "Radius".
         this.width = RegisterParameter("width", "Width");
         this.height = RegisterParameter("height", "Height");
         this.originGap = RegisterParameter("OriginGap", "OriginGap");
         this.radius = RegisterParameter("corner", "Radius");
      }
   }
}
