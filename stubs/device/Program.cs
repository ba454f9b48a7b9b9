// Stand-in for the networked door terminals, which these machines lack. Each device named on
// the command line as id:hardware:enable_change_id gets the address 127.0.0.(k+1); all share
// the UDP port 127.0.0.1:7030 (where BroadcastAddress points here) and answer from their own
// address, and each listens on TCP 7040 (upgrade) and 12100 (enterprise-WeChat settings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace DeviceStub
{
    class Device
    {
        public string m_strId;
        public string m_strOriginalId;
        public string m_strHardware;
        public string m_strChangeId;
        public IPAddress m_address;
        public UdpClient m_udp;
        public string m_strServer = "";
        public string m_strPassword = "";
        public string m_strNetwork = "";
        public List<string> m_listLog = new List<string>();
        public string m_strAddNo = "";
        public string m_strDelNo = "";
        public string m_strLight = "";
        public string m_strVolume = "";
        public string m_strSecrete = "";
        public string m_strUrl = "";
    }

    class Program
    {
        private static List<Device> m_listDevice = new List<Device>();
        private static JavaScriptSerializer m_serializer = new JavaScriptSerializer();
        private static object m_lock = new object();

        static void Main(string[] args)
        {
            for (int ii = 0; ii < args.Length; ii++)
            {
                string[] parts = args[ii].Split(':');
                Device device = new Device();
                device.m_strId = parts[0];
                device.m_strOriginalId = parts[0];
                device.m_strHardware = parts[1];
                device.m_strChangeId = parts[2];
                device.m_address = IPAddress.Parse("127.0.0." + (ii + 1));
                device.m_udp = new UdpClient(new IPEndPoint(device.m_address, 0));
                m_listDevice.Add(device);
                StartListener(device, 7040, ServeUpgrade);
                StartListener(device, 12100, ServeQiye);
            }
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 7030));
            Console.WriteLine("ready");
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                string strCMD = Encoding.UTF8.GetString(udp.Receive(ref sender));
                lock (m_lock)
                {
                    foreach (Device device in m_listDevice)
                    {
                        string strReply = DelCommand(device, strCMD);
                        if (strReply != null)
                        {
                            byte[] reply = Encoding.UTF8.GetBytes(strReply);
                            device.m_udp.Send(reply, reply.Length, sender);
                        }
                    }
                }
            }
        }

        private static string Value(string strCMD, string strKey)
        {
            Match match = Regex.Match(strCMD, strKey + @"=\s*([^ ]*)");
            return match.Success ? match.Groups[1].Value : "";
        }

        //执行一条命令, 返回应答, 不应答时返回null
        private static string DelCommand(Device device, string strCMD)
        {
            if (strCMD.StartsWith("ActReq: are you online?"))
            {
                return "ActResp: yes I am online id=" + device.m_strId + " server=" + device.m_strServer + " password=" + device.m_strPassword
                    + " Hardware=" + device.m_strHardware + " enable_change_id=" + device.m_strChangeId;
            }
            if (Value(strCMD, ", id") != device.m_strId)
            {
                return null;
            }
            device.m_listLog.Add(strCMD);
            if (strCMD.StartsWith("ActReq: activate device"))
            {
                device.m_strServer = Value(strCMD, "server");
                device.m_strPassword = Value(strCMD, "password");
            }
            else if (strCMD.StartsWith("ActReq: set ip address"))
            {
                device.m_strNetwork = "dhcp=" + Value(strCMD, "dhcp") + " ip=" + Value(strCMD, "ip") + " mask=" + Value(strCMD, "mask") + " gw=" + Value(strCMD, "gw") + " dns=" + Value(strCMD, "dns");
            }
            else if (strCMD.StartsWith("Factory: device log clear"))
            {
                device.m_listLog.Clear();
            }
            else if (strCMD.StartsWith("Factory: set hpi light"))
            {
                device.m_strLight = Value(strCMD, "light");
            }
            else if (strCMD.StartsWith("Factory: set void"))
            {
                device.m_strVolume = Value(strCMD, "volume");
            }
            else if (strCMD.StartsWith("Factory: set cardid"))
            {
                device.m_strAddNo = Value(strCMD, "addNo");
                device.m_strDelNo = Value(strCMD, "delNo");
            }
            else if (strCMD.StartsWith("Factory: get cardid"))
            {
                return "ActResp: get cardid id=" + device.m_strId + " addNo=" + device.m_strAddNo + " delNo=" + device.m_strDelNo;
            }
            else if (strCMD.StartsWith("Factory: get log"))
            {
                return "ActResp: get log, id=" + device.m_strId + " light=" + device.m_strLight + " volume=" + device.m_strVolume + " serete=" + device.m_strSecrete + " url=" + device.m_strUrl + " " + device.m_strNetwork
                    + "\r\n" + string.Join("\r\n", device.m_listLog);
            }
            else if (strCMD.StartsWith("Factory: set qiye_info"))
            {
                device.m_strSecrete = Value(strCMD, "serete");
                device.m_strUrl = Value(strCMD, "url");
                return "Factory: set qiye_info OK, id=" + device.m_strId;
            }
            else if (strCMD.StartsWith("Factory: set device id") && device.m_strChangeId == "1")
            {
                device.m_strId = Value(strCMD, "new_serial");
                return "ActResp: set device id OK, id=" + device.m_strId;
            }
            else if (strCMD.StartsWith("Factory: recover device id"))
            {
                device.m_strId = device.m_strOriginalId;
                return "ActResp: recover device id OK, id=" + device.m_strId + " displayname=" + device.m_strHardware;
            }
            return null;
        }

        private static void StartListener(Device device, int nPort, Action<Device, TcpClient> serve)
        {
            TcpListener listener = new TcpListener(device.m_address, nPort);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        try
                        {
                            serve(device, client);
                        }
                        catch (IOException)
                        {
                        }
                        client.Close();
                    }).Start();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private static byte[] ReadExactly(Stream stream, int nSize)
        {
            byte[] data = new byte[nSize];
            int nRead = 0;
            while (nRead < nSize)
            {
                int n = stream.Read(data, nRead, nSize - nRead);
                if (n <= 0)
                {
                    return null;
                }
                nRead += n;
            }
            return data;
        }

        private static void SendStatus(Stream stream, Device device, int nErr, int nProcess, string strMsg)
        {
            Dictionary<string, object> mapStatus = new Dictionary<string, object>();
            mapStatus["serial"] = device.m_strId;
            mapStatus["err"] = nErr;
            mapStatus["process"] = nProcess;
            mapStatus["msg"] = strMsg;
            byte[] json = Encoding.UTF8.GetBytes(m_serializer.Serialize(mapStatus));
            byte[] frame = BitConverter.GetBytes(json.Length + 4).Concat(json).ToArray();
            stream.Write(frame, 0, frame.Length);
        }

        //升级: 0x88 文件名, 0x89 数据块, 0x8A 文件大小; 收到的文件保存在当前目录
        private static void ServeUpgrade(Device device, TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            string strFileName = "";
            MemoryStream file = new MemoryStream();
            byte[] lenBytes;
            while ((lenBytes = ReadExactly(stream, 4)) != null)
            {
                byte[] frame = ReadExactly(stream, BitConverter.ToInt32(lenBytes, 0) - 4);
                if (frame == null)
                {
                    break;
                }
                int nType = BitConverter.ToInt32(frame, 0);
                if (nType == 0x88)
                {
                    int nNameLen = BitConverter.ToInt32(frame, 4);
                    strFileName = Path.GetFileName(Encoding.UTF8.GetString(frame, 8, nNameLen));
                    file.SetLength(0);
                    SendStatus(stream, device, 0, 0, "upgrade start");
                }
                else if (nType == 0x89)
                {
                    int nProcess = BitConverter.ToInt32(frame, 4);
                    int nDataLen = BitConverter.ToInt32(frame, 8);
                    file.Write(frame, 12, nDataLen);
                    //100 表示升级完成, 只在校验文件大小之后发送
                    SendStatus(stream, device, 0, Math.Min(nProcess, 99), "receiving");
                }
                else if (nType == 0x8A)
                {
                    long nSize = BitConverter.ToInt64(frame, 4);
                    if (nSize == file.Length)
                    {
                        File.WriteAllBytes(device.m_strId + "_" + strFileName, file.ToArray());
                        SendStatus(stream, device, 0, 100, "upgrade finished");
                    }
                    else
                    {
                        SendStatus(stream, device, 1, 0, "size mismatch: received " + file.Length + " of " + nSize);
                    }
                }
            }
        }

        //企业微信: 一行JSON命令, 一行应答
        private static void ServeQiye(Device device, TcpClient client)
        {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream());
            Dictionary<string, object> mapCmd = m_serializer.Deserialize<Dictionary<string, object>>(reader.ReadLine());
            int nCode = 20000;
            lock (m_lock)
            {
                if (mapCmd["cmd"].ToString() == "empty_set")
                {
                    device.m_strSecrete = "";
                    device.m_strUrl = "";
                }
                else if (mapCmd["cmd"].ToString() == "set_qr_url")
                {
                    device.m_strUrl = mapCmd["url"].ToString();
                }
                else
                {
                    nCode = 40000;
                }
            }
            writer.WriteLine("{\"code\":" + nCode + "}");
            writer.Flush();
        }
    }
}
