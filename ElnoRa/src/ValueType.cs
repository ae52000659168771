namespace ElnoRa {
    /// <summary>
    /// The time unit of the spinner's value.
    /// </summary>
    public enum ValueType {
        Milliseconds,
        Seconds,
        Minutes,
        // chosen: another version's unit that 111's AssCatTimeEditor sets; the conversions know only the three above
        TextBox = 3,
        // chosen: another version's unit that 141's WeldingTimesEditor sets; the conversions know only the first three
        TimeSpan = 4,
        // chosen: another version's unit that 141's FbkTypEmployeePanelEditor and 085's manual bar screen set; the conversions know only the first three
        Time = 5,
        // chosen: another version's unit that 141's part tool grid sets on its cycle-time column; the conversions know only the first three
        IntTime = 6,
        // chosen: another version's unit that 053's standard-tool editor sets on its tool-time input; the conversions know only the first three
        Int = 7,
        // chosen: another version's unit that 053's standard-tools screen sets on its cycle-time column; the conversions know only the first three
        TimeOnly = 8,
        // chosen: another version's unit that 053's production quantity feedback screen sets on its duration columns; the conversions know only the first three
        ShortTimeSpan = 9,
        // chosen: another version's unit that 053's operation-type form sets on its duration input; the conversions know only the first three
        Ticks = 10,
        // chosen: other-version kinds that 053's operation and workstation-feedback revision screens set on their date columns; the conversions know only the first three
        ShortDateWithTime = 11,
        DateTime = 12,
        // chosen: another version's kind that 053's employee column builder (BuildEmployeesFbkColumns) sets on its long-backed time columns; the conversions know only the first three
        ImportedInLong = 13,
        // chosen: other-version kinds that 053's workload sequencing screen sets on its bar/bundle working-time and part time columns; the conversions know only the first three
        TimeToUsine = 14,
        TotalHours = 15
    }
}
