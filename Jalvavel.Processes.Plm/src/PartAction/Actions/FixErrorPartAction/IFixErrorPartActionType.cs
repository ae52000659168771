/*
 * One fix for a part error type, with an id and a name; Fix takes a Part_Row and returns a bool,
 * and InvokeMethod is its event.
 */
using ValvoNia.Base.TradCombos;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction
{
    public interface IFixErrorPartActionType
    {
        PartErrorTypeValue ErrorType { get; }
        int Id { get; }
        string Name { get; }
        event InvokeMethodEventHandler InvokeMethod;
        bool Fix(Part_Row partRow);
    }
}
