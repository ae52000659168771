namespace Jalvavel.Fnc
{
    /// <summary>
    /// The drilling types of FncParameter.DrillingTypeTooling that the Rensaren hole conversion tells apart: drilling without
    /// technology, drilling, punching, or punching or drilling by the face thickness. No part gives their values (chosen, in
    /// the order of the Telsazo export's DrillingType, 116, whose int it hands on).
    /// </summary>
    internal static class TYPE_DRILLING
    {
        public const int TYPE_DRILLING_MM = 0;
        public const int TYPE_DRILLING_STOP = 1;
        public const int TYPE_DRILLING_PUNCHED = 2;
        public const int TYPE_DRILLING_THICK = 3;
    }

    /// <summary>
    /// The marking tools of FncParameter.MarkingTypeTooling that the scribing mark conversion tells apart. No part gives
    /// their values (chosen, in the order of the Telsazo export's MarkingTechno, 116, whose int it hands on: disk, scribing,
    /// lead cut torch, inkjet, dot marking; scribing-or-plasma after them).
    /// </summary>
    internal static class WSTypeMarquage
    {
        public const int TYPE_STANDARD = 1;
        public const int TYPE_SCRIBING = 2;
        public const int TYPE_PLASMA = 3;
        public const int TYPE_INKJET = 4;
        public const int TYPE_PNEUMATIC = 5;
        public const int TYPE_SCRIBING_PLASMA = 6;
    }

    /// <summary>
    /// The pointing tools of FncParameter.PointingType that the plasma cutout conversion tells apart. No part gives their
    /// values (chosen, in the order of the Telsazo export's PointingType, 116: the pointing tool, then scribing).
    /// </summary>
    internal static class PointingType
    {
        public const int Author = 1;
        public const int Plasma = 2;
    }
}
