using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceConnections;
using UHFReaderStandIn;
using Xunit;

namespace UHFConnectorTests
{
    public class UHFConnectorTests : IDisposable
    {
        private readonly StringWriter _readerLog = new StringWriter();
        private readonly TextWriter _readerOutput;
        private readonly StandInReader _reader;
        private readonly UHFConnector.UHFConnector _connector;
        private readonly List<TagUHFReceived> _tags = new List<TagUHFReceived>();
        private readonly List<DeviceConnErrorEventArgs> _errors = new List<DeviceConnErrorEventArgs>();

        public UHFConnectorTests()
        {
            _readerOutput = TextWriter.Synchronized(_readerLog);
            _reader = new StandInReader(0, _readerOutput);
            _connector = NewConnector("127.0.0.1", _reader.Port);
            _connector.TagUHF += (sender, e) => { lock (_tags) _tags.Add(e); };
            _connector.ErrorConnectingDevice += (sender, e) => _errors.Add(e);
        }

        public void Dispose()
        {
            _connector.Disconnect();
            _reader.Stop();
        }

        internal static UHFConnector.UHFConnector NewConnector(string ip, int port)
        {
            return new UHFConnector.UHFConnector("7", "Main door", "Entrance", 0, ip, port, true, 1,
                false, true, false, false, false, false, 0, false, 0, 0, 0, false, false, 0, true);
        }

        internal static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        private string ReaderLog()
        {
            // The synchronized writer locks itself while the reader's threads write.
            lock (_readerOutput)
            {
                return _readerLog.ToString().Replace("\r", "");
            }
        }

        private int TagCount()
        {
            lock (_tags)
            {
                return _tags.Count;
            }
        }

        [Fact]
        public void OperationsTheReaderLacksRaiseTheirErrorAndReturnTheirValue()
        {
            Assert.False(_connector.ReadCard());
            Assert.Null(_connector.GetUserInfo(1));
            Assert.Equal(string.Empty, _connector.ReadFingerPrint());
            DataTable users = _connector.GetAllUserInfo(true, true, true);

            Assert.Equal(4, _errors.Count);
            Assert.All(_errors, e => Assert.Equal(("7", "Main door", "127.0.0.1"), (e.IdDevice, e.Name, e.Ip)));
            Assert.Equal(_errors[0].Error, _errors[1].Error);
            Assert.NotEqual(_errors[0].Error, _errors[2].Error);
            Assert.Contains("not connected", _errors[2].Error);
            Assert.Empty(users.Rows);
            Assert.Contains("EnrollNumber", users.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void ConnectEthernetWithAnIpThatIsNoAddressFails()
        {
            UHFConnector.UHFConnector connector = NewConnector("door-reader", _reader.Port);

            Assert.False(connector.ConnectEthernet());
            Assert.False(connector.Connected);
        }

        [Fact]
        public void ByteToHexStrWritesTheFirstBytesInUpperCaseHex()
        {
            byte[] bytes = { 0x00, 0x09, 0x0A, 0xFF, 0x5C, 0x11 };

            Assert.Equal("00090AFF5C", UHFConnector.UHFConnector.ByteToHexStr(bytes, 5));
        }

        [Fact]
        public void ConnectEthernetConnectsAndLogsTheReadersVersionAndSerialNumber()
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            bool connected = _connector.ConnectEthernet();
            Console.SetOut(console);

            Assert.True(connected);
            Assert.True(_connector.Connected);
            Assert.Contains("Reader firmware version: V03.07", log.ToString());
            Assert.Contains("202612110042", log.ToString());

            _reader.Stop();
            Assert.False(NewConnector("127.0.0.1", _reader.Port).ConnectEthernet());
        }

        [Fact]
        public void EachTagInTheFieldRaisesOneTagUHF()
        {
            Assert.True(_connector.ConnectEthernet());
            _reader.SetField("E20000112233445566778899");

            Assert.True(WaitFor(() => TagCount() == 1, 5));
            Thread.Sleep(1500);
            Assert.Equal(1, TagCount());
            Assert.Equal(("7", "66778899", "Main door"), (_tags[0].IdDevice, _tags[0].Tag, _tags[0].Name));

            _reader.SetField("E200001122334455AABBCCDD");
            Assert.True(WaitFor(() => TagCount() == 2, 5));
            Assert.Equal("AABBCCDD", _tags[1].Tag);
        }

        [Fact]
        public void UHFScheduleComesFiveSecondsAfterConnecting()
        {
            DateTime scheduled = DateTime.MinValue;
            _connector.UHFSchedule += (sender, e) => scheduled = DateTime.Now;
            DateTime connected = DateTime.Now;
            Assert.True(_connector.ConnectEthernet());

            Assert.True(WaitFor(() => scheduled != DateTime.MinValue, 8));
            Assert.InRange((scheduled - connected).TotalSeconds, 4.5, 6.5);
        }

        [Fact]
        public void UnlockDoorWorksOutputPortTwo()
        {
            _connector.UnlockDoor(1, 1);
            Assert.Single(_errors);

            Assert.True(_connector.ConnectEthernet());
            Assert.True(_connector.UnlockDoor(1, 1));
            Assert.EndsWith("OUT2=1\nOUT2=0\n", ReaderLog());

            Assert.True(_connector.UnlockDoor("7", 0, 1, true));
            Assert.EndsWith("OUT2=0\nOUT2=1\n", ReaderLog());
            Assert.True(_connector.UnlockDoor("7", 0, 1, false));
            Assert.EndsWith("OUT2=1\nOUT2=0\n", ReaderLog());
        }

        [Fact]
        public void DisconnectClosesTheConnection()
        {
            Assert.True(_connector.ConnectEthernet());

            Assert.True(_connector.Disconnect());
            Assert.False(_connector.Connected);
            Assert.True(WaitFor(() => ReaderLog().Contains("disconnected"), 2));
            Assert.False(_connector.Disconnect());
            Assert.False(WaitFor(() => ReaderLog().Split('\n').Count(line => line.StartsWith("connected")) > 1, 32));
            Assert.False(_connector.Connected);
        }
    }

    public class UHFConnectorReconnectTests
    {
        [Fact]
        public void AfterTheReaderDropsTheConnectionTheConnectorConnectsAgain()
        {
            StandInReader reader = new StandInReader(0, TextWriter.Null);
            UHFConnector.UHFConnector connector = UHFConnectorTests.NewConnector("127.0.0.1", reader.Port);
            string tag = null;
            connector.TagUHF += (sender, e) => tag = e.Tag;
            Assert.True(connector.ConnectEthernet());

            reader.Stop();
            Assert.True(UHFConnectorTests.WaitFor(() => !connector.Connected, 3));
            reader = new StandInReader(reader.Port, TextWriter.Null);
            reader.SetField("E20000112233445566778899");

            Assert.True(UHFConnectorTests.WaitFor(() => connector.Connected && tag == "66778899", 35));
            connector.Disconnect();
            reader.Stop();
        }
    }
}
