/*
 * Holds a notch tool's identity, shape, number and a set of numeric parameters, and reports each
 * change through INotifyPropertyChanged. Derived constructors call RegisterParameter to add named
 * parameters to a lookup, while the base constructor creates Overlap outside it. Each parameter's
 * ValueChanged is forwarded as PropertyChanged with the property name given at creation, so a
 * listener sees, for example, "Width" rather than "Value".
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.NotchTool
{
   using System;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Runtime.CompilerServices;
   using System.Xml.Serialization;

   [Serializable]
   [DebuggerDisplay("[{this.ToolNumber}] {this.Guid} - {this.Shape}")]
   public abstract partial class Tool : INotifyPropertyChanged
   {
      private Guid guid = Guid.NewGuid();
      /// <summary>
      /// Keyed by parameter name, not property name; only parameters made with isRequired true go
      /// in, so Overlap never does.
      /// </summary>
      private readonly Dictionary<string, IToolParameter> parameters = new Dictionary<string, IToolParameter>();
      private ToolShape shape = ToolShape.Triangle;
      private int toolNumber = 1;
      /// <summary>
      /// Created in the base constructor, so it exists before any derived constructor body runs.
      /// </summary>
      private IToolParameter overlap;

      [XmlAttribute]
      public Guid Guid
      {
         get
         {
            return this.guid;
         }
         set
         {
            if (this.guid != value)
            {
               this.guid = value;
               this.OnPropertyChanged(nameof(this.Guid));
            }
         }
      }

      [XmlAttribute]
      public ToolShape Shape
      {
         get
         {
            return this.shape;
         }
      }

      [XmlAttribute]
      public int ToolNumber
      {
         get
         {
            return this.toolNumber;
         }
         set
         {
            if (this.toolNumber != value)
            {
               this.toolNumber = value;
               this.OnPropertyChanged(nameof(this.ToolNumber));
            }
         }
      }

      [XmlAttribute]
      public double Overlap
      {
         get
         {
            return this.overlap.Value;
         }
         set
         {
            this.overlap.Value = value;
         }
      }

      /// <summary>
      /// Throws KeyNotFoundException for a name that was never registered, "overlap" included.
      /// </summary>
      public IToolParameter this[string parameterName]
      {
         get
         {
            return this.parameters[parameterName];
         }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      public Tool(ToolShape shape)
      {
         this.shape = shape;

         // Not required, so it lives only in the field and is absent from the indexer and
         // GetParameterList.
         this.overlap = this.CreateParameter("overlap", nameof(this.Overlap), false);
      }

      protected IToolParameter RegisterParameter(string parameterName, string propertyName)
      {
         return this.CreateParameter(parameterName, propertyName, true);
      }

      private IToolParameter CreateParameter(string parameterName, string propertyName, bool isRequired)
      {
         IToolParameter parameter = new ToolParameter(propertyName);
         parameter.ValueChanged += this.ParameterValueChanged;

         if (isRequired == true)
         {
            // Add throws ArgumentException if the same parameter name is registered twice.
            this.parameters.Add(parameterName, parameter);
         }

         return parameter;
      }

      private void ParameterValueChanged(object sender, EventArgs e)
      {
         var parameter = (IToolParameter)sender;
         // The stored property name makes a parameter change look like a change to the matching
         // Tool property.
         this.OnPropertyChanged(parameter.Name);
      }

      protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
      {
         if (this.PropertyChanged != null)
         {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
         }
      }

      public string[] GetParameterList()
      {
         return this.parameters.Keys.ToArray();
      }
   }
}
