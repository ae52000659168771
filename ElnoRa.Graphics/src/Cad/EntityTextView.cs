/*
 * Wraps a Text entity so that its insertion point coordinates, string and height can be read and
 * edited as properties grouped under "Geometrie" with display names. Each getter reads straight
 * from the entity. Each setter writes only when the value differs and then raises a change
 * notification.
 */
namespace ElnoRa.Graphics.Cad
{
  using devDept.Eyeshot.Entities;
  using devDept.Graphics;
  using System;
  using System.ComponentModel;
  using System.Drawing;

  public class EntityTextView : EntityView
  {
    /// <summary>
    /// The properties cast entity to Text, so they assume it holds a Text.
    /// </summary>
    public EntityTextView(Text entity, System.Collections.Generic.Dictionary<string, Color> layerColors, Tuple<string, BlockReference> block) : base(entity, layerColors, block)
    {
    }

    [Category("Geometrie")]
    [DisplayName("Position X")]
    public double PosititionX
    {

      // The value is shown rounded to 3 decimals, but the setter compares the unrounded value. A
      // stored 1.23456 reads as 1.235, and writing 1.235 back replaces it and raises a
      // notification.
      get => Math.Round(((Text)entity).InsertionPoint.X, 3);

      set
      {
        // Exact double comparison: an equal value is neither written nor announced.
        if (((Text)entity).InsertionPoint.X != value)
        {
          ((Text)entity).InsertionPoint.X = value;
          OnPropertyChanged(eu.bst(616));
        }
      }
    }

    [Category("Geometrie")]
    [DisplayName("Position Y")]
    public double PosititionY
    {

      get => Math.Round(((Text)entity).InsertionPoint.Y, 3);

      set
      {
        if (((Text)entity).InsertionPoint.Y != value)
        {
          ((Text)entity).InsertionPoint.Y = value;
          OnPropertyChanged(eu.bst(605));
        }
      }
    }

    [Category("Geometrie")]
    [DisplayName("Position Z")]
    public double PosititionZ
    {

      get => Math.Round(((Text)entity).InsertionPoint.Z, 3);

      set
      {
        if (((Text)entity).InsertionPoint.Z != value)
        {
          ((Text)entity).InsertionPoint.Z = value;
          OnPropertyChanged(eu.bst(585));
        }
      }
    }

    [Category("Geometrie")]
    [DisplayName("Texte")]
    public string Text
    {

      get => ((Text)entity).TextString;

      set
      {
        if (((Text)entity).TextString != value)
        {
          ((Text)entity).TextString = value;
          OnPropertyChanged(eu.bst(949));
        }
      }
    }

    [Category("Geometrie")]
    [DisplayName("Taille")]
    public double Height
    {
      // Unlike the positions, height is returned unrounded.
      get => ((Text)entity).Height;
      set
      {
        if (((Text)entity).Height != value)
        {
          ((Text)entity).Height = value;
          OnPropertyChanged(eu.bst(952));
        }
      }
    }
  } 
}
