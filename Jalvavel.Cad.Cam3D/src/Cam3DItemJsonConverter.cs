/*
 * Serializes model items to JSON. The constructor records the public property names of the
 * observable collection base type, such as Count.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D;

public partial class Cam3DItemJsonConverter<T>: JsonConverter<T> where T : Cam3DItem
{
    private List<string> _stringCam3DItems;
    
    public Cam3DItemJsonConverter()
    {
        var properties = typeof(ObservableCollection<Cam3DItem>).GetProperties();
        _stringCam3DItems = properties.Select(p=>p.Name).ToList();
    }
}
