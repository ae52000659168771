/*
 * Declares the common contract for model objects. It covers lifecycle calls (Insert, Select,
 * Modify, Delete), each returning bool, and navigation to children, hierarchic objects and the
 * father component. It also gives typed access to report and user properties. Batch getters fill a
 * caller-supplied Hashtable passed by ref, and single-value getters write into a ref argument of
 * the requested type.
 */
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using System.Collections;

namespace QuavoRio.Api.Model;

public interface IModelObject : IObject, ITekla
{
    bool Delete();

    IModelObjectEnumerator GetChildren();

    ICoordinateSystem GetCoordinateSystem();

    bool GetDoubleReportProperties(ArrayList Names, ref Hashtable Values);
    
    bool GetDoubleUserProperties(ref Hashtable Values);

    IBaseComponent GetFatherComponent();
    
    IModelObjectEnumerator GetHierarchicObjects();

    bool GetIntegerReportProperties(ArrayList Names, ref Hashtable Values);

    bool GetIntegerUserProperties(ref Hashtable Values);

    /// <summary>
    /// Phase comes back through an out parameter, so the language requires it to be assigned
    /// whatever the bool result.
    /// </summary>
    bool GetPhase(out IPhase Phase);

    bool GetReportProperty(string Name, ref double Value);

    bool GetReportProperty(string Name, ref int Value);

    bool GetReportProperty(string Name, ref string Value);

    bool GetStringReportProperties(ArrayList Names, ref Hashtable Values);

    bool GetStringUserProperties(ref Hashtable Values);

    bool GetUserProperty(string Name, ref double Value);

    bool GetUserProperty(string Name, ref int Value);

    bool GetUserProperty(string Name, ref string Value);

    bool GetAllUserProperties(ref Hashtable Value);

    bool Insert();

    bool Modify();

    bool Select();

    bool SetPhase(IPhase Phase);

    bool SetUserProperty(string Name, double Value);

    bool SetUserProperty(string Name, int Value);

    bool SetUserProperty(string Name, string Value);
}
