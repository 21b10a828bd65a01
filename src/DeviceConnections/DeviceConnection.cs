using System;
using System.Collections;
using System.Data;

namespace DeviceConnections
{
    /// <summary>
    /// Base for all device connectors. It holds identity, address and last-error state and declares
    /// every device operation as abstract, so each connector must override all of them, even those
    /// its hardware lacks.
    /// </summary>
    public abstract class DeviceConnection
    {
        #region Variables

        protected string _idDevice;
        protected string _name;
        protected string _ip;
        protected int _port;
        protected bool _connected;
        /// <summary>
        /// An enum field defaults to its first member, so until a failure is recorded this reads
        /// NOT_CONNECTED.
        /// </summary>
        protected LastError _lastError;
        /// <summary>
        /// Set together with _lastError from GetStringFromLastError, sometimes with exception
        /// detail appended.
        /// </summary>
        protected string _lastErrorString = "";
        protected DevicesType _deviceType;
        protected TimeTrackDevicesType _timeTrackDeviceType;

        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscriber needs no null
        /// check. UHFConnector raises them from thread-pool timer callbacks, so handlers must not
        /// assume the caller's thread.
        /// </summary>
        public EventHandler<TagUHFReceived> TagUHF = delegate { };
        public EventHandler<UHFReaderSchedule> UHFSchedule = delegate { };
        public EventHandler<DeviceConnErrorEventArgs> ErrorConnectingDevice = delegate { };

        #endregion

        /// <summary>
        /// Of all these settings, this class stores only id, name, ip and port.
        /// </summary>
        protected DeviceConnection(string idDevice, string name, string location, int password, string ip, int port, bool enable, int machineNumber,
                                   bool timeDevice, bool accessDevice, bool useCOM, object comPort, string comSettings, bool deleteMovimentsAfterImport,
                                   bool isIntegrated, bool needCardConversion, bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
                                   int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice,
                                   bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
        {
            _idDevice = idDevice;
            _name = name;
            _ip = ip;
            _port = port;
        }

        /// <summary>
        /// Backed by _connected, so setting the field or the property has the same effect. Nothing
        /// here checks the socket.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
            set { _connected = value; }
        }

        /// <summary>
        /// Callers set _lastError first and then call this, so the text describes only the latest
        /// failure. The default branch is reached only by a value outside the enum, such as a cast
        /// int.
        /// </summary>
        public string GetStringFromLastError()
        {
            switch (_lastError)
            {
                case LastError.NOT_CONNECTED:
                    return "The device is not connected or the operation is not available.";
                case LastError.SOCKET_ERROR:
                    return "The connection to the device failed.";
                case LastError.NOT_RESTART:
                    return "The device could not be restarted.";
                case LastError.NOT_UNLOCK_DOOR:
                    return "The device could not do the operation.";
                case LastError.NOT_SET_ACCESS_PERIOD_TIME:
                    return "The access period could not be set on the device.";
                default:
                    return "Unknown error.";
            }
        }

        protected void LogMessage(string message)
        {
            // One console line: local time to the millisecond, then "[idDevice name]", then the
            // message, for example "... [12 Front] EPC: 300833B2".
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + _idDevice + " " + _name + "] " + message);
        }

        protected void LogMessage(string message, Exception ex)
        {
            // Only ex.Message is logged; the stack trace and inner exceptions are not.
            LogMessage(message + " " + ex.Message);
        }

        /// <summary>
        /// Every concrete connector has to override all members below.
        /// </summary>
        public abstract bool ConnectEthernet();
        public abstract bool Disconnect();
        public abstract bool Restart(string idDevices);
        public abstract bool UnlockDoor(string idDevices, int delay, int doorNumber, bool manualClosing);
        public abstract string ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();
        public abstract bool SwitchRelay(string idDevice, int doorNumber, bool activate);
        public abstract bool InitSDK();
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);
        public abstract bool RemoveIDFromHashTable(string key);
        public abstract string FirmwareVersion();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        public abstract bool ConnectCOM();
        public abstract bool CancelOperation();
        public abstract bool StartIdentifyMode();
        public abstract bool StartEnroll(int userId, int fingerID);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        public abstract DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm);
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract string ProductCode();
        public abstract int GetDeviceStatus(int dwInfo);
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        public abstract bool ClearAdministrators();
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool EnableDevice(bool enable);
        public abstract void SetCardNumber(int index, uint cardNumber);
        public abstract bool RefreshData();
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        /// <summary>
        /// The overloads differ in card number type (uint or string) and face data (raw bytes or a
        /// DataTable); only the last two take scheduleGroup.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces);
        public abstract DataTable GetNewRecords();
        public abstract bool Restart();
        public abstract bool UnlockDoor(int delay, int doorNumber);
        public abstract bool ReadCard();
        /// <summary>
        /// Three values for each weekday from Sunday to Saturday, then three for each of the three
        /// holiday sets.
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract bool CheckConnection();
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        public abstract string ReadCardWithReturn();
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// strResult is an out parameter, so every override must assign it on every path, failure
        /// included.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);
        public abstract bool SendInbioInformation();
        public abstract string ScreenShot(string path);
        public abstract bool SendTextLedPanel(int window, string text, string color, int font);
        public abstract bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height);
        public abstract bool SendPictureLedPanel(int window, int width, int height, string picture);
        public abstract bool SupremaRemoveDoor();
        public abstract bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType, string supremaSecureIO, bool supremaDoorRelayFromSecureIO, bool supremaExitButtonFromSecureIO, int supremaSensorRelay, int supremaSensorSwitchType, bool supremaSensorFromSecureIO);
        public abstract bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout);
        public abstract bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper);
        public abstract bool ClearCountPeople();
        public abstract string SupremaFindSlave();
        public abstract bool SupremaSetRS485(int mode);
    }
}
