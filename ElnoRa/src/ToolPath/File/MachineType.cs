/*
 * By default numbering Undefined is 0, then RightTipoG 1, LeftTipoG 2 and TipoB254 3.
 */
namespace ElnoRa.ToolPath.File {
    public enum MachineType { Undefined, RightTipoG, LeftTipoG, TipoB254 }
}
