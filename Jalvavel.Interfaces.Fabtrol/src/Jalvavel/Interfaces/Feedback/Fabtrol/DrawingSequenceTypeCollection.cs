/*
 * Builds the fixed list of three drawing sequence choices, each paired with its text code, as a
 * BindingList that a form can bind to.
 */
using ValvoNia.Base;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public class DrawingSequenceTypeCollection : BindingList<DrawingSequenceType>
    {
        public static DrawingSequenceTypeCollection GetAll()
        {
            // Each call returns a new list.
            return new DrawingSequenceTypeCollection
            {
                new DrawingSequenceType(DrawingSequence.No, "Numéro"),
                new DrawingSequenceType(DrawingSequence.Description, "Description"),
                new DrawingSequenceType(DrawingSequence.Name, "Nom")
            };
        }
    }
}
