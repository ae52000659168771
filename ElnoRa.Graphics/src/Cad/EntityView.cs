/*
 * Base view over an Eyeshot Entity that exposes its type name, layer, colour and colour method as
 * notifying properties, with the geometry subclasses adding their own. Colour, layer and colour
 * method are linked: choosing a colour switches the method to byEntity, while changing the layer
 * or choosing byLayer recomputes the colour through GetEntityColor. The editingColor flag keeps
 * those recomputations from flipping the method back. GetEntityColor resolves the colour from the
 * entity, from the layer dictionary or from the enclosing block reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Geometry;

namespace ElnoRa.Graphics.Cad
{
    public class EntityView : INotifyPropertyChanged
    {
        /// <summary>
        /// Wrapped entity; its properties are read and written directly, with no copy kept.
        /// </summary>
        protected Entity entity;
        /// <summary>
        /// Layer colour lookup keyed by layer name, used for byLayer resolution.
        /// </summary>
        protected Dictionary<string, Color> layerColors;
        /// <summary>
        /// Block context as a name and a block reference; both are consulted when the method is
        /// byBlock.
        /// </summary>
        protected Tuple<string, BlockReference> block;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When false, the Color setter leaves ColorMethod unchanged, so that a recomputed colour
        /// is not taken for a user choice.
        /// </summary>
        private bool editingColor = true;

        public EntityView(Entity entity, Dictionary<string, Color> layerColors, Tuple<string, BlockReference> block)
        {
            this.entity = entity;

            this.block = block;

            this.layerColors = layerColors;
        }

        #region Attribut commun

        // Attribut commun
        [Category("General")]
        [DisplayName("Type")]
        public string Type
        {
            get
            {
                var name = entity.GetType().ToString();

                // LastIndexOf returns -1 when there is no dot, so Substring(0) yields the whole
                // name; "devDept.Eyeshot.Entities.Arc" gives "Arc".
                var i = name.LastIndexOf('.');

                return name.Substring(i + 1);
            }


        }

        [Category("General")]
        [DisplayName("Calque")]
        public string LayerName
        {
            get
            {
               return entity.LayerName;
            }
            set
            {
                if (entity.LayerName != value)
                {
                    entity.LayerName = value;

                    // The recomputed colour must not reset the method: with byLayer and layer "A"
                    // mapped to red, the colour becomes red and the method stays byLayer.
                    this.editingColor = false;
                    Color = GetEntityColor(this.entity, this.layerColors);
                    this.editingColor = true;

                    OnPropertyChanged();
                }
            }
        }

        [Category("General")]
        [DisplayName("Couleur")]
        public System.Drawing.Color Color
        {

            get
            {
                return entity.Color;
            }
            set
            {
                if (entity.Color != value)
                {
                    entity.Color = value;

                    
                    // A direct colour choice switches the method to byEntity; that setter does not
                    // recompute the colour because the value is not byLayer.
                    if (this.editingColor)
                    {
                        ColorMethod = colorMethodType.byEntity;
                    }
                    OnPropertyChanged();
                }
            }
        }

        [Category("General")]
        [DisplayName("Methode")]
        public colorMethodType ColorMethod
        {
            get
            {
                return entity.ColorMethod;
            }
            set
            {
                if (entity.ColorMethod != value)
                {
                    entity.ColorMethod = value;
                    
                    if(value == colorMethodType.byLayer)
                    {
                        // Without clearing the flag, assigning the layer colour would set the
                        // method back to byEntity and undo this choice.
                        this.editingColor = false;
                        Color = GetEntityColor(this.entity, this.layerColors);
                        this.editingColor = true;
                    }

                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Outils et méthodes

        protected Point3D GetRoundedPoint(Point3D point, int decimals)
        {
            // Rounds a clone, leaving the caller's point untouched.
            Point3D clone = point.Clone() as Point3D;

            clone.X = ValvoNia.Base.Tools.Math.Round(clone.X, decimals, false);
            clone.Y = ValvoNia.Base.Tools.Math.Round(clone.Y, decimals, false);
            clone.Z = ValvoNia.Base.Tools.Math.Round(clone.Z, decimals, false);

            return clone;
        }

        protected Color GetEntityColor(Entity entity, Dictionary<string, Color> layerColors)
        {
            switch (entity.ColorMethod)
            {
                case colorMethodType.byEntity:
                    return entity.Color;
                case colorMethodType.byLayer:
                    // A layer missing from the dictionary breaks out of the switch and falls back
                    // to the entity's own colour.
                    if (layerColors.ContainsKey(entity.LayerName))
                    {
                        return layerColors[entity.LayerName];
                    }
                    break;
                case colorMethodType.byBlock:
                    // With no block, or a block named "Block1", the else branch forces the entity
                    // to byEntity white as a side effect.
                    if (this.block != null && this.block.Item1 != "Block1")
                    {
                        if (ReferenceEquals(this.block.Item2, entity))
                        {
                            // The block reference itself has no outer block to take a colour from.
                            return entity.Color;
                        }
                        if (this.block.Item2 != null)
                        {
                            // Recurses with the block reference's own colour method; if that is
                            // byBlock too, the ReferenceEquals test above ends the recursion.
                            return GetEntityColor(this.block.Item2, layerColors);
                        }
                        else
                        {
                            // Uses the indexer without ContainsKey, so a missing layer throws
                            // KeyNotFoundException here.
                            return layerColors[entity.LayerName];
                        }
                    }
                    else
                    {

                        // Changes the entity itself, so later reads of ColorMethod and Color
                        // return byEntity and white.
                        entity.ColorMethod = colorMethodType.byEntity;
                        entity.Color = Color.White;
                        return Color.White;


                    }
                default:
                    return entity.Color;
            }

            // Reached only by the byLayer break.
            return entity.Color;

        }

        public void RegenEntity(devDept.Eyeshot.Control.Design vptLayout)
        {
            // Regenerates the entity with the fixed value 0.0001 and the given design control.
            RegenParams parms = new RegenParams(0.0001, vptLayout);
            entity.Regen(parms);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The check avoids a NullReferenceException when nothing has subscribed.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        #endregion
    }
}
