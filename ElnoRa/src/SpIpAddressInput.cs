/*
 * Derives SpIpAddressInput with no added behaviour; only the base constructor runs.
 */
namespace ElnoRa
{
    public class SpIpAddressInput : ValvoNia.UI.SpIpAddressInput
    {

        public SpIpAddressInput() : base()
        { 

        }
    }
}
