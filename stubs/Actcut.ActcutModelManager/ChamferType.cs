// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The chamfer an element of a profile carries (the engine's names).</summary>
    public enum ChamferType
    {
        None, BevelEspanso, Lato1InclinatoEspanso, Lato2InclinatoEspanso, Lato1ContornatoEspanso, Lato2ContornatoEspanso,
        BevelFissoEspanso, PersonalizzatoEspanso, SpigoloBAi, SpigoloBAe, SpigoloAAi, SpigoloAAe, DoppioArcoEspanso
    }
}
