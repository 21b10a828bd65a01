using System;

namespace DeviceConnections
{
    /// <summary>
    /// UHF is the only member of each device-type enum.
    /// </summary>
    public enum DevicesType
    {
        UHF
    }

    public enum TimeTrackDevicesType
    {
        UHF
    }

    /// <summary>
    /// Declaration order sets the numeric values; NOT_CONNECTED is 0 and so the value of an unset
    /// LastError field.
    /// </summary>
    public enum LastError
    {
        NOT_CONNECTED,
        SOCKET_ERROR,
        NOT_RESTART,
        NOT_UNLOCK_DOOR,
        NOT_SET_ACCESS_PERIOD_TIME
    }

    /// <summary>
    /// Properties are set only in the constructor, so a handler sees fixed values.
    /// </summary>
    public class TagUHFReceived : EventArgs
    {
        public TagUHFReceived(string idDevice, string tag, string name)
        {
            IdDevice = idDevice;
            Tag = tag;
            Name = name;
        }

        public string IdDevice { get; private set; }
        public string Tag { get; private set; }
        public string Name { get; private set; }
    }

    public class UHFReaderSchedule : EventArgs
    {
        public UHFReaderSchedule(string idDevice, string name)
        {
            IdDevice = idDevice;
            Name = name;
        }

        public string IdDevice { get; private set; }
        public string Name { get; private set; }
    }

    public class DeviceConnErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Date is whatever the raiser passes; UHFConnector passes the local DateTime.Now.
        /// </summary>
        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime date, string error)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
            Date = date;
            Error = error;
        }

        public string IdDevice { get; private set; }
        public string Name { get; private set; }
        public string Ip { get; private set; }
        public DateTime Date { get; private set; }
        public string Error { get; private set; }
    }
}
