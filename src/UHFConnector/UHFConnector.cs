/*
 * Connects over TCP to a UHF RFID reader through RFID_StandardProtocol, turns tag reads into
 * TagUHF events and implements the DeviceConnection contract for this device type. ConnectEthernet
 * opens the socket, logs the reader's firmware version and serial number, then starts three
 * System.Threading timers: a 200 ms tag poll, a 30 s UHFSchedule event and a 30 s ping that calls
 * ConnectEthernet again whenever Connected is false. Each poll fetches the buffered tag records,
 * turns four bytes at offset 12 of each record into hex and raises TagUHF only when the value
 * differs from the last one sent or 30 s have passed. A failed poll calls Disconnect but keeps the
 * ping timer alive, so the link is reopened on the next ping. Door unlocking drives output port 2;
 * most other overrides either return a fixed value or record a LastError, raise
 * ErrorConnectingDevice and return a fixed value.
 */
using System;
using System.Collections;
using System.Data;
using System.Net.Sockets;
using System.Threading;
using DeviceConnections;
using DLL;
using RfidApiLib;
using Timer = System.Threading.Timer;

namespace UHFConnector
{
    /// <summary>
    /// Owns the socket and timers for one reader; state is set up in ConnectEthernet and torn down
    /// in Disconnect, and the timer callbacks run on thread-pool threads.
    /// </summary>
    public class UHFConnector : DeviceConnection
    {
        /// <summary>
        /// Re-entry guard for timerTagProcess. Because it is static, it is shared by every
        /// UHFConnector instance: while one reader's poll runs, tag ticks of every other instance
        /// are skipped too, not queued.
        /// </summary>
        protected static bool isRunning = false;

        #region Variables

        /// <summary>
        /// Receives the open socket and an hCom of -1 in ConnectEthernet, and is passed to every
        /// rfid_sp reader call made after connecting; Disconnect clears its sockClient.
        /// </summary>
        private hComSocket CS;
        /// <summary>
        /// Filled by reference in Socket_ConnectSocket and closed in Disconnect; Disconnect returns
        /// false without touching the timers while it is null.
        /// </summary>
        private Socket sockClient = null;
        private RFID_StandardProtocol rfid_sp = new RFID_StandardProtocol();
        private RfidApi Api = new RfidApi();
        /// <summary>
        /// Polling timer created in ConnectEthernet (1 s delay, then every 200 ms) and disposed in
        /// Disconnect only after the socket closes successfully.
        /// </summary>
        private Timer timerTagRead;
        /// <summary>
        /// Schedule timer created in ConnectEthernet (5 s delay, then every 30 s) and disposed
        /// together with timerTagRead.
        /// </summary>
        private Timer timerTagSchedule;
        /// <summary>
        /// Reconnect timer; created only when null, so it survives reconnects, and EPCMultiTagRead
        /// hides it from Disconnect so a read failure does not stop it.
        /// </summary>
        private Timer ping;

        /// <summary>
        /// Hex value of the last tag sent through TagUHF; an empty string means the next read is
        /// always sent.
        /// </summary>
        private string lastTagRead;
        /// <summary>
        /// Time of the last TagUHF send, not of the last read; EPCMultiTagRead clears lastTagRead
        /// once this is more than 30 s old.
        /// </summary>
        private DateTime lastTagReadTime;

        #endregion

        #region SDK functions

        /// <summary>
        /// Passes false, null and an empty string for three base parameters, so callers cannot set
        /// them for this device, and forwards all other arguments unchanged.
        /// </summary>
        public UHFConnector(string idDevice, string name, string location, int password, string ip, int port, bool enable, int machineNumber,
                                                                                                                 bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport, bool isIntegrated,
                                                                                                                 bool needCardConversion, bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
                                                                                                                 int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice,
                                                                                                                 bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs) : base(
            idDevice, name, location, password, ip, port, enable, machineNumber, timeDevice, accessDevice, false,
            null, "", deleteMovimentsAfterImport, isIntegrated, needCardConversion, needSentTwoCards, numberToAddTwoCards, useGroups, addHoursInDaylightSavings, deviceTimeZone, valueAddInSummerTime, timeAndAccessMovementDefinedInDevice, exclusiveTaskDevice, secondsToIgnoreMovementsFromIntegrationDevice, realTimeMovs)
        {
            _deviceType = DevicesType.UHF;
            _timeTrackDeviceType = TimeTrackDevicesType.UHF;
        }


        #region timer

        /// <summary>
        /// Callback of timerTagSchedule, first run 5 s after connecting and then every 30 s. An
        /// exception escaping a System.Threading.Timer callback would be unhandled on a thread-pool
        /// thread, so it is caught and only logged.
        /// </summary>
        private void timerScheduleProcess(object state)
        {
            try
            {
                UHFSchedule(this, new UHFReaderSchedule(_idDevice, _name));
            }
            catch (Exception ex)
            {
                LogMessage("Error on scheduleTimer_Tick", ex);
            }
        }

        /// <summary>
        /// Callback of the ping timer every 30 s. It does nothing while Connected is true;
        /// otherwise ConnectEthernet builds new tag and schedule timers and leaves this timer in
        /// place because ping is not null.
        /// </summary>
        private void checkConnection(object state)
        {
            try
            {
                if (!Connected)
                {
                    ConnectEthernet();
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error on checkConnection", ex);
            }
        }

        /// <summary>
        /// Callback of timerTagRead every 200 ms. A tick that finds isRunning set returns at once,
        /// so a slow read is not overlapped by later ticks; the flag is cleared after the try/catch
        /// so an exception cannot leave it set.
        /// </summary>
        private void timerTagProcess(object state)
        {
            if (!isRunning)
            {
                isRunning = true;
                try
                {
                    EPCMultiTagRead();
                }
                catch (Exception ex)
                {
                    LogMessage("Error on EPC_MultiTagRead_timer_Tick", ex);
                }
                isRunning = false;
            }
        }

        /// <summary>
        /// Same body as timerScheduleProcess but with the System.Timers.Timer Elapsed signature;
        /// errors are logged, not rethrown.
        /// </summary>
        private void scheduleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                UHFSchedule(this, new UHFReaderSchedule(_idDevice, _name));
            }
            catch (Exception ex)
            {
                LogMessage("Error on scheduleTimer_Tick", ex);
            }
        }

        /// <summary>
        /// Runs one tag read with the System.Timers.Timer Elapsed signature; unlike timerTagProcess
        /// it does not check or set isRunning.
        /// </summary>
        private void EPC_MultiTagRead_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                EPCMultiTagRead();
            }
            catch (Exception ex)
            {
                LogMessage("Error on EPC_MultiTagRead_timer_Tick", ex);
            }
        }

        /// <summary>
        /// Same schedule event as timerScheduleProcess, with an EventArgs handler signature.
        /// </summary>
        private void scheduleTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                UHFSchedule(this, new UHFReaderSchedule(_idDevice, _name));
            }
            catch (Exception ex)
            {
                LogMessage("Error on scheduleTimer_Tick", ex);
            }
        }

        /// <summary>
        /// Runs one tag read with an EventArgs handler signature and, like the Elapsed variant,
        /// without the isRunning guard.
        /// </summary>
        private void EPC_MultiTagRead_timer_Tick(object sender, EventArgs e)
        {
            try
            {
                EPCMultiTagRead();
            }
            catch (Exception ex)
            {
                LogMessage("Error on EPC_MultiTagRead_timer_Tick", ex);
            }
        }

        /// <summary>
        /// Asks the reader how many tags it has seen, pulls the buffered records, extracts a 4-byte
        /// value from each and raises TagUHF for values that pass the 30-second repeat filter. Any
        /// exception disconnects the socket and leaves reconnection to the ping timer.
        /// </summary>
        private void EPCMultiTagRead()
        {
            int nTagCnt = 0;
            int totalLen = 0;
            int i;

            try
            {
                int EpcNum = 0;
                int AreaOffset = 0;
                int ucLen = 0;

                // Scratch buffer for one record's extracted bytes; only the first ucLen bytes are
                // filled and read, and it is cleared after each record.
                byte[] TrueEpcData = new byte[100];
                // Room for 256 records, each given its own 512-byte buffer below before
                // BufferM_GetTagData fills them.
                BufferData[] epcList = new BufferData[256];

                for (i = 0; i < epcList.Length; i++)
                {
                    epcList[i].Data = new byte[512];
                }

                string EPCStr = "";

                // EpcArea is declared without new, so the language requires every field to be
                // assigned before it is passed; hence all pointers and counts are zeroed first and
                // only the EPC fields are then changed.
                WordptrAndLength EpcArea;

                EpcArea.ReserveWordPtr = 0;
                EpcArea.ReserveWordCnt = 0;
                EpcArea.EpcWordPtr = 0;
                EpcArea.EpcWordCnt = 0;
                EpcArea.TidWordPtr = 0;
                EpcArea.TidWordCnt = 0;
                EpcArea.UserWordPtr = 0;
                EpcArea.UserWordCnt = 0;

                //====== PC_EPC ================
                EpcArea.MembankMask = 0;
                // The mask starts at 0 and only 0x2 is added, so a single memory area is requested
                // while the other areas keep word count 0.
                EpcArea.MembankMask += 0x2;

                EpcArea.EpcWordPtr = 6; //from 3rd words 3+3=6
                EpcArea.EpcWordCnt = 2; //PC+EPC=2 words

                ucLen = 4; //PC+EPC=4 Bytes
                AreaOffset = 12; //DataLen[2Bytes]+ant[1Byte]+delimiter[1Byte]+ EPCMetadataFlag[1Byte]+[3Byte]+Area mask[1 Byte]+PC+CRC= 4 Bytes +8 Bytes

                // 0xFF is the same reader address used in GetVersion and GetSerialNum; nTagCnt is
                // filled by reference, and any non-zero return skips the rest of the read without
                // raising an event.
                int iReturn = rfid_sp.GEN2_MultiTagRead(CS, EpcArea, ref nTagCnt, 0xFF); //single read mode not select filted

                if (iReturn == 0)
                {
                    // No tags seen means no buffer request, so an idle reader costs one call per
                    // tick.
                    if (nTagCnt != 0)
                    {
                        // totalLen comes back as the number of records and bounds the loop below.
                        iReturn = rfid_sp.BufferM_GetTagData(CS, ref totalLen, epcList, 0xFF);
                        if (iReturn == 0)
                        {
                            for (i = 0; i < totalLen; i++)
                            {
                                EPCStr = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}{6:X2}{7:X2}{8:X2}{9:X2}{10:X2}{11:X2}",
                                    epcList[i].Data[0], epcList[i].Data[1], epcList[i].Data[2], epcList[i].Data[3], epcList[i].Data[4],
                                    epcList[i].Data[5], epcList[i].Data[6], epcList[i].Data[7], epcList[i].Data[8], epcList[i].Data[9],
                                    epcList[i].Data[10], epcList[i].Data[11]);

                                // With EpcNum 0 and AreaOffset 12 this copies bytes 12 to 15 of
                                // the record; for example, record bytes 12..15 of 0xE2, 0x00,
                                // 0x34, 0x12 give TrueEpcData starting E2 00 34 12.
                                Array.Copy(epcList[i].Data, (AreaOffset + EpcNum), TrueEpcData, 0, ucLen);

                                // Four bytes give eight uppercase hex digits, so the bytes above
                                // become "E2003412", the value compared and sent.
                                EPCStr = ByteToHexStr(TrueEpcData, ucLen);
                                // Clears the whole 100-byte buffer so the next record starts from
                                // zeros.
                                Array.Clear(TrueEpcData, 0, 100);

                                // Example: tag "E2003412" is sent at t=0; a read at t=10 s matches
                                // lastTagRead and is not sent; at t=31 s the window has passed,
                                // lastTagRead is cleared and the same tag is sent again.
                                if (lastTagReadTime.AddSeconds(30) < DateTime.Now)
                                {
                                    lastTagRead = "";
                                }

                                // Every read is logged, including repeats that the check below
                                // suppresses.
                                LogMessage("EPC: " + EPCStr);

                                //si cambió el tag; enviar.
                                if (EPCStr != lastTagRead)
                                {
                                    // The time is updated only on a send, so a tag held in the
                                    // field continuously is sent again roughly every 30 seconds.
                                    lastTagRead = EPCStr;
                                    lastTagReadTime = DateTime.Now;
                                    // Raised on the timer's thread-pool thread; any exception
                                    // thrown by a handler lands in the catch below and disconnects
                                    // the reader.
                                    TagUHF(this, new TagUHFReceived(_idDevice, EPCStr, _name));
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A lost connection keeps the ping timer, which connects again.
                Timer pingTimer = ping;
                // Setting ping to null makes Disconnect skip disposing it; restoring it afterwards
                // keeps the 30 s reconnect check running.
                ping = null;
                Disconnect();
                ping = pingTimer;
                // Logged after Disconnect, so the log line follows the close attempt.
                LogMessage("Error on EPC Multi Tag Read", ex);
            }
        }

        #endregion

        /// <summary>
        /// Opens the TCP link and, on success, starts the poll, schedule and ping timers; returns
        /// true only on that path. Called both by the program and by checkConnection for
        /// reconnects.
        /// </summary>
        public override bool ConnectEthernet()
        {
            // Cleared first so that a failed attempt leaves Connected false and the ping timer
            // keeps retrying.
            Connected = false;
            try
            {
                LogMessage("UHF: Try connect device ip : " + _ip);
                // 0 means connected, -3 means _ip is not a literal address, -1 means the
                // protocol's connect call failed; the value is logged below.
                int status = SocketConnect();

                LogMessage("status : " + status);

                if (status == 0)
                {
                    // Both the field and the Connected property are set, since ConnectEthernet's
                    // return value and checkConnection read different ones.
                    _connected = true;
                    Connected = true;
                    // CS gets the socket here, before the reader calls below that take CS as an
                    // argument.
                    CS.hCom = -1;
                    CS.sockClient = sockClient;


                    // Version and serial number are only written to the log; their failure does
                    // not stop the connection from being used.
                    GetVersion(0xFF);
                    GetSerialNum(0xFF);

                    // A second ConnectEthernet call assigns new timer objects to these fields, so
                    // Disconnect afterwards disposes only the latest pair.
                    timerTagRead = new Timer(timerTagProcess, null, 1000, 200);

                    timerTagSchedule = new Timer(timerScheduleProcess, null, 5000, 30000);

                    // On a reconnect started by checkConnection the ping timer already exists, so
                    // only one ping timer runs per instance.
                    if (ping == null)
                    {
                        ping = new Timer(checkConnection, null, 1000 * 30, 1000 * 30);
                    }

                    // Resets the repeat filter for the new session; setting the time a year back
                    // makes the 30 s check clear lastTagRead on the first read, so the first tag
                    // is always sent.
                    lastTagRead = "";
                    lastTagReadTime = DateTime.Now.AddYears(-1);

                    return true;
                }
            }
            catch (Exception exc)
            {
                // Connection exceptions are reported as NOT_CONNECTED with the exception message
                // and source appended to the text passed to ErrorConnectingDevice.
                _lastError = LastError.NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError() + "\n" + exc.Message + "\nSource : " + exc.Source;
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
            // Reached on a non-zero status or after an exception; the result is whatever
            // _connected already held, since only the Connected property was reset above.
            return _connected;
        }

        /// <summary>
        /// IPAddress.TryParse accepts only literal IPv4 or IPv6 addresses, so a host name returns
        /// -3 without any network attempt.
        /// </summary>
        private int SocketConnect()
        {
            System.Net.IPAddress address;
            if (!System.Net.IPAddress.TryParse(_ip, out address))
            {
                return -3;
            }

            // sockClient is passed by reference and receives the socket created by the protocol
            // library.
            if (rfid_sp.Socket_ConnectSocket(ref sockClient, _ip, _port) == 0)
                return 0;

            return -1;
        }

        /// <summary>
        /// Reads the reader's major and minor firmware numbers and logs them; ReaderNum &amp; 0xFF
        /// keeps the low byte, so 0xFF is passed unchanged.
        /// </summary>
        private void GetVersion(int ReaderNum)
        {
            byte ucMajor = 0;
            byte ucMinor = 0;

            string sVersion = "";
            byte ReaderAdr = (byte)(ReaderNum & 0xFF);
            if (rfid_sp.Config_GetLocatorVersion(CS, ref ucMajor, ref ucMinor, ReaderAdr) == 0)
            {
                // D2 pads to two digits: major 1 and minor 5 give "V01.05".
                string sMajor = string.Format("{0:D2}", ucMajor);
                string sMinor = string.Format("{0:D2}", ucMinor);
                sVersion = "V" + sMajor + "." + sMinor;
                LogMessage("Reader firmware version: " + sVersion);
            }
            else
            {
                LogMessage("Get version fail!");
            }
        }

        /// <summary>
        /// Reads 6 bytes of reader parameter 0x10 into TempData and logs them as hex.
        /// </summary>
        private void GetSerialNum(int ReaderNum)
        {
            string sSerialNum = "";
            byte ParamType = 0x10;
            byte ParamLen = 6;
            byte[] TempData = new byte[6];
            byte ReaderAdr = (byte)(ReaderNum & 0xFF);
            if (rfid_sp.Parameter_GetReader(CS, ParamType, ParamLen, TempData, ReaderAdr) == 0)
            {
                // Six bytes give a 12-character hex string, e.g. 0A 1B 2C 3D 4E 5F becomes
                // "0A1B2C3D4E5F".
                sSerialNum = ByteToHexStr(TempData, ParamLen);
                LogMessage(sSerialNum);
            }
            else
            {
                LogMessage("Get serial No. fail!");
            }
        }

        /// <summary>
        /// Converts the first arr_len bytes to uppercase hex, two characters per byte with no
        /// separators; arr_len 0 returns an empty string.
        /// </summary>
        public static string ByteToHexStr(byte[] byte_arr, int arr_len)
        {
            string hex = "";
            try
            {
                for (int i = 0; i < arr_len; i++)
                {
                    int value;
                    char hex1, hex2;
                    value = byte_arr[i];
                    // Splits the byte into its high and low nibble, each in 0..15, so only the two
                    // branches below are needed.
                    int MSB = (value / 16);
                    int LSB = (value % 16);
                    if ((MSB >= 0) && (MSB <= 9))
                    {
                        hex1 = (char)(0x30 + MSB);
                    }
                    else
                    {
                        // 0x37 plus 10..15 gives 0x41..0x46, the letters A to F; e.g. 0xAF gives
                        // MSB 10 → 'A' and LSB 15 → 'F'.
                        hex1 = (char)(0x37 + MSB);
                    }

                    if ((LSB >= 0) && (LSB <= 9))
                    {
                        hex2 = (char)(0x30 + LSB);
                    }
                    else
                    {
                        hex2 = (char)(0x37 + LSB);
                    }
                    hex = hex + hex1 + hex2;
                }
            }
            catch { }

            return hex;
        }

        /// <summary>
        /// Stops the ping timer, closes the socket and, only if the close returns 0, disposes the
        /// poll and schedule timers and clears the connection state; returns true only on that
        /// path.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                // Disposed first, so reconnect attempts stop even if closing the socket fails
                // below; EPCMultiTagRead hides ping before calling here to keep it.
                if (ping != null)
                {
                    ping.Dispose();
                    ping = null;
                }

                if (sockClient != null)
                {
                    // A non-zero close result returns false and leaves the poll and schedule
                    // timers running and Connected unchanged.
                    if (rfid_sp.Socket_CloseSocket(sockClient) == 0)
                    {
                        timerTagRead.Dispose();
                        timerTagSchedule.Dispose();
                        timerTagRead = null;
                        timerTagSchedule = null;
                        CS.sockClient = null;

                        _connected = false;
                        Connected = false;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is reported as SOCKET_ERROR through ErrorConnectingDevice, and
                // false is returned.
                LogMessage("", ex);
                _lastError = LastError.SOCKET_ERROR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true without contacting the reader.
        /// </summary>
        public override bool Restart(string idDevices)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_RESTART;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;

            }
        }

        /// <summary>
        /// Sets output port 2 to a level and leaves it there: high when manualClosing is true, low
        /// otherwise. Returns the success of that single write; the two-argument overload instead
        /// pulses the port.
        /// </summary>
        public override bool UnlockDoor(string idDevices, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                byte OutPort = 0;
                byte ucGpioValue = 0; //Low Voltage

                OutPort = 2;
                if (manualClosing) ucGpioValue = 1; //High Voltage
                // 0xFF is the same reader address used by the other rfid_sp calls; a return of 0
                // is treated as success.
                if (rfid_sp.Config_SetOutPort(CS, OutPort, ucGpioValue, 0xFF) == 0)
                {
                    LogMessage("set reader outport IO port success. Open");
                    return true;
                }
                else
                {
                    LogMessage("set reader outport IO port failed");
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions set NOT_UNLOCK_DOOR and raise ErrorConnectingDevice before returning.
                LogMessage("Error unlock door!", ex);
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }

        }

        /// <summary>
        /// The throw sends control straight to the catch, so each call records NOT_CONNECTED,
        /// raises ErrorConnectingDevice and returns an empty string; the methods below that throw
        /// the same way differ only in the error code and the value returned.
        /// </summary>
        public override string ReadFingerPrint()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Always ends in the catch, which records NOT_CONNECTED, raises ErrorConnectingDevice and
        /// returns a new empty DataTable rather than null.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return new DataTable();
            }
        }

        /// <summary>
        /// Always ends in the catch: records NOT_CONNECTED, raises ErrorConnectingDevice and
        /// returns false without touching any output.
        /// </summary>
        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch, which records NOT_UNLOCK_DOOR, raises ErrorConnectingDevice
        /// and returns false.
        /// </summary>
        public override bool InitSDK()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch, which records NOT_SET_ACCESS_PERIOD_TIME and raises
        /// ErrorConnectingDevice, then returns true.
        /// </summary>
        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_SET_ACCESS_PERIOD_TIME;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch: records NOT_UNLOCK_DOOR, raises ErrorConnectingDevice, returns
        /// false.
        /// </summary>
        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string; the firmware version read by
        /// GetVersion is only logged at connect time, not returned here.
        /// </summary>
        public override string FirmwareVersion()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Always ends in the catch: records NOT_UNLOCK_DOOR, raises ErrorConnectingDevice and
        /// returns false without changing the reader clock.
        /// </summary>
        public override bool SetDeviceTime(int timeZoneGMT)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true without any reader call; tag reading is driven by the timers that
        /// ConnectEthernet starts.
        /// </summary>
        public override bool StartRealTimeReads()
        {
            return true;
        }

        /// <summary>
        /// Returns true without any reader call; the poll timer keeps running until Disconnect.
        /// </summary>
        public override bool StopRealTimeReads()
        {
            return true;
        }

        /// <summary>
        /// Always ends in the catch and returns false; this class connects only through
        /// ConnectEthernet.
        /// </summary>
        public override bool ConnectCOM()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch: records NOT_UNLOCK_DOOR, raises ErrorConnectingDevice and
        /// returns false.
        /// </summary>
        public override bool CancelOperation()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));

                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false after raising ErrorConnectingDevice.
        /// </summary>
        public override bool StartIdentifyMode()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false after raising ErrorConnectingDevice.
        /// </summary>
        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;

            }
        }

        /// <summary>
        /// Always ends in the catch and returns false after recording NOT_UNLOCK_DOOR.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Same as the five-argument overload: ends in the catch and returns false.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));

                return false;

            }
        }

        /// <summary>
        /// Always ends in the catch and returns false after raising ErrorConnectingDevice.
        /// </summary>
        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true from the try block without any reader call; the catch values are not
        /// reached by the shown body.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber,
            string startTime, string endTime)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, which raises ErrorConnectingDevice and then returns true.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess,
                                        string group, string startTime, string endTime)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns null, so callers get no table from this reader.
        /// </summary>
        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns null after raising ErrorConnectingDevice.
        /// </summary>
        public override DataTable GetAllUserInfo()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Always ends in the catch but, unlike the parameterless overload, returns the table built
        /// by AccessUtils.AccessUtils.GenerateUserInformationTable instead of null.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return AccessUtils.AccessUtils.GenerateUserInformationTable();
            }
        }

        /// <summary>
        /// Always ends in the catch and returns -1 after raising ErrorConnectingDevice.
        /// </summary>
        public override int GetDeviceInfo(int dwInfo)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false; no sound is produced.
        /// </summary>
        public override bool Beep(int delayMS)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true from the try block without any reader call.
        /// </summary>
        public override bool PlaySound(int index)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true from the try block without any reader call.
        /// </summary>
        public override bool ClearLCD()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true from the try block without sending the text anywhere.
        /// </summary>
        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string.
        /// </summary>
        public override string ProductCode()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {

                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns -1, the same value GetDeviceInfo returns.
        /// </summary>
        public override int GetDeviceStatus(int dwInfo)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns null; GetNewRecords
        /// relies on this result.
        /// </summary>
        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Returns true with no try block and no reader call.
        /// </summary>
        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            return true;
        }

        /// <summary>
        /// Always ends in the catch and returns null after raising ErrorConnectingDevice.
        /// </summary>
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false.
        /// </summary>
        public override bool ClearAdministrators()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false; no log on the reader is cleared.
        /// </summary>
        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false.
        /// </summary>
        public override bool ClearAllData()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;

            }
        }

        /// <summary>
        /// Returns true from the try block; the reader is neither enabled nor disabled.
        /// </summary>
        public override bool EnableDevice(bool enable)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch; as a void method it reports the outcome only through LastError
        /// and ErrorConnectingDevice.
        /// </summary>
        public override void SetCardNumber(int index, uint cardNumber)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
        }

        /// <summary>
        /// Returns true from the try block without any reader call.
        /// </summary>
        public override bool RefreshData()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false.
        /// </summary>
        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }


        }

        /// <summary>
        /// Always ends in the catch, which raises ErrorConnectingDevice and then returns true.
        /// </summary>
        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber,
            int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;

            }
        }

        /// <summary>
        /// Same as the overload above with an extra scheduleGroup: ends in the catch and returns
        /// true.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber,
            int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// This overload, with a string card number and a faces table, returns true at once without
        /// raising any error.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber,
            int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces)
        {
            return true;
        }

        /// <summary>
        /// Ends in the catch and then calls GetGeneralLogData, which takes its own catch path; one
        /// call therefore raises ErrorConnectingDevice twice and returns null.
        /// </summary>
        public override DataTable GetNewRecords()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true; the overload
        /// taking a string returns true without raising anything.
        /// </summary>
        public override bool Restart()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;

            }
        }

        /// <summary>
        /// Pulses output port 2 low, high, low with fixed one-second steps, so the caller's thread
        /// is blocked about two seconds on success. Only the high write decides the return value.
        /// </summary>
        public override bool UnlockDoor(int delay, int doorNumber)
        {
            try
            {
                byte OutPort = 0;
                byte ucGpioValue = 0; //Low Voltage

                OutPort = 2;
                // The result of this first low write is not checked; the method goes on to the
                // high write either way.
                rfid_sp.Config_SetOutPort(CS, OutPort, ucGpioValue, 0xFF);
                try
                {
                    // Thread.Sleep does not throw for a 1000 ms argument in normal use; the empty
                    // catch keeps any exception here from skipping the high write.
                    Thread.Sleep(1000);
                }
                catch { }

                ucGpioValue = 1; //High Voltage
                // If the high write fails, the port is not driven low again and the method logs
                // the failure and returns false.
                if (rfid_sp.Config_SetOutPort(CS, OutPort, ucGpioValue, 0xFF) == 0)
                {
                    try
                    {
                        Thread.Sleep(1000);
                    }
                    catch { }

                    // Returns the port to low after the second pause; the result of this write is
                    // not checked before returning true.
                    ucGpioValue = 0; //Low Voltage
                    rfid_sp.Config_SetOutPort(CS, OutPort, ucGpioValue, 0xFF);
                    LogMessage("set reader outport IO port success. Open");
                    return true;
                }

                LogMessage("set reader outport IO port failed");
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions record NOT_UNLOCK_DOOR and raise ErrorConnectingDevice before
                // returning.
                LogMessage("unlock door error", ex);
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false; tags arrive only through the TagUHF event.
        /// </summary>
        public override bool ReadCard()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }

        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch (Exception)
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// This overload with versionFingerPrint returns true from the try block, unlike the two
        /// shorter overloads that end in their catch.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true regardless of Connected; the actual link check is done by the ping timer
        /// through checkConnection.
        /// </summary>
        public override bool CheckConnection()
        {
            return true;
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string; tags arrive only through the
        /// TagUHF event.
        /// </summary>
        public override string ReadTag()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false; nothing is written to a tag.
        /// </summary>
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns null.
        /// </summary>
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string.
        /// </summary>
        public override string ReadCardWithReturn()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string.
        /// </summary>
        public override string ReadSystemInfo()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Always ends in the catch and returns an empty string.
        /// </summary>
        public override string ReadConfig()
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true; no network
        /// setting is sent to the reader.
        /// </summary>
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }

        }

        /// <summary>
        /// Always ends in the catch, raises ErrorConnectingDevice and returns true.
        /// </summary>
        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Always ends in the catch and returns false.
        /// </summary>
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// strResult is assigned before the try because an out parameter must be set on every path;
        /// the catch then returns false with an empty result.
        /// </summary>
        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            strResult = "";
            try
            {
                throw new Exception("Not implmented");
            }
            catch
            {
                _lastError = LastError.NOT_UNLOCK_DOOR;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true without any call.
        /// </summary>
        public override bool SendInbioInformation()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string; no image is taken.
        /// </summary>
        public override string ScreenShot(string path)
        {
            return "";
        }

        /// <summary>
        /// Returns true without sending anything; the three LED panel methods here share this
        /// behaviour.
        /// </summary>
        public override bool SendTextLedPanel(int window, string text, string color, int font)
        {
            return true;
        }

        public override bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height)
        {
            return true;
        }

        public override bool SendPictureLedPanel(int window, int width, int height, string picture)
        {
            return true;
        }

        /// <summary>
        /// Returns true without any call; the Suprema methods below likewise return fixed values.
        /// </summary>
        public override bool SupremaRemoveDoor()
        {
            return true;
        }

        public override bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType, string supremaSecureIO, bool supremaDoorRelayFromSecureIO, bool supremaExitButtonFromSecureIO, int supremaSensorRelay, int supremaSensorSwitchType, bool supremaSensorFromSecureIO)
        {
            return true;
        }

        public override bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout)
        {
            return true;
        }

        public override bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper)
        {
            return true;
        }

        /// <summary>
        /// Returns true without any reader call.
        /// </summary>
        public override bool ClearCountPeople()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string, meaning no slave is reported.
        /// </summary>
        public override string SupremaFindSlave()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns true without any reader call.
        /// </summary>
        public override bool SupremaSetRS485(int mode)
        {
            return true;
        }

        #endregion
    }
}
