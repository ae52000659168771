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
        Off = 3005,
        /// <summary>Workstation kinds of another version that NormeLin.Plm's Ws_Factory and Ws_Table name; no part gives their values (chosen).</summary>
        Laminate = 4000,
        Press = 4001,
        OutsourceOperation = 4002,
        Debiting = 4003,
        Cut = 4004,
        Commun = 4005,
        /// <summary>Flags of another version that Ws_Factory tests in WS_STAT one bit each; no part gives their values (chosen: one bit each).</summary>
        Subcontract = 0x10000,
        NoExport = 0x20000,
        ProductionItem = 0x40000,
        DrillingMachine = 0x80000,
        Plasma = 0x100000,
        Autogenous = 0x200000,
        Laser = 0x400000
    }
}
