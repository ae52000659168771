using System.Linq;
using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.GXF.Section.Data
{
    /// <summary>
    /// Clase de texto
    /// </summary>
    class Text : Entity
    {
        #region Privates Properties

        /// <summary>
        /// Punto de inserción
        /// </summary>
        private GxfPoint insertionPoint;

        /// <summary>
        /// Texto
        /// </summary>
        private string textString;

        /// <summary>
        /// Eje X de referencia
        /// </summary>
        private GxfPoint axisX;

        /// <summary>
        /// Eje Z de referencia
        /// </summary>
        private GxfPoint axisZ;

        /// <summary>
        /// Altura del texto
        /// </summary>
        private double height;
        #endregion

        #region Public Properties

        /// <summary>
        /// Punto de inserción
        /// </summary>
        [JsonProperty(Order = 1)]
        public GxfPoint InsertionPoint { get { return this.insertionPoint; }
                                         set { this.insertionPoint = value; }
        }

        /// <summary>
        /// Eje X de referencia
        /// </summary>

        [JsonProperty(Order = 2)]
        public GxfPoint AxisX { get { return this.axisX; } set { this.axisX = value; } }

        /// <summary>
        /// Eje Z de referencia
        /// </summary>
        [JsonProperty(Order = 3)]
        public GxfPoint AxisZ { get { return this.axisZ; } set { this.axisZ = value; } }

        /// <summary>
        /// Texto
        /// </summary>
        [JsonProperty(Order = 4)]
        public string TextString { get { return this.textString; } set { this.textString = value; } }

        /// <summary>
        /// Altura del texto
        /// </summary>
        [JsonProperty(Order = 5)]
        public double Height { get { return this.height; } set { this.height = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Text"/> class.
        /// </summary>
        public Text()
        {
            // The entity type is fixed to Text so that consumers reading the base Entity fields
            // can tell texts apart.
            this.entityType = EntityType.Text;
            // The insertion point stays null until it is filled, for example by
            // CreateFromEyeshotText.
            this.insertionPoint = null;
            // The text starts empty instead of null, so it always serialises as a string.
            this.textString = string.Empty;
        }

        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Text from eyeshot text
        /// </summary>
        /// <param name="text">Texto de eyeshot</param>
        public static Text CreateFromEyeshotText(devDept.Eyeshot.Entities.Text text)
        {
            // A null input gives a null result rather than an empty text.
            Text gxfText = null;
            if (text != null)
            {
                gxfText = new Text();
                // Insertion point, text, height and both plane axes are copied by value, so the
                // result does not follow later changes to the Eyeshot entity.
                gxfText.InsertionPoint = new GxfPoint(text.InsertionPoint);
                gxfText.TextString = text.TextString;
                gxfText.Height = text.Height;
                // Only the X and Z axes of the text plane are stored; Y follows from these two as
                // their cross product.
                gxfText.AxisX = new GxfPoint(text.Plane.AxisX);
                gxfText.AxisZ = new GxfPoint(text.Plane.AxisZ);

                // Graphic metadata is added last, after all geometric fields are set.
                gxfText.AddGraphicMetadata(text);
            }

            return gxfText;
        }


        #endregion Public Methods

    }
}
