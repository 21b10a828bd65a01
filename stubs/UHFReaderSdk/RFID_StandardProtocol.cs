// Stand-in for the reader vendor's SDK (namespaces DLL and RfidApiLib), which no registry serves.
// It holds only the members that UHFConnector calls. Each call sends one request line built from its
// arguments to the reader (stubs/UHFReaderStandIn) and reads one reply line: a status (0: done, else
// refused) and the values that the reader answered. A lost connection throws.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DLL
{
    public struct hComSocket
    {
        public int hCom;
        public Socket sockClient;
    }

    public struct WordptrAndLength
    {
        public int ReserveWordPtr;
        public int ReserveWordCnt;
        public int EpcWordPtr;
        public int EpcWordCnt;
        public int TidWordPtr;
        public int TidWordCnt;
        public int UserWordPtr;
        public int UserWordCnt;
        public int MembankMask;
    }

    public struct BufferData
    {
        public byte[] Data;
    }

    public class RFID_StandardProtocol
    {
        public int Socket_ConnectSocket(ref Socket socket, string ip, int port)
        {
            Socket newSocket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            try
            {
                newSocket.Connect(ip, port);
            }
            catch (SocketException)
            {
                newSocket.Close();
                return -1;
            }
            socket = newSocket;
            return 0;
        }

        public int Socket_CloseSocket(Socket socket)
        {
            if (socket == null || socket.SafeHandle.IsClosed)
            {
                return -1;
            }
            socket.Close();
            return 0;
        }

        public int Config_GetLocatorVersion(hComSocket cs, ref byte major, ref byte minor, byte readerAdr)
        {
            string[] reply = Exchange(cs, "VERSION", readerAdr);
            if (reply[0] == "0")
            {
                major = byte.Parse(reply[1]);
                minor = byte.Parse(reply[2]);
            }
            return int.Parse(reply[0]);
        }

        public int Parameter_GetReader(hComSocket cs, byte paramType, byte paramLen, byte[] data, byte readerAdr)
        {
            string[] reply = Exchange(cs, "GETPARAM", readerAdr, paramType, paramLen);
            if (reply[0] == "0")
            {
                byte[] value = Convert.FromHexString(reply[1]);
                Array.Copy(value, data, Math.Min(value.Length, paramLen));
            }
            return int.Parse(reply[0]);
        }

        public int Config_SetOutPort(hComSocket cs, byte outPort, byte value, byte readerAdr)
        {
            return int.Parse(Exchange(cs, "SETOUT", readerAdr, outPort, value)[0]);
        }

        public int GEN2_MultiTagRead(hComSocket cs, WordptrAndLength area, ref int tagCount, byte readerAdr)
        {
            string[] reply = Exchange(cs, "MULTIREAD", readerAdr, area.MembankMask, area.ReserveWordPtr, area.ReserveWordCnt,
                area.EpcWordPtr, area.EpcWordCnt, area.TidWordPtr, area.TidWordCnt, area.UserWordPtr, area.UserWordCnt);
            if (reply[0] == "0")
            {
                tagCount = int.Parse(reply[1]);
            }
            return int.Parse(reply[0]);
        }

        public int BufferM_GetTagData(hComSocket cs, ref int recordCount, BufferData[] records, byte readerAdr)
        {
            string[] reply = Exchange(cs, "GETBUFFER", readerAdr);
            if (reply[0] == "0")
            {
                recordCount = reply.Length - 1;
                for (int i = 0; i < recordCount; i++)
                {
                    byte[] record = Convert.FromHexString(reply[i + 1]);
                    Array.Copy(record, records[i].Data, record.Length);
                }
            }
            return int.Parse(reply[0]);
        }

        // One request and its reply; the tag timer and the door share the socket, so one exchange at a time.
        private static string[] Exchange(hComSocket cs, string command, params int[] args)
        {
            Socket socket = cs.sockClient;
            lock (socket)
            {
                StringBuilder line = new StringBuilder(command);
                foreach (int arg in args)
                {
                    line.Append(' ').Append(arg.ToString(CultureInfo.InvariantCulture));
                }
                socket.Send(Encoding.ASCII.GetBytes(line.Append('\n').ToString()));

                StringBuilder reply = new StringBuilder();
                byte[] one = new byte[1];
                while (true)
                {
                    if (socket.Receive(one) == 0)
                    {
                        throw new IOException("The reader closed the connection.");
                    }
                    if (one[0] == '\n')
                    {
                        break;
                    }
                    reply.Append((char)one[0]);
                }
                return reply.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}

namespace RfidApiLib
{
    public class RfidApi
    {
    }
}
