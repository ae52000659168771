namespace QuavoRio.Api.Model
{
    /// <summary>
    /// The BoltCircle object inherits the BoltGroup base class giving it the ability to create a circular group of bolts oin a circle of given diameter. 
    /// This interface is implemented in TeklaStructuresModel, BoltCircle extends BoltGroup and implements IBoltCircle. 
    /// </summary>
    public interface IBoltCircle : IBoltGroup, ITekla
    {
        /// <summary>
        /// Diameter is the diameter of the circle the bolts are placed on.
        /// </summary>
        double Diameter { get; set; }
    }
}
