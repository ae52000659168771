namespace ValvoNia.Base.WorkstationType
{
    /// <summary>
    /// The workstation kinds; each value is the Index of its WorkstationType item (see WorkstationTypeCollection.GetAll).
    /// </summary>
    public enum WsType
    {
        Stock = -1,
        Manual = 0,
        Plate = 1,
        Shearing = 2,
        Saw = 3,
        Drilling = 4,
        RobotCoping = 5,
        Notch = 6,
        Shotblasting = 7,
        RobotWelding = 8,
        EndPoint = 9,
        Convoying = 10,
        RobotPlateNesting = 11,
        PaintBooth = 12,
        EndWorkstation = 99,
        Site = 1000,
        Department = 2000,
        /// <summary>Status-like types that MessageWS_Factory (NormeLin.Base, another version) skips when it lists workstation icons; no part gives their values.</summary>
        Default = 3000,
        Alert = 3001,
        Error = 3002,
        Unknown = 3003,
        Empty = 3004,
        Off = 3005
    }
}
