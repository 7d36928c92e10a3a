namespace TalveVel
{
    /// <summary>
    /// What the last detection or status query found on the serial line: no device, a port that
    /// would not open, or the controller alone or with its distributor (Dis), its brightness
    /// part (Bri) or both (All_Device).
    /// </summary>
    public enum DevicesStatus
    {
        None_Device,
        Serial_Fail,
        Ctrl_Only,
        CtrlAndDis,
        CtrlAndBri,
        All_Device
    }

    /// <summary>
    /// The controller family, taken from the type byte of the detection reply: 0x50 offline,
    /// 0x10 synchronous, 0x20 simplified synchronous. BX is never detected.
    /// </summary>
    public enum ProcessorType
    {
        Offline,
        Synchronization,
        SimplifySynchronization,
        BX
    }
}
