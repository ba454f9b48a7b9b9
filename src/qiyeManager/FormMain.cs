/*
 * Drives a desktop tool that finds devices on the LAN by UDP broadcast, lists them, and sends them
 * text commands for server, network, test, ID, log, card and display settings, plus TCP firmware
 * upload and label printing. Worker threads never touch controls: the UDP receiver, sensor timer
 * and TCP upgrade threads pass strings to the UI thread with SendMessage to the window titled
 * "Managementtool", and WndProc frees those strings, updates the list and hands replies to
 * DelReply. The device list is the shared state, read by column index everywhere. Commands take
 * their targets from the list, either checked rows or the focused row, so a refresh must come
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using zalvaZo;

namespace qiyeManager
{
    public partial class FormMain : Form
    {
        //接收udp相关
        private UdpClient m_udp_client= null;
        /// <summary>
        /// Keeps ThreadRecvUDP looping; it is set once in Form1_Load before the thread starts and
        /// is not cleared in this class, so the process kill on closing is what ends that thread.
        /// </summary>
        private Boolean m_bStartServer= false;
        /// <summary>
        /// Guards mapRecvArray and mapIPPoint while the receive thread stores a datagram; that
        /// thread keeps it locked across its SendMessage call, so the UI handling of each datagram
        /// also runs inside the lock.
        /// </summary>
        public static Mutex mutex = new Mutex();
        //已经接收的数据
        private Dictionary<string, List<string>> mapRecvArray = new Dictionary<string, List<string>>();
        /// <summary>
        /// Last sender endpoint seen for each IP text, rewritten by ThreadRecvUDP on every
        /// datagram.
        /// </summary>
        private Dictionary<string, IPEndPoint> mapIPPoint = new Dictionary<string, IPEndPoint>();
        private Dictionary<string, Dictionary<string,string>> mapBnt=new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Device id to IP text, filled by DelReply from each online reply; a repeated id
        /// overwrites the earlier address.
        /// </summary>
        private Dictionary<string, string> mapIDAndIP = new Dictionary<string, string>();

        /// <summary>
        /// Private window message codes: each producer passes one of these to SendMessage and
        /// WndProc branches on it, so a producer and its WndProc branch must agree on what wParam
        /// and lParam carry.
        /// </summary>
        private int MESSAGE_RCV = 0x1701;
        private int MESSAGE_LOG = 0x1703;
        private int MESSAGE_CHECK_BURN_LIST = 0x1704;
        private int MESSAGE_SENSOR_CHECK = 0x1705;
        private int MESSAGE_UPGRADE_MSG = 0x1706;
        private int MESSAGE_SEND_FILE_MSG = 0x1707;
        /// <summary>
        /// Frame type tags written as 4-byte integers right after the length of each upgrade frame:
        /// header with file name, file chunk, and end marker with total size.
        /// </summary>
        private int TCP_UPGRADE_HEAD = 0x88;
        private int TCP_UPGRADE_FILE = 0x89;
        private int TCP_UPGRADE_END = 0x8A;

        /// <summary>
        /// Target of every UDPSend: the BroadcastAddress entry from the application config, port
        /// 7030. IPAddress.Parse throws while the form is being constructed if that entry is
        /// missing or malformed.
        /// </summary>
        private IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"]), 7030);

        /// <summary>
        /// Win32 SendMessage is synchronous: it returns only after the target window's WndProc has
        /// handled the message, which is why WndProc can free the HGlobal strings the sending
        /// thread allocated.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(
            int hWnd, // handle to destination window
            int msg, // message
            IntPtr wParam, // first message parameter
            IntPtr lParam // second message parameter
        );

        /// <summary>
        /// Called with a null class name to find a top-level window by title; every worker looks up
        /// "Managementtool", the Text that InitializeComponent gives this form, so changing the
        /// form title silences all worker messages.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

        public FormMain()
        {
            InitializeComponent();
        }
        private bool m_bStarTimeCheck = false;

        /// <summary>
        /// Runs on a background thread: blocks on Receive, stores each datagram under its sender
        /// IP, and forwards it to WndProc as MESSAGE_RCV with the text in wParam and the sender IP
        /// in lParam, both allocated with StringToHGlobalAnsi.
        /// </summary>
        private void ThreadRecvUDP()
        {
            // The handle is looked up once; if no window matches yet (0), datagrams are still
            // stored but never shown.
            int nHwnd = FindWindow(null, "Managementtool");

            // Only a starting value: Receive overwrites it with each sender's address and port,
            // and UDPSend uses the field of the same name, not this local.
            IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse("255.255.255.255"), 7030);

            while (m_bStartServer)
            {
                try
                {
                    // Blocks until a datagram arrives; Data holds exactly the bytes of one
                    // datagram.
                    byte[] Data = m_udp_client.Receive(ref endpoint);
                    // Decoded with the ANSI Default encoding, the same encoding used for every
                    // outgoing command.
                    string strData = System.Text.Encoding.Default.GetString(Data);
 
                    mutex.WaitOne();    
                    if(!mapRecvArray.ContainsKey(endpoint.Address.ToString()))
                    {
                        mapRecvArray[endpoint.Address.ToString()] = new List<string>();
                    }
                    // The per-sender list grows with each datagram until BnSearchDevice_Click
                    // clears the map.
                    mapRecvArray[endpoint.Address.ToString()].Add(strData);
                    mapIPPoint[endpoint.Address.ToString()] = endpoint;

                    Console.WriteLine("\r\n"+ endpoint.Address.ToString() + ":" + strData);

                    // FindWindow returns 0 when no window matches, hence the positive check.
                    if (nHwnd > 0)
                    {
                        // Text first, IP second: the MESSAGE_RCV branch of WndProc reads wParam as
                        // text and lParam as IP and frees both.
                        SendMessage(nHwnd, MESSAGE_RCV, Marshal.StringToHGlobalAnsi(strData), Marshal.StringToHGlobalAnsi(endpoint.Address.ToString()));
                    }
                    mutex.ReleaseMutex();
                }
                catch(SocketException se)
                {
                    // Receive errors are printed and the loop retries while m_bStartServer is
                    // true.
                    Console.WriteLine(se.ToString());
                }
            }
        }
        /// <summary>
        /// Shared JSON serializer; deserializing into Dictionary&lt;string, object&gt; yields
        /// nested objects as further dictionaries, which the casts of "data" to a dictionary rely
        /// on.
        /// </summary>
        public static JavaScriptSerializer m_serializer = new JavaScriptSerializer();
        
        #region /**************************AES加解密******************************/
        /// <summary>
        /// Key text shared by bnSaveKeyFile_Click, which encrypts the key file, and
        /// ReadFromKeyFile, which decrypts it; both must use the same text or the file cannot be
        /// read back.
        /// </summary>
        private static string m_strKey = "<AES_KEY_PLACEHOLDER>";
        //key长度不足32时补0
        public static byte[] GetKey(string pwd)
        {            
            // Pads to exactly 32 characters: "abc" becomes "abc" followed by 29 '0' characters,
            // and longer input is cut to its first 32 characters by the Substring below. The UTF-8
            // result is 32 bytes, an AES-256 key, only when those 32 characters are ASCII.
            while (pwd.Length < 32)
            {
                pwd = pwd + "0";
            }
            pwd = pwd.Substring(0, 32);
            return Encoding.UTF8.GetBytes(pwd);
        }

        //加密函数
        public static string AesEncrypt(string str, string key)
        {
            // Null or empty input returns null rather than an encrypted empty string.
            if (string.IsNullOrEmpty(str)) return null;        
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);
        
            // ECB with PKCS7 needs no IV, and equal 16-byte plaintext blocks give equal ciphertext
            // blocks; AesDecrypt must use the same mode, padding and key derivation.
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = GetKey(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        
            // Base64 keeps the ciphertext printable, so it can be stored in the key file as text.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        //解密函数
        public static string AesDecrypt(string str, string key)
        {
            if (string.IsNullOrEmpty(str)) return null;
            // Throws FormatException if the text is not Base64, and decryption throws a
            // CryptographicException when the key or padding does not match.
            Byte[] toEncryptArray = Convert.FromBase64String(str);

            RijndaelManaged rm = new RijndaelManaged
            {
                Key = GetKey(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
    
            ICryptoTransform cTransform = rm.CreateDecryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        
            return Encoding.UTF8.GetString(resultArray);
        }
        #endregion

        /// <summary>
        /// Sensor switching timer for the burn test: every 5 seconds, while m_bSensorThreadRun is
        /// true, it sends MESSAGE_SENSOR_CHECK with 0 or 1 in wParam, and WndProc then sends a
        /// switch-camera command to each checked device.
        /// </summary>
        private void ThreadSensorTest()
        {
            int nHwnd = FindWindow(null, "Managementtool");
            int nSensor = 0;
            while(true)
            {
                if(m_bSensorThreadRun && nHwnd>0)
                {
                    SendMessage(nHwnd, MESSAGE_SENSOR_CHECK, new IntPtr(nSensor), IntPtr.Zero);
                    // Alternates 0, 1, 0, 1; the value carries over when the flag is turned off
                    // and on again, so a restarted test may begin with 1.
                    nSensor = 1 - nSensor;
                }
                // The loop has no exit; it only idles while the flag is false and ends with the
                // process.
                Thread.Sleep(5000);
            }
        }
        /// <summary>
        /// Written on the UI thread by the load, burn and reset handlers and read by
        /// ThreadSensorTest without a lock.
        /// </summary>
        private bool m_bSensorThreadRun = false;


        private bool IsOnline(TcpClient tcpClient)
        {
            if (tcpClient.Client.Poll(1000, SelectMode.SelectRead) && (tcpClient.Client.Available == 0) || !tcpClient.Client.Connected)
            {
                return false;
            }
            else
            {
                return true;
            }                

        }
        /// <summary>
        /// Reads the device's progress frames from the upgrade socket: each frame is a 4-byte
        /// length that counts itself, followed by JSON text. Every frame is forwarded to WndProc as
        /// MESSAGE_UPGRADE_MSG; the loop stops on a closed connection, a length below 4, or a
        /// finished reply.
        /// </summary>
        private void ThreadTCPReading(object obj)
        {

            Socket client = obj as Socket;
            int nHwnd = FindWindow(null, "Managementtool");
            byte[] recvarry;
            byte[] data;
            int len = 0;
            while (client.Connected)
            {
                if ((recvarry = ReceivePayload(client, 4)) == null)
                {
                    break;
                }
                // Example: a length of 40 means 36 bytes of JSON follow; a length of exactly 4
                // means an empty body.
                len = BitConverter.ToInt32(recvarry, 0);
                if (len < 4)
                {
                    break;
                }
                //recv
                data = ReceivePayload(client, len - 4);
                if (data == null)
                {
                    break;
                }
                string strReply = Encoding.Default.GetString(data);
                // The JSON is forwarded before it is parsed here, so the UI also sees the final
                // frame; WndProc frees the string.
                SendMessage(nHwnd, MESSAGE_UPGRADE_MSG, Marshal.StringToHGlobalAnsi(strReply), IntPtr.Zero);

                Dictionary<string, object> mapReply = m_serializer.Deserialize<Dictionary<string, object>>(strReply);
                // The reply must carry process and msg; a missing key throws and ends this thread.
                int process = (int)mapReply["process"];
                string strMsg = mapReply["msg"].ToString();
                // Either signal counts as completion; closing here ends the connection that
                // ThreadTCPUpgrade also writes to.
                if (process == 100 || strMsg=="upgrade finished")
                {
                    client.Close();
                    break;
                }             
            }
            Console.WriteLine("thread quit");
        }

        /// <summary>
        /// Collects exactly size bytes, looping because Receive may return fewer than asked; each
        /// call asks for at most 4096 bytes or the remainder. Returns null when the peer closes the
        /// connection (Receive returns 0). A size of 0 returns an empty array without reading.
        /// </summary>
        private static byte[] ReceivePayload(Socket client, int size)
        {
            MemoryStream payload = new MemoryStream();
            byte[] chunk = new byte[4096];
            while (payload.Length < size)
            {
                int n = client.Receive(chunk, (int)Math.Min(chunk.Length, size - payload.Length), SocketFlags.None);
                if (n <= 0)
                {
                    return null;
                }
                payload.Write(chunk, 0, n);
            }
            return payload.ToArray();
        }

        //函数在线程里执行发送文件的操作
        private void ThreadTCPUpgrade(object obj)
        {
            // Sends one firmware file over the socket opened by StartUpdateThread: a header frame,
            // chunk frames read up to 1,024,000 bytes at a time, and an end frame. Each frame
            // starts with a 4-byte length that counts itself, and all integers use BitConverter's
            // host byte order.
            int nHwnd = FindWindow(null, "Managementtool");
            UpgradeThreadPack data = (UpgradeThreadPack)obj;
            Socket client= data.client;
            //open file
            BinaryReader binaryReader = new BinaryReader(new FileStream(data.filepath, FileMode.Open));
            try
            {
                //字节数组
                Byte[] sendbyte = new byte[1024000];
                int nReadLen = 0;
                byte[] head = BitConverter.GetBytes(TCP_UPGRADE_HEAD);
                // Only the part after the last backslash is sent: C:\fw\app.bin gives app.bin.
                string[] paths = data.filepath.Split('\\');
                string filename = paths[paths.Length - 1];
                byte[] filenamebyte=Encoding.Default.GetBytes(filename);
                byte[] filenamebytelen=BitConverter.GetBytes(filenamebyte.Length);

                // Header frame: length, HEAD tag, name length, name bytes in ANSI. For app.bin (7
                // bytes) the length is 4 + 7 + 4 + 4 = 19.
                byte[] firstsendbyte =((BitConverter.GetBytes(head.Length+filenamebyte.Length+filenamebytelen.Length+4)).Concat(head).Concat(filenamebytelen).Concat(filenamebyte)).ToArray<byte>();
                client.Send(firstsendbyte);

                long totalLength = binaryReader.BaseStream.Length;
                float readLength = 0;

                while ((nReadLen=binaryReader.Read(sendbyte, 0, sendbyte.Length)) > 0)
                {
                    //初始化发送的数据
                    byte[] filehead = BitConverter.GetBytes(TCP_UPGRADE_FILE);
                    readLength += nReadLen;
                    // Example: after 512,000 of 2,048,000 bytes the percent is 25; it reaches 100
                    // after the last chunk, and the int cast drops fractions.
                    float process = (readLength / totalLength) * 100;
                    byte[] fileData = BitConverter.GetBytes((int)(process));
                    byte[] datalength = BitConverter.GetBytes(nReadLen);
                    // Chunk frame: length, FILE tag, progress percent, the number of bytes read in
                    // this pass, then the read buffer; the length field counts the whole buffer
                    // array, 4 + 4 + 4 + 4 + 1,024,000.
                    byte[] sendcontent = (BitConverter.GetBytes(filehead.Length + fileData.Length + datalength.Length + 4 + sendbyte.Length)).Concat(filehead).Concat(fileData).Concat(datalength).Concat(sendbyte).ToArray<byte>();
                    //发送数据
                    client.Send(sendcontent);
                    // The serial in lParam lets WndProc find the list row; WndProc frees it.
                    SendMessage(nHwnd, MESSAGE_SEND_FILE_MSG, new IntPtr((int)process),Marshal.StringToHGlobalAnsi(data.serial));             
                }
                //发送结束头
                byte[] endhead = BitConverter.GetBytes(TCP_UPGRADE_END);
                byte[] filesizebytelen = BitConverter.GetBytes(totalLength);
                // End frame: length 16 (4 for itself, 4 for the tag, 8 for the size), the END tag,
                // then the total file size as a 64-bit long.
                byte[] sendendhead =((BitConverter.GetBytes(endhead.Length+filesizebytelen.Length+4)).Concat(endhead).Concat(filesizebytelen)).ToArray<byte>();
                client.Send(sendendhead);
            }
            catch (SocketException se)
            {
                //设备断开了连接
                Console.WriteLine(se.ToString());
            }
            finally
            {
                //关闭文件
                binaryReader.Close();
            }
        }
        /// <summary>
        /// Receives every worker message on the UI thread, so all control updates from workers
        /// happen here. Each branch frees the strings its sender allocated, and base.WndProc runs
        /// after every branch, custom or not.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == MESSAGE_RCV)
            {
                string pStrIP = Marshal.PtrToStringAnsi(msg.LParam);
                string pStr = Marshal.PtrToStringAnsi(msg.WParam);
                //发送方用StringToHGlobalAnsi分配, 读取后释放
                Marshal.FreeHGlobal(msg.LParam);
                Marshal.FreeHGlobal(msg.WParam);

                //超过4k清空
                if(textBoxLog.TextLength > 0x1000)
                {
                    // 0x1000 is 4096 characters; the log is wiped rather than trimmed.
                    ClearLog();
                }

                Log(DateTime.Now.ToString() + " 接收：");
                Log("   " + pStr);
                Log("   from " + pStrIP);

                // Logged first, then interpreted. DelReply may open a MessageBox, and until it is
                // closed the receive thread stays inside SendMessage holding the mutex.
                DelReply(pStrIP, pStr);
            }
            else if (msg.Msg == MESSAGE_LOG)
            {
                string pStr = Marshal.PtrToStringAnsi(msg.WParam);
                Marshal.FreeHGlobal(msg.WParam);
                Log(pStr);
            }
            else if(msg.Msg == MESSAGE_SENSOR_CHECK)
            {
                // wParam carries the 0 or 1 from ThreadSensorTest, sent to every checked device as
                // the camera value.
                Log("msg MESSAGE_SENSOR_CHECK \n");
                int value = msg.WParam.ToInt32();
                foreach (ListViewItem ls in deviceListview.Items)
                {
                    if (ls.Checked)
                    {
                        string sndcmd2 = "Factory: switch camera, id=" + ls.SubItems[0].Text +" value="+ value.ToString();
                        Console.WriteLine("发送:" + sndcmd2);
                        Log("发送:" + sndcmd2);
                        LogBurn("老化日志： 切换Sensor" + value.ToString()+"设备ID:"+ls.SubItems[0].Text);
                        byte[] BufferSend2 = System.Text.Encoding.Default.GetBytes(sndcmd2);
                        UDPSend(BufferSend2, BufferSend2.Length);
                    }
                }
            }else if(msg.Msg== MESSAGE_UPGRADE_MSG)
            {
               
                // lParam is not used here; the JSON from ThreadTCPReading must hold serial, err,
                // process and msg.
                string strReply = Marshal.PtrToStringAnsi(msg.WParam);
                Marshal.FreeHGlobal(msg.WParam);
                Dictionary<string, object> mapReply = m_serializer.Deserialize<Dictionary<string, object>>(strReply);
                string strDeviceSerial = mapReply["serial"].ToString();
                int errcode = (int)mapReply["err"];
                int process = (int)mapReply["process"];
                string strMsg = mapReply["msg"].ToString();

                // The row is found by matching column 0 against the serial; only the first match
                // is updated, in its status column 1.
                foreach (ListViewItem ls in deviceListview.Items)
                {
                    if (ls.SubItems[0].Text == strDeviceSerial)
                    {
                        if (errcode == 0)
                        {
                            // Examples: err 0 with process 0 shows 开始更新, with 100 shows 更新完成, with
                            // 37 shows 进度:37; any nonzero err shows 更新失败 followed by msg.
                            if (process == 0)
                            {
                                ls.SubItems[1].Text = "开始更新";
                                break;
                            }
                            else if(process == 100)
                            {
                                ls.SubItems[1].Text = "更新完成";
                                break;
                            }
                            ls.SubItems[1].Text = "进度:"+process.ToString();
                        }
                        else
                        {
                            ls.SubItems[1].Text = "更新失败:"+strMsg;
                        }
                        break;
                    }
                }
                // This note is written whether or not a row matched.
                if (strMsg == "upgrade finished")
                {
                    textUplog.AppendText("\r\n");
                    textUplog.AppendText("关闭连接,设备id:" + strDeviceSerial);
                }

            }else if(msg.Msg == MESSAGE_SEND_FILE_MSG)
            {
                // wParam is the percent computed in ThreadTCPUpgrade and lParam the serial; the
                // row lookup and the 0 / 100 / other split match the upgrade branch above.
                int nProcess = msg.WParam.ToInt32();
                string strDeviceSerial = Marshal.PtrToStringAnsi(msg.LParam);
                Marshal.FreeHGlobal(msg.LParam);

                foreach (ListViewItem ls in deviceListview.Items)
                {
                    if (ls.SubItems[0].Text == strDeviceSerial)
                    {                            
                        if (nProcess == 0)
                        {
                            ls.SubItems[1].Text = "开始发送文件";
                            break;
                        }
                        else if (nProcess == 100)
                        {
                            ls.SubItems[1].Text = "发送完毕";
                            break;
                        }
                        ls.SubItems[1].Text = "发送文件:" +nProcess.ToString();
                        break;
                    }
                }

            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Logs the outgoing text through MESSAGE_LOG, then broadcasts the bytes to the configured
        /// endpoint. Callers run on the UI thread, where SendMessage to this form's own window
        /// calls WndProc directly, so the log lines appear before the send.
        /// </summary>
        private void UDPSend(byte[] byteSendbuff, int nLen)
        {
            int nHwnd = FindWindow(null, "Managementtool");

            if (nHwnd > 0)
            {
                SendMessage(nHwnd, MESSAGE_LOG, Marshal.StringToHGlobalAnsi(DateTime.Now.ToString()+" 发送:"), IntPtr.Zero);
                SendMessage(nHwnd, MESSAGE_LOG, Marshal.StringToHGlobalAnsi("   " + System.Text.Encoding.Default.GetString(byteSendbuff)), IntPtr.Zero);
            }
           // Only the first nLen bytes are sent; callers pass the full buffer length.
           m_udp_client.Send(byteSendbuff, nLen, endpoint);
        }
        /// <summary>
        /// Dispatches a received datagram by the first pattern it contains; IsMatch is unanchored,
        /// so the prefix may appear anywhere in the text. Values are read as key=value tokens that
        /// end at a space, so a value cannot hold a space.
        /// </summary>
        private void DelReply(String strAddr, string strCMD)
        {
            if (Regex.IsMatch(strCMD, "ActResp: yes I am online*"))
            {
                Match match = Regex.Match(strCMD, "id=[0-9a-z]+");
                string[] strings = match.Value.Split('=');
                string id = strings[1];

                // Optional fields stay empty when absent: a failed Match has an empty Value, which
                // splits into one element and fails the length check.
                match = Regex.Match(strCMD, "server=[^ ]*");
                strings = match.Value.Split('=');
                string server = "";
                if (strings.Length == 2) { server = strings[1]; }

                string password = "";
                match = Regex.Match(strCMD, "password=[^ ]*");
                strings = match.Value.Split('=');
                if (strings.Length == 2) { password = strings[1]; }

                string hardware = "";
                match = Regex.Match(strCMD, "Hardware=[^ ]*");
                strings = match.Value.Split('=');
                if (strings.Length == 2) { hardware = strings[1]; }

                string change_id = "";
                match = Regex.Match(strCMD, "enable_change_id=[^ ]*");
                strings = match.Value.Split('=');
                if (strings.Length == 2) { change_id = strings[1]; }

                ListViewItem item = new ListViewItem(id);
                item.SubItems.Add("");
                item.SubItems.Add(hardware);
                item.SubItems.Add(strAddr);
                item.SubItems.Add(server);
                item.SubItems.Add(password);
                item.SubItems.Add(change_id);
                // New rows follow the state of the select-all box.
                if (checkBoxAll.Checked){
                    item.Checked = true;
                }else{
                    item.Checked = false;
                }
                deviceListview.Items.Add(item);
                // A device that answers twice gets a second row; this map keeps one entry per id.
                mapIDAndIP[id] = strAddr;
            }else if (Regex.IsMatch(strCMD, "ActResp: set device id*"))
            {
                //"ActResp: set device id OK, id=01002tbfqe8d"
                BnSearchDevice_Click(null, null);
                // BnSearchDevice_Click has just cleared the list and broadcast a new discovery
                // request; the result line below is still added to textUpdateDeviceIDList.
                textOldSerial.Text = "";
                textNewSerial.Text = "";
                Match match = Regex.Match(strCMD, "set device id OK");
                // The id after ", id=" is the one the device reports; without it the branch stops
                // with a message box.
                Match match2 = Regex.Match(strCMD, ", id=[^ ]*");
                string[] strings = match2.Value.Split('=');
                if (strings.Length != 2)
                {
                    MessageBox.Show("正则匹配设备ID错误,值=" + match2.Value);
                    return;
                }
                string id = strings[1];
                // Success is judged only by the text "set device id OK" in the reply.
                if (match.Success)
                {
                    AddDeviceIDUpdateListAddItem("成功", "", id);
                }
                else
                {
                    AddDeviceIDUpdateListAddItem("失败", "写入设备失败", id);
                }
                
            }else if(Regex.IsMatch(strCMD, "ActResp: recover device id*"))
            {
                //ActResp: recover device id OK, id=011174rs displayname=SAI-20C-E
                Match match2 = Regex.Match(strCMD, ", id=[^ ]*");
                string[] strings = match2.Value.Split('=');
                if (strings.Length != 2)
                {
                    MessageBox.Show("正则匹配设备ID错误,值=" + match2.Value);
                    return;
                }
                string id = strings[1];

                // On success the list is refreshed so the restored id shows up.
                Match match = Regex.Match(strCMD, "recover device id OK");        
                if (match.Success)
                {
                    MessageBox.Show("还原设备ID成功, id=" + id);
                    BnSearchDevice_Click(null, null);
                }
                else
                {
                    MessageBox.Show("还原设备ID失败, id=" + id);
                }
            }else if (Regex.IsMatch(strCMD, "ActResp: get log*"))
            {
                // The whole reply, prefix included, replaces the log box text.
                txDeviceLog.Text = strCMD;

            }else if (Regex.IsMatch(strCMD, "Factory: set qiye_info*"))
            {
                // The raw reply text is shown as is.
                MessageBox.Show(strCMD);
                
            }else if (Regex.IsMatch(strCMD, "ActResp: get cardid*"))
            {
                // The id, addNo and delNo fields are all read; the two numbers fill the card tab
                // boxes, where they can be edited and sent back with bnSetCardID_Click.
                Match match = Regex.Match(strCMD, "id=[0-9a-z]+");
                string[] strings = match.Value.Split('=');
                string id = strings[1];

                 match = Regex.Match(strCMD, "addNo=[^ ]*");
                strings = match.Value.Split('=');
                string addNo = strings[1];

                 match = Regex.Match(strCMD, "delNo=[^ ]*");
                strings = match.Value.Split('=');
                string delNo = strings[1];

                txAddNo.Text = addNo;
                txDelNo.Text = delNo;
            }
            else
            {
                // Any other datagram, including replies to commands without a branch above, is
                // shown in a message box.
                MessageBox.Show(strCMD);
            }
        }

        /// <summary>
        /// Starts a discovery round: clears the list and the stored datagrams, broadcasts the
        /// online query, and relies on each reply reaching DelReply to add a row. It also
        /// re-enables the upgrade button that buttonUpdate_Click disables.
        /// </summary>
        private void BnSearchDevice_Click(object sender, EventArgs e)
        {
            deviceListview.Items.Clear();
            mapBnt.Clear();
            mapRecvArray.Clear();
            //去掉按钮
            deviceListview.Controls.Clear();
            // A small image list of 1 by 25 pixels sets each ListView row to 25 pixels high.
            ImageList imgList = new ImageList();
            imgList.ImageSize = new Size(1, 25);
            deviceListview.SmallImageList = imgList;

            string strCMD = "ActReq: are you online?";
            byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
            UDPSend(BufferSend, BufferSend.Length);
            buttonUpdate.Enabled = true;
        }

        /// <summary>
        /// Order matters: the UDP client must exist and m_bStartServer must be true before
        /// ThreadRecvUDP starts, since its loop checks the flag and uses the client at once.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The burn-test tab is detached at startup, so its buttons cannot be reached from the
            // UI.
            tabMain.TabPages.Remove(tabPageBurn);

            columnDescrip.Width = 100;
            columnHeaderHardWare.Width = 200;
            columIP.Width = 150;
            columServer.Width = 150;

            // Port 0 lets the system pick a free local port; this one client both sends the
            // broadcasts and receives.
            m_udp_client = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            m_bStartServer = true;

            Thread thread_recv_udp_cast = new Thread(new ThreadStart(ThreadRecvUDP));
            thread_recv_udp_cast.IsBackground = true;
            thread_recv_udp_cast.Start();

            // The sensor thread starts idle; bnBurnScreen_Click switches it on.
            m_bSensorThreadRun = false;
            Thread thread_sensor_test = new Thread(new ThreadStart(ThreadSensorTest));
            thread_sensor_test.IsBackground = true;
            thread_sensor_test.Start();

            //打印机
            combPrintDevice.Items.Clear();
            // Fills the printer box with installed printer names and selects the first;
            // bnRefesh_Click repeats this.
            for (int ii=0;ii< PrinterSettings.InstalledPrinters.Count; ii++)
            {
                combPrintDevice.Items.Add ( PrinterSettings.InstalledPrinters[ii]);
            }
            if (combPrintDevice.Items.Count > 0)
            {
                combPrintDevice.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Killing the process ends the background threads at once, including the one blocked in
        /// Receive.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        private void listViewDeviceList_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void menuStripDeviceList_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Affects rows present now; rows added later take the box state in DelReply.
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAll.Checked)
            {
                foreach (ListViewItem item in deviceListview.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem item in deviceListview.Items)
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Sends activate device with the server, password and a fixed port 443 to each checked
        /// row, then refreshes the list so the new settings are read back from the devices'
        /// replies.
        /// </summary>
        private void buttonSetServer_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            if (textBoxServerAddr.TextLength == 0 || textBoxPsw.TextLength ==0)
            {
                MessageBox.Show("设置内容为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    // Values go unquoted into a space-separated command, so a space inside the
                    // server or password splits the field.
                    string strCMD = "ActReq: activate device, id=" + ls.SubItems[0].Text + " server="+ textBoxServerAddr.Text + " password="+ textBoxPsw.Text + " port=443 over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
            // The refresh is broadcast right after the commands; rows come back only as devices
            // answer.
            BnSearchDevice_Click(null, null);
        }

        /// <summary>
        /// Does not check for an empty list; with no checked rows nothing is sent.
        /// </summary>
        private void buttonSetNet_Click(object sender, EventArgs e)
        {
            string strCMD = "";
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    if(checkBoxAuto.Checked){
                        strCMD = "ActReq: set ip address, id=" + ls.SubItems[0].Text + " dhcp=1 ip= 0.0.0.0 mask= 0.0.0.0 gw= 0.0.0.0 dns= 0.0.0.0 over";
                    }else{
                        strCMD = "ActReq: set ip address, id=" + ls.SubItems[0].Text + " dhcp=0 ip=" + textBoxIP.Text + " mask=" + textBoxMask.Text + " gw=" + textBoxGateway.Text + " dns=" + textBoxDNS.Text + " over";
                    }
 
                    Console.WriteLine("发送:" + strCMD);
                    Log("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }

        }

        private void BnModelSet_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the focused row into edit boxes on several tabs: server and password (columns 4
        /// and 5) to the config tab, and the id (column 0) to the ID, print and enterprise tabs.
        /// </summary>
        private void deviceListview_SelectedIndexChanged(object sender, EventArgs e)
        {
            //列表清空时没有焦点行
            if (deviceListview.FocusedItem == null)
            {
                return;
            }
            // FocusedItem is the row with keyboard focus, which can differ from the checked rows
            // that other handlers use.
            string strServeAddr = deviceListview.FocusedItem.SubItems[4].Text;
            string strPassword = deviceListview.FocusedItem.SubItems[5].Text;

            textBoxServerAddr.Text = strServeAddr;
            textBoxPsw.Text = strPassword;

            string strOldID= deviceListview.FocusedItem.SubItems[0].Text;
            textOldSerial.Text = strOldID;
            textBoxDeviceID.Text= strOldID;
            textBoxDeviceSerial.Text= strOldID;
        }

        /// <summary>
        /// Sends screen always open to each checked row; buttonOpenAutoScreen_Click sends the
        /// opposite.
        /// </summary>
        private void bnTestScreen_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: screen always open, id=" + ls.SubItems[0].Text + " over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }
        /// <summary>
        /// Appends one line; reassigning Text rebuilds the whole log each time, and WndProc wipes
        /// it past 4096 characters.
        /// </summary>
        private void Log(string strLog)
        {
            textBoxLog.Text += strLog + "\r\n";
        }
        private void ClearLog()
        {
            textBoxLog.Text = "";
        }

        /// <summary>
        /// Prepends with a timestamp, so the newest entry is at the top of the burn log.
        /// </summary>
        private void LogBurn(string strLog)
        {
            strLog = DateTime.Now.ToString() + " " + strLog;
            textBoxBurnLog.Text= strLog+ "\r\n" +textBoxBurnLog.Text;
        }
        private void ClearBurnLog()
        {
            textBoxBurnLog.Text = "";
        }
        private void bnTestCamra_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: switch camera, id=" + ls.SubItems[0].Text + " value=0";
                    Console.WriteLine("发送:" + strCMD);
                    Log("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        private void bntestCamera2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disables the static address fields while DHCP is chosen; buttonSetNet_Click reads the
        /// same checkbox.
        /// </summary>
        private void checkBoxAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAuto.Checked)
            {
                textBoxIP.Enabled = false;
                textBoxMask.Enabled = false;
                textBoxGateway.Enabled = false;
                textBoxDNS.Enabled = false;
            }
            else
            {
                textBoxIP.Enabled = true;
                textBoxMask.Enabled = true;
                textBoxGateway.Enabled = true;
                textBoxDNS.Enabled = true;
            }

        }

        /// <summary>
        /// Sends test door with value=1 to each checked row; the close button's handler sends
        /// value=0.
        /// </summary>
        private void bnTestDoorOpen_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: test door, id=" + ls.SubItems[0].Text + " value=1";
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    LogBurn("开门,设备id"+ls.SubItems[0].Text);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        private void bnTestCloseDoor_Click_1(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: test door, id=" + ls.SubItems[0].Text + " value=0";
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    LogBurn("关门,设备id" + ls.SubItems[0].Text);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }


        private void buttonAdd2BurnList_Click(object sender, EventArgs e)
        {




        }

        private void buttonAdd2BurnList_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        private void buttonCancelScreenOpen_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: screen audo close, id=" + ls.SubItems[0].Text + " over";
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        private void buttonSensor1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: switch camera, id=" + ls.SubItems[0].Text + " value=1";
                    Console.WriteLine("发送:" + strCMD);
                    Log("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// Toggles the burn test by the button text: 开始 turns sensor switching on, locks the list
        /// and sends screen always open to checked rows; 停止 stops switching and unlocks the list.
        /// </summary>
        private void bnBurnScreen_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            LogBurn("老化日志, 开始老化, Sensor切换间隔5s");
            // The flag is set before the branch, so on stop it is set and then cleared again
            // below.
            m_bSensorThreadRun = true;
            if (bnBurnScreen.Text == "开始")
            {
                bnBurnScreen.Text = "停止";
                deviceListview.Enabled = false;
                foreach (ListViewItem ls in deviceListview.Items)
                {
                    if (ls.Checked)
                    {
                        string strCMD = "Factory: screen always open, id=" + ls.SubItems[0].Text + " over";
                        Console.WriteLine("发送:" + strCMD);
                        LogBurn("老化日志：屏幕常亮,设备ID= " + ls.SubItems[0].Text);
                        byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                        UDPSend(BufferSend, BufferSend.Length);
                    }
                }

            }
            else
            {
                bnBurnScreen.Text = "开始";
                m_bSensorThreadRun = false;
                bntestSensor0.Enabled = true;
                deviceListview.Enabled = true;
            }
        }

     

        /// <summary>
        /// Works during a test too: stops sensor switching and unlocks the list before sending
        /// device reset to each checked row.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            m_bSensorThreadRun = false;
            bntestSensor0.Enabled = true;
            deviceListview.Enabled = true;
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: device reset, id=" + ls.SubItems[0].Text + " over";
                    Console.WriteLine("发送:" + strCMD);
                    LogBurn("老化日志：复位设备,设备ID= " + ls.SubItems[0].Text);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// Sends camera value 0 once; periodic switching is done by ThreadSensorTest.
        /// </summary>
        private void bntestSensor0_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: switch camera, id=" + ls.SubItems[0].Text + " value=0";
                    Console.WriteLine("发送:" + strCMD);
                    Log("发送:" + strCMD);
                    LogBurn("屏幕切换,设备ID=" + ls.SubItems[0].Text);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }




        private void intToBytesToArray(int value, ref ArrayList arrayBuff)
        {
            /*
            *  int结构体现在包含了四个字节;高位字节在前，低位字节在后
            */
            byte[] src = new byte[4];
            src[0] = (byte)((value >> 24) & 0xFF);
            src[1] = (byte)((value >> 16) & 0xFF);
            src[2] = (byte)((value >> 8) & 0xFF);
            src[3] = (byte)(value & 0xFF);

            for (int i = 0; i < 4; i++)
            {
                arrayBuff.Add(src[i]);
            }
        }

        public void SendMsg(string msgs, BinaryWriter bw, TcpClient tcpClient, int type = 0)
        {
            try
            {                
                #region 根据不同类型，在字符串头部增加指令
                byte[] dataB = Encoding.Default.GetBytes(msgs);
                if (type != 0)
                {
                    byte[] typeB = new byte[1];
                    switch (type)
                    {
                        case 1:
                            typeB[0] = (byte)'1';
                            break;
                        case 2:
                            typeB[0] = (byte)'4';
                            break;
                        case 3:
                            typeB[0] = (byte)'3';
                            break;
                        case 4:
                            typeB[0] = (byte)'2';
                            break;
                    }
                    dataB = typeB.Concat(dataB).ToArray();
                }
                #endregion
                #region 增加数据长度
                byte[] DataL = BitConverter.GetBytes((Int16)(dataB.Length + 2));
                byte[] data = DataL.Concat(dataB).ToArray();
                #endregion
                if (bw != null && tcpClient.Connected)
                {
                    bw.Write(data);
                    bw.Flush();
                }

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Starts a firmware upload to exactly one checked device. The button is disabled first and
        /// only BnSearchDevice_Click enables it again, so after an early return here a list refresh
        /// is needed before another attempt.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            buttonUpdate.Enabled = false;
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            if(deviceListview.CheckedItems.Count != 1)
            {
                MessageBox.Show("升级功能只针对单个设备");
                return;
            }
            if (textFilePath.Text.Length == 0)
            {
                MessageBox.Show("升级文件为空");
                return;
            }
            // Runs once, given the count check above.
            for (int ii = 0; ii < deviceListview.CheckedItems.Count; ii++)
            {
                // Column 3 holds the IP the discovery reply came from.
                string strAddr = deviceListview.CheckedItems[ii].SubItems[3].Text;
                string strSerial = deviceListview.CheckedItems[ii].SubItems[0].Text;

                StartUpdateThread(strAddr, strSerial);
            }
        }

        /// <summary>
        /// Connects on the UI thread, blocking until TCP port 7040 on the device accepts or fails;
        /// a parse or connect error throws out of the click handler. The same socket then goes to a
        /// reader thread for progress and a writer thread for the file.
        /// </summary>
        private void StartUpdateThread(string strDeviceIP,string strSerial)
        {
            IPAddress serverIP = IPAddress.Parse(strDeviceIP);
            int serverPort = 7040;

            Socket client= new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            EndPoint point = new IPEndPoint(serverIP, serverPort);
            client.Connect(point);

            Thread threadRecv = new Thread(new ParameterizedThreadStart(ThreadTCPReading));
            threadRecv.IsBackground = true;
            threadRecv.Start(client);

            Thread threadUpgrade = new Thread(new ParameterizedThreadStart(ThreadTCPUpgrade));
            threadUpgrade.IsBackground = true;
            threadUpgrade.Start(new UpgradeThreadPack()
            {
                client = client,
                filepath = textFilePath.Text,
                serial = strSerial
            });
        }

        /// <summary>
        /// Bundles the arguments for ThreadTCPUpgrade, which receives a single object.
        /// </summary>
        private struct UpgradeThreadPack
        {
            public Socket client;
            public String filepath;
            public String serial;
        };

        /// <summary>
        /// Sends device log clear to each checked row.
        /// </summary>
        private void bnClearLog_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: device log clear, id=" + ls.SubItems[0].Text + " over";
                    Console.WriteLine("发送:" + strCMD);
                    Log("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }


        /// <summary>
        /// Sends screen audo close to each checked row, undoing the screen always open command of
        /// bnTestScreen_Click.
        /// </summary>
        private void buttonOpenAutoScreen_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: screen audo close, id=" + ls.SubItems[0].Text + " over";
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

       
        /// <summary>
        /// Joins entries as key=value pairs separated by &amp;, with no URL encoding, and removes
        /// the trailing &amp;: {code: c, serial: s} gives code=c&amp;serial=s. A null dictionary
        /// gives an empty string.
        /// </summary>
        public static string http_build_query(Dictionary<string, string> dict = null)
        {

            string str_query = "";
            if (null == dict)
            {
                return str_query;
            }
            else
            {

                str_query = string.Empty;
                foreach (var key in dict)
                {
                    str_query += key.Key + "=" + key.Value + "&";
                }
                str_query = str_query.Substring(0, str_query.Length - 1);
            }
            return str_query;
        }

        /// <summary>
        /// Handler of a hidden button that requests a new serial for the id in textOldSerial;
        /// unlike SetNewDeviceID it only logs a hash mismatch and still shows the returned serial.
        /// </summary>
        private void bnGetSerial_Click(object sender, EventArgs e)
        {
            string longSerial = textOldSerial.Text;

            if (longSerial.Length == 0)
            {
                MessageBox.Show("设备序列号为空");
                return;
            }

            //读取KEY
            string strPlaintinfo=ReadFromKeyFile();
            // ReadFromKeyFile returns an empty string after telling the user the key file is
            // missing.
            if (strPlaintinfo.Length == 0)
            {
                return;
            }
            Dictionary<string, object> mapKeyInfo = m_serializer.Deserialize<Dictionary<string, object>>(strPlaintinfo);

            //开始获取
            Dictionary<string, string> mapRes = new Dictionary<string, string>();
            mapRes["type"] = "1";
            mapRes["serial"] = longSerial;
            // Unix seconds computed from local time (DateTime.Now), not from UTC.
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            mapRes["time"] = (Convert.ToInt64(ts.TotalSeconds)).ToString();
            mapRes["user"]= mapKeyInfo["user"].ToString();
            mapRes["code"] = mapKeyInfo["code"].ToString();
    
            // With keys sorted by name the signed text is code=…&serial=…&time=…&type=1&user=…,
            // hashed below as ANSI bytes.
            string strSha= http_build_query(mapRes.OrderBy(o => o.Key).ToDictionary(o=>o.Key,p=>p.Value));
            
            MD5 md5 = MD5.Create();//实例化一个md5对像           
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择                           

            byte[] s = md5.ComputeHash(Encoding.Default.GetBytes(strSha));
            // Lower-case hex, two digits per byte, giving 32 characters for MD5.
            string strhash = null;
            foreach (var item in s)
            {
                strhash += item.ToString("x2");
            }

            //将哈希附加到请求中
            mapRes["hash"] = strhash;
            // The map goes to Routine.RegisterDevice with the hash added; the string it returns is
            // parsed as JSON with code, message and data.
            string strReply = Routine.RegisterDevice(mapRes);

            Log("strReply:" + strReply);
            Dictionary<string, object> mapReply = m_serializer.Deserialize<Dictionary<string, object>>(strReply);
            // 20000 is the success code; any other value ends the handler without a message.
            if ((int)mapReply["code"] != 20000)
            {
                return;
            }
            Dictionary<string, object> mapData = (Dictionary<string, object>)mapReply["data"];
          
            //效验
            Dictionary<string, string> mapCheck = new Dictionary<string, string>();
            mapCheck["serial"] = mapData["serial"].ToString();
            mapCheck["time"] = mapData["time"].ToString();
            mapCheck["code"] = mapKeyInfo["code"].ToString();
            mapCheck["longserial"] = longSerial;
            mapCheck["user"] = mapKeyInfo["user"].ToString();
      

            // Checking text in key order: code=…&longserial=…&serial=…&time=…&user=…, where serial
            // and time come from the reply and longserial is the id sent.
            string strCheckSha = http_build_query(mapCheck.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value));
           
            byte[] checkByte = Encoding.Default.GetBytes(strCheckSha );
  
            byte[] checks = md5.ComputeHash(checkByte);
            string checkHash = null;
            foreach (var item in checks)
            {
                checkHash += item.ToString("x2");
            }
            
            // The reply's hash must equal this value; here a mismatch is only logged.
            if (mapData["hash"].ToString() != checkHash)
            {
                Log("requesthash:" + mapData["hash"].ToString());
                Log("verifyhash:" + checkHash);
            }
            else
            {
                Log("verify succese ");
            }
            //        {"code":20000,"message":null,"data":{"serial":"34d2401231be"}}
 
                textNewSerial.Text = mapData["serial"].ToString();
    

        }

        /// <summary>
        /// Writes a key file: user and code as JSON, AES-encrypted with m_strKey, the Base64 text
        /// stored as UTF-8 bytes; ReadFromKeyFile reverses these steps.
        /// </summary>
        private void bnSaveKeyFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog f = new SaveFileDialog();
            if (f.ShowDialog() == DialogResult.OK)
            {
                Dictionary<string, string> mapRes = new Dictionary<string, string>();
                mapRes["user"] = textKeyUser.Text;
                mapRes["code"] = textKeyCode.Text;

                string strJson = m_serializer.Serialize(mapRes);
                string strCipher = AesEncrypt(strJson, m_strKey);

                // FileMode.Create overwrites an existing file.
                BinaryWriter bw = new BinaryWriter(new FileStream(f.FileName, FileMode.Create));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strCipher);
                bw.Write(bytes);
                bw.Close();
                MessageBox.Show("生成成功");
            }
        }
        /// <summary>
        /// Reads ./key.hex from the current working directory, decrypts it and returns JSON text
        /// with user and code.
        /// </summary>
        private string ReadFromKeyFile()
        {
            try
            {
                BinaryReader br = new BinaryReader(new FileStream("./key.hex", FileMode.Open));
                // At most 0x800 = 2048 bytes are read, so a longer file is cut off and will not
                // decrypt.
                byte[] bytes = br.ReadBytes(0x800);
                string str = System.Text.Encoding.UTF8.GetString(bytes);
                br.Close();

                return AesDecrypt(str, m_strKey);
            }
            catch (FileNotFoundException er)
            {
                // Only a missing file is caught; other I/O or decryption errors reach the caller.
                MessageBox.Show("请添加密匙文件," + er.Message);
                return "";
            }
        }
        /// <summary>
        /// Installs a key file by copying the chosen file over ./key.hex, the path ReadFromKeyFile
        /// reads.
        /// </summary>
        private void bnLoadKeyFile_Click(object sender, EventArgs e)
        {
            //加载配置文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Title = "请选择密匙文件";
            ofd.Filter = "密匙文件(*.hex)|*.hex";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string strDat = ofd.FileName;
                if (File.Exists(strDat))
                {
                    File.Copy(strDat, "./key.hex", true);
                    MessageBox.Show("装载成功");
                }
            }

        }

        /// <summary>
        /// Appends "id:result message", with a line break before every entry but the first.
        /// </summary>
        private void AddDeviceIDUpdateListAddItem(string strResult, string strMsg,string strDeviceID)
        {
            if (textUpdateDeviceIDList.Text.Length == 0)
            {
                textUpdateDeviceIDList.Text += (strDeviceID + ":" + strResult + " "+ strMsg );
            }
            else
            {
                textUpdateDeviceIDList.Text += "\r\n" + (strDeviceID + ":" + strResult + " "+ strMsg);
            }
        }

        /// <summary>
        /// Clears the result box, then requests and writes a new id for each checked row whose
        /// column 6 flag is 1; other checked rows get a failure line.
        /// </summary>
        private void bnWrite2Device_Click(object sender, EventArgs e)
        {
            textUpdateDeviceIDList.Text = "";
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    // The length check sends an empty flag to the failure branch without calling
                    // Convert.ToInt32.
                    if (ls.SubItems[6].Text.Length > 0 && 1 ==Convert.ToInt32(ls.SubItems[6].Text))
                    {
                        SetNewDeviceID(ls.SubItems[0].Text);
                    }
                    else
                    {
                        AddDeviceIDUpdateListAddItem("失败", "该设备不支持修改ID,请升级固件", ls.SubItems[0].Text);                        
                    }
 
                }
            }

        }

        /// <summary>
        /// Same signed request and reply check as bnGetSerial_Click, but every failure goes to the
        /// result box and the new id is sent only when the reply hash matches. The device's answer
        /// arrives later as "ActResp: set device id" and is handled in DelReply.
        /// </summary>
        private void SetNewDeviceID(string strSerial)
        {
            string longSerial = strSerial;

            if (longSerial.Length == 0)
            {
                AddDeviceIDUpdateListAddItem("失败","设备序列号为空", longSerial);
                return;
            }

            //读取KEY
            string strPlaintinfo = ReadFromKeyFile();
            // An empty result means the key file is missing; no line is added because the user
            // already saw a message box.
            if (strPlaintinfo.Length == 0)
            {
                return;
            }
            Dictionary<string, object> mapKeyInfo = m_serializer.Deserialize<Dictionary<string, object>>(strPlaintinfo);

            //开始获取
            Dictionary<string, string> mapRes = new Dictionary<string, string>();
            mapRes["type"] = "1";
            mapRes["serial"] = longSerial;
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            mapRes["time"] = (Convert.ToInt64(ts.TotalSeconds)).ToString();
            mapRes["user"] = mapKeyInfo["user"].ToString();
            mapRes["code"] = mapKeyInfo["code"].ToString();

            string strSha = http_build_query(mapRes.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value));

            MD5 md5 = MD5.Create();//实例化一个md5对像           
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择                           

            byte[] s = md5.ComputeHash(Encoding.Default.GetBytes(strSha));
            string strhash = null;
            foreach (var item in s)
            {
                strhash += item.ToString("x2");
            }

            //将哈希附加到请求中
            mapRes["hash"] = strhash;
            string strReply = Routine.RegisterDevice(mapRes);

            Log("strReply:" + strReply);
            Dictionary<string, object> mapReply = m_serializer.Deserialize<Dictionary<string, object>>(strReply);

            // The failure text is the reply's message field.
            if ((int)mapReply["code"] != 20000)
            {
                AddDeviceIDUpdateListAddItem("失败",mapReply["message"].ToString(), longSerial);
                return;
            }
            Dictionary<string, object> mapData = (Dictionary<string, object>)mapReply["data"];

            //效验
            Dictionary<string, string> mapCheck = new Dictionary<string, string>();
            mapCheck["serial"] = mapData["serial"].ToString();
            mapCheck["time"] = mapData["time"].ToString();
            mapCheck["code"] = mapKeyInfo["code"].ToString();
            mapCheck["longserial"] = longSerial;
            mapCheck["user"] = mapKeyInfo["user"].ToString();


            string strCheckSha = http_build_query(mapCheck.OrderBy(o => o.Key).ToDictionary(o => o.Key, p => p.Value));

            byte[] checkByte = Encoding.Default.GetBytes(strCheckSha);

            byte[] checks = md5.ComputeHash(checkByte);
            string checkHash = null;
            foreach (var item in checks)
            {
                checkHash += item.ToString("x2");
            }

            // A mismatch stops the write, so a reply not signed with the key file's code and user
            // never reaches the device.
            if (mapData["hash"].ToString() != checkHash)
            {
                Log("requesthash:" + mapData["hash"].ToString());
                Log("verifyhash:" + checkHash);
                AddDeviceIDUpdateListAddItem("失败", "返回值验证失败", longSerial);

                return;
            }
            string new_id = mapData["serial"].ToString();
            if (longSerial.Length == 0|| new_id.Length==0)
            {
                AddDeviceIDUpdateListAddItem("失败", "原序列号或者新序列号为空", longSerial);
                return;
            }

            // Broadcast like every UDP command; the id field tells which device applies it.
            string sndcmd2 = "Factory: set device id, id=" + longSerial + " new_serial="+new_id +" over";
            Console.WriteLine("发送:" + sndcmd2);
            byte[] BufferSend2 = System.Text.Encoding.Default.GetBytes(sndcmd2);
            UDPSend(BufferSend2, BufferSend2.Length);

            
        }

        /// <summary>
        /// Sends recover device id for textOldSerial, which deviceListview_SelectedIndexChanged
        /// fills from the focused row.
        /// </summary>
        private void bnRecover_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            } 
            if (textOldSerial.Text.Length==0)
            {
                MessageBox.Show("请选择设备");
                return;
            }
            //还原旧ID
            string sndcmd2 = "Factory: recover device id, id=" + textOldSerial.Text + " over";
            Console.WriteLine("发送:" + sndcmd2);
            byte[] BufferSend2 = System.Text.Encoding.Default.GetBytes(sndcmd2);
            UDPSend(BufferSend2, BufferSend2.Length);
        }

        /// <summary>
        /// Stores the chosen upgrade file path in textFilePath, which StartUpdateThread reads when
        /// the upload starts.
        /// </summary>
        private void bnScan_Click(object sender, EventArgs e)
        {
            //加载配置文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Title = "请选择升级文件";
            ofd.Filter = "升级文件(*.hex)|*.bin";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string strApp = ofd.FileName;
                if (File.Exists(strApp))
                {
                    textFilePath.Text = strApp;
                }
            }
        }

        /// <summary>
        /// Rebuilds the printer list and preselects the first printer.
        /// </summary>
        private void bnRefesh_Click(object sender, EventArgs e)
        {
            combPrintDevice.Items.Clear();
            for (int ii = 0; ii < PrinterSettings.InstalledPrinters.Count; ii++)
            {
                combPrintDevice.Items.Add(PrinterSettings.InstalledPrinters[ii]);
            }
            if (combPrintDevice.Items.Count > 0)
            {
                combPrintDevice.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies the chosen template over ./model.xlp, replacing it; textModelPath shows the
        /// source path, which bnPrint_Click reads.
        /// </summary>
        private void bnImportPrintModel_Click(object sender, EventArgs e)
        {
            //加载配置文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Title = "请选择模板文件";
            ofd.Filter = "模板文件(*.xlp)|*.xlp";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string strApp = ofd.FileName;
                if (File.Exists(strApp))
                {
                    textModelPath.Text = strApp;
                    File.Copy(strApp, "./model.xlp",true);
                }
            }
        }

        private void textPrintSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {

            // 这里的e.KeyChar保存了您按下的智节符
            if (!(e.KeyChar == 8 || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;//事件句柄。将e.KeyChar值赋值给控价  
            }
        }

        private void textBlackLevel_KeyPress(object sender, KeyPressEventArgs e)
        {

            // 这里的e.KeyChar保存了您按下的智节符
            if (!(e.KeyChar == 8 || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;//事件句柄。将e.KeyChar值赋值给控价  
            }
        }

        private Dictionary<string, Object> m_mapRoot=new Dictionary<string, object>();

        /// <summary>
        /// Parses a text template into m_mapRoot: the root type, root Key=Value properties before
        /// the first nested object, and a list under childs with one dictionary per nested object …
        /// end block, holding its type and properties. Lines are expected to end in CRLF.
        /// </summary>
        private void ReadXLPFile(string strFileName)
        {
            BinaryReader br = new BinaryReader(new FileStream(strFileName, FileMode.Open));
            byte[] bytes = br.ReadBytes((int)br.BaseStream.Length);
            br.Close();
            string str = System.Text.Encoding.Default.GetString(bytes);

             
            Dictionary<string, Object> mapRoot = new Dictionary<string, object>();
            
            // The root block runs from the first "object" to the last "end".
            int start = str.IndexOf("object");
            int end = str.LastIndexOf("end");

            string subString1 = str.Substring(start, end - start);

            int start2 = subString1.IndexOf("\r\n");
 
            string[] strtypes = str.Substring(0, start2).Split(' ');
            // The root type is the second space-separated word of the first line.
            mapRoot["type"] = strtypes[1];
            subString1 = subString1.Substring(start2 + 2, subString1.Length-start2-2);

            //childs
            int start3 = subString1.IndexOf("object");
            int end3 = subString1.LastIndexOf("end") + 3;
            string strChilds = subString1.Substring(start3, end3 - start3);
  
            // Root properties are the lines before the first child object; line feeds are dropped
            // and lines split on carriage returns.
            subString1 = subString1.Substring(0, start3).Replace("\n", string.Empty);
       
            string[] lines = subString1.Split('\r');
            foreach(string line in lines)
            {
                // All spaces are removed, values included, so Caption = 'a b' is stored as 'ab'
                // with its quotes; a line with more than one '=' is skipped.
                string strLine = line.Replace(" ",string.Empty);
                if (strLine.Length == 0) continue;
                string[] pair = strLine.Split('=');
                if (pair.Length == 2)
                {
                    string key = pair[0];
                    string values = pair[1];
                    mapRoot[key] = values;
                }
           }
            ArrayList arrayChilds = new ArrayList();
            // Each pass cuts one child from the front, from "object" to the first following "end".
            while (strChilds.Length > 0)
            {
                Dictionary<string, object> mapChild = new Dictionary<string, object>();
                int start4 = strChilds.IndexOf("object");
                int end4 = strChilds.IndexOf("end") + 3;
                if(end4==0) break;
                string element = strChilds.Substring(start4, end4-start4);

                strChilds = strChilds.Substring(end4, strChilds.Length - end4);
                
                int start5 = element.IndexOf("\r\n");                
                // A header such as "object Label1: TXMLabel" becomes "objectLabel1:TXMLabel", so
                // the type is TXMLabel.
                string[] strChildTypes = element.Substring(0,start5).Replace(" ",string.Empty).Split(':');
                mapChild["type"] = strChildTypes[1];
  
                int start6 = start5 + 2;//"\r\n".length()
                int end6 = element.IndexOf("end");              
                string childElement = element.Substring(start6,end6 - start6);
                string[] childLines = childElement.Split('\n');
                foreach(string line in childLines)
                {
                    string strLine = line.Replace(" ", string.Empty);
                    strLine = strLine.Replace("\r", string.Empty);
                    if (strLine.Length == 0) continue;
                    string[] pair = strLine.Split('=');
                    if (pair.Length == 2)
                    {
                        string key = pair[0];
                        string values = pair[1];
                        mapChild[key] = values;
                    }
                }
                arrayChilds.Add(mapChild);
            }
            mapRoot["childs"] = arrayChilds;

            // m_mapRoot is replaced only after the whole parse succeeds.
            m_mapRoot = mapRoot;
        }

        /// <summary>
        /// Returns the digit in the second character: a value whose second character is 3 gives 3.
        /// </summary>
        private UInt32 get_ec_level(string strData)
        {
            return UInt32.Parse(strData.Substring(1, 1));
        }
        /// <summary>
        /// Expects two parts around '_' and removes S from the first: S5_x gives 5, and a value
        /// without exactly one '_' gives 0.
        /// </summary>
        private UInt32 get_size(string strData)
        {
            string[] ss = strData.Split('_');
            if (ss.Length != 2) return 0;
            return UInt32.Parse(ss[0].Replace("S", string.Empty));
        }

        /// <summary>
        /// Decodes text stored as '#'-prefixed decimal character codes, each optionally followed by
        /// quoted plain text. Example: #65#66'cd' splits into 65 and 66'cd', giving A, then B plus
        /// cd, so ABcd. Spaces are removed everywhere, including inside the quoted text.
        /// </summary>
        private string unicode_to_charactor(string strUnicode)
        {
            string strResult = "";
            string[] strParts = strUnicode.Split('#');
            foreach (string strPart in strParts)
            {
                string strCode = strPart.Replace(" ", string.Empty);
                if (strCode.Length == 0) continue;
                string strText = "";            
                //编码后面或者单独的 '文本'
                int nQuote = strCode.IndexOf('\'');
                if(nQuote >= 0)
                {
                    strText = strCode.Substring(nQuote).Replace("'", string.Empty);
                    strCode = strCode.Substring(0, nQuote);
                }
                string strChar = "";
                if (strCode.Length > 0)
                {
                    // Each number becomes one UTF-16 character.
                    Char ch = (char)(int.Parse(strCode));
                    strChar = ch.ToString();
                }
                strResult = strResult+strChar+ strText;
            }
            return strResult;
        }

        /// <summary>
        /// Builds an item key such as QR&lt;seconds&gt;0; the index keeps keys distinct within one
        /// second.
        /// </summary>
        private string get_uniq_id(string strTitle,int nIndex)
        {
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return  strTitle   + (Convert.ToInt64(ts.TotalSeconds)).ToString()+ nIndex.ToString();
        }

        /// <summary>
        /// Prints one label: parses the template, opens the printer named in combPrintDevice, sets
        /// speed, darkness, height and width from the root, draws each TXMQRCode and TXMLabel
        /// child, then prints one copy and closes the port. Other child types are skipped.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (textModelPath.Text.Length == 0 || !File.Exists(textModelPath.Text))
            {
                MessageBox.Show("模板文件不存在,请导入");
                return;
            }
            //解析打印模板
            ReadXLPFile(textModelPath.Text);


            // Parsed as unsigned numbers; PrintSpeed and Temperature carry a letter prefix in the
            // file that is removed first, so S4 gives 4.
            UInt32 Height = UInt32.Parse(m_mapRoot["Height"].ToString()) ;

            UInt32 PrintSpeed = UInt32.Parse(m_mapRoot["PrintSpeed"].ToString().Replace("S",string.Empty));
 
            UInt32   Temperature = UInt32.Parse(m_mapRoot["Temperature"].ToString().Replace("T", string.Empty));
 
            UInt32  Width = UInt32.Parse(m_mapRoot["Width"].ToString());

            // A nonzero result stops before any drawing; 0 is RESULT_SUCCESS.
            int ret = PrintLab.OpenPort(combPrintDevice.Text);
            if (ret != 0)
            {
                MessageBox.Show("open device fail, ret = " + ret.ToString());
                return ;
            }
             
            // Clears the buffer and stored graphics so items from an earlier print are not reused.
            PrintLab.PTK_ClearBuffer();
            PrintLab.PTK_PcxGraphicsDel("*");

            //打印速度
            PrintLab.PTK_SetPrintSpeed(PrintSpeed);
            //黑度
            PrintLab.PTK_SetDarkness(Temperature);
            //标签属性
            PrintLab.PTK_SetLabelHeight(Height, 24, 0, false);
            //宽度
            PrintLab.PTK_SetLabelWidth(Width);

            //解析done
            if (m_mapRoot.ContainsKey("childs")) {
                ArrayList arrayChilds = (ArrayList)m_mapRoot["childs"];

                int index = 0;
                // index grows with each drawn item, across QR codes and labels, and feeds
                // get_uniq_id.
                foreach (Dictionary<string, object> mapChildNode in arrayChilds)
                {
                    
                    string str_child_type = mapChildNode["type"].ToString();
                    if(str_child_type== "TXMQRCode")
                    {
                        UInt32 left = UInt32.Parse(mapChildNode["Left"].ToString());
                        uint top = UInt32.Parse(mapChildNode["Top"].ToString());
                        string data = mapChildNode["Code"].ToString().Replace("'", string.Empty);
                        UInt32 ec_level = get_ec_level(mapChildNode["ECLevel"].ToString());
                        UInt32 size= get_size(mapChildNode["Size"].ToString());
                        UInt32 reverse = 3;
                        UInt32 MaskMod = UInt32.Parse(mapChildNode["MaskMode"].ToString().Replace("M",string.Empty));
                        string str_uniq_id = get_uniq_id("QR", index++);

                        string strParam = "";
                        // Values keep their quotes from the template, so the Hint is compared
                        // quotes included; a DeviceID hint replaces the code data with
                        // textBoxDeviceID.
                        if (mapChildNode.ContainsKey("Hint") && mapChildNode["Hint"].ToString() == "'DeviceID'")
                        {
                            strParam = textBoxDeviceID.Text;
                        }
                        else
                        {
                            strParam = data;
                        }
                        // ratio 0 and reverse 3 are fixed; the other arguments come from the
                        // template.
                        int ret1 = PrintLab.PTK_DrawBar2D_QREx(left, top, 0, size, ec_level, reverse, MaskMod, str_uniq_id, strParam);
                        //写二维码到指定位置
                        Log("QR Result:" + ret1.ToString());
                        if (ret1 != 0)
                        {
                            MessageBox.Show("写入二维码失败,错误码:" + ret1.ToString());
                            return;
                        }                  
                    }
                    else if(str_child_type == "TXMLabel")
                    {
                        int left = int.Parse(mapChildNode["Left"].ToString());
                        int top = int.Parse(mapChildNode["Top"].ToString());
                        int height = int.Parse(mapChildNode["Height"].ToString());
                        int width = int.Parse(mapChildNode["Width"].ToString());
                        string typeface = unicode_to_charactor(mapChildNode["FontName"].ToString());
                        string str_uniq_id = get_uniq_id("TXT", index++);

                        string str = "";
                        //判断是否是设备ID
                        if (mapChildNode.ContainsKey("Hint"))
                        {
                            // For a DeviceID hint the id is appended after the caption text.
                            if (mapChildNode["Hint"].ToString() == "'DeviceID'")
                            {
                                str = unicode_to_charactor(mapChildNode["Caption"].ToString()) + textBoxDeviceID.Text;
                            }
                            else
                            {
                                str = unicode_to_charactor(mapChildNode["Caption"].ToString());
                            }
                        }
                        else
                        {
                            str = unicode_to_charactor(mapChildNode["Caption"].ToString());
                        }
                        // Uses the Unicode entry point so decoded captions and font names keep
                        // characters outside the ANSI code page; angle 0, orientation 1, weight
                        // 400, no italic, underline or strikeout.
                        int ret2 = PrintLab.PTK_DrawTextTrueTypeW(left, top, height, 0, typeface, 1, 400, false, false, false, str_uniq_id,str);
                       
                        Log("TXT Result:" + ret2.ToString());
                        if (ret2 != 0)
                        {
                            MessageBox.Show("写入字符串失败,错误码:" + ret2.ToString());
                            return;
                        }
                    }
                 
                }
            }
            //立即打印
            PrintLab.PTK_PrintLabel(1, 1);
            //关闭
            PrintLab.ClosePort();

        }

        /// <summary>
        /// Accepts 0 to 100 inclusive before sending set hpi light to each checked row.
        /// </summary>
        private void bnLightSet_Click(object sender, EventArgs e)
        {
            /// "Factory: set hpi light, id=000102Tg6unD light=56 over"
            int nValues = Convert.ToInt32(textLight.Text);
            if (nValues >100 || nValues <0)
            {
                MessageBox.Show("输入范围 0-100");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: set hpi light, id=" + ls.SubItems[0].Text + " light=" + nValues.ToString() +" over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// Same pattern as bnLightSet_Click for the volume field; the command word is set void.
        /// </summary>
        private void bnSetVolume_Click(object sender, EventArgs e)
        {
            int nValues = Convert.ToInt32(textVolume.Text);
            if (nValues > 100 || nValues < 0)
            {
                MessageBox.Show("输入范围 0-100");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: set void, id=" + ls.SubItems[0].Text + " volume=" + nValues.ToString() + " over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// Sends enterprise settings to one device. Exactly one row must be checked, but the id is
        /// taken from textBoxDeviceSerial, which the focused row fills or the user types.
        /// </summary>
        private void BnSet_Click(object sender, EventArgs e)
        {
            if(txSecreteNo.Text.Length==0)
            {
                MessageBox.Show("secrete为空\n");
                return;
            }
            if (txQRURL.Text.Length == 0)
            {
                MessageBox.Show("二维码url为空\n");
                return;
            }
            if (deviceListview.CheckedItems.Count != 1)
            {
                MessageBox.Show("本操作只针对单个设备");
                return;
            }

            // Spaces are stripped from the secret and URL because fields are space-separated; the
            // reply is shown by the set qiye_info branch of DelReply.
            string strCMD = "Factory: set qiye_info, id=" + textBoxDeviceSerial.Text + " serete=" + txSecreteNo.Text.Replace(" ", string.Empty) + " url=" + txQRURL.Text.Replace(" ", string.Empty)+" over";
            Console.WriteLine("发送:" + strCMD);
            byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
            UDPSend(BufferSend, BufferSend.Length);
        }

        /// <summary>
        /// Handler of the hidden button1: sends {"cmd":"set_qr_url","url":…} as one JSON line over
        /// TCP port 12100 to the checked device's IP and expects a JSON reply whose code is 20000
        /// on success.
        /// </summary>
        private void BnQRSet_Click(object sender, EventArgs e)
        {
            if (txQRURL.Text.Length == 0)
            {
                MessageBox.Show("二维码数据为空");
                return;
            }
            if (deviceListview.CheckedItems.Count != 1)
            {
                MessageBox.Show("本操作只针对单个设备");
                return;
            }
            string strIP = deviceListview.CheckedItems[0].SubItems[3].Text;
            Dictionary<string, object> mapSend = new Dictionary<string, object>();
            mapSend["cmd"] = "set_qr_url";
            mapSend["url"] = txQRURL.Text.Replace(" ",string.Empty);
            string strJson = m_serializer.Serialize(mapSend);

            if (strIP.Length == 0)
            {
                MessageBox.Show("服务地址为空");
                return;
            }

            IPAddress remoteIP = IPAddress.Parse(strIP); 
            TcpClient client = new TcpClient(); 
            // Connecting and reading run on the UI thread and block it.
            client.Connect(remoteIP, 12100);
            Console.WriteLine("服务器已经连接...请输入对话内容...");
            NetworkStream stream = client.GetStream();
            StreamReader sr = new StreamReader(stream);
            StreamWriter sw = new StreamWriter(stream);
            sw.WriteLine(strJson); //开始发送数据
            sw.Flush(); //清空缓冲区
            string recvString = "";
            // Reads lines while Peek reports data and joins them without line breaks before
            // parsing.
            while (sr.Peek() != -1) //sr.Peek()判断流中是够有可用数据
            {
                recvString = recvString + sr.ReadLine();
            }

            Dictionary<string, object> mapRecv = m_serializer.Deserialize<Dictionary<string, object>>(recvString);
            if ((int)mapRecv["code"] != 20000)
            {
                MessageBox.Show("设置失败");
            }
            else
            {
                MessageBox.Show("设置成功");
            }
            client.Close();
        }

        private void bnGetQiyeDeviceInfo_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

       

        /// <summary>
        /// Same TCP exchange as BnQRSet_Click with the command empty_set.
        /// </summary>
        private void bnClearSet_Click(object sender, EventArgs e)
        {
            if (deviceListview.CheckedItems.Count != 1)
            {
                MessageBox.Show("本操作只针对单个设备");
                return;
            }
            string strIP = deviceListview.CheckedItems[0].SubItems[3].Text;
            Dictionary<string, object> mapSend = new Dictionary<string, object>();
            mapSend["cmd"] = "empty_set";
            string strJson = m_serializer.Serialize(mapSend);

            if (strIP.Length == 0)
            {
                MessageBox.Show("服务地址为空");
                return;
            }

            IPAddress remoteIP = IPAddress.Parse(strIP);
            TcpClient client = new TcpClient();
            client.Connect(remoteIP, 12100);
            Console.WriteLine("服务器已经连接...请输入对话内容...");
            NetworkStream stream = client.GetStream();
            StreamReader sr = new StreamReader(stream);
            StreamWriter sw = new StreamWriter(stream);
            sw.WriteLine(strJson); //开始发送数据
            sw.Flush(); //清空缓冲区
            string recvString = "";
            while (sr.Peek() != -1) //sr.Peek()判断流中是够有可用数据
            {
                recvString = recvString + sr.ReadLine();
            }

            Dictionary<string, object> mapRecv = m_serializer.Deserialize<Dictionary<string, object>>(recvString);
            if ((int)mapRecv["code"] != 20000)
            {
                MessageBox.Show("设置失败");
            }
            else
            {
                MessageBox.Show("设置成功");
            }
            client.Close();
        }

        /// <summary>
        /// The reply arrives as "ActResp: get log" and DelReply puts it in txDeviceLog; with
        /// several rows checked, each reply replaces the last.
        /// </summary>
        private void bnGetDeviceLog_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            } 
        

            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: get log, id=" + ls.SubItems[0].Text + " over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// Both numbers are required; any reply goes through DelReply.
        /// </summary>
        private void bnSetCardID_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }
            if (txAddNo.Text.Length==0||txDelNo.Text.Length==0 )
            {
                MessageBox.Show("缺少需要的数据");
                return;
            }
            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: set cardid, id=" + ls.SubItems[0].Text + " addNo="+txAddNo.Text+ " delNo="+txDelNo.Text+" over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }

        /// <summary>
        /// DelReply's get cardid branch puts the reply into txAddNo and txDelNo; with several rows
        /// checked the last reply wins.
        /// </summary>
        private void bnGetCardID_Click(object sender, EventArgs e)
        {
            if (deviceListview.Items.Count == 0)
            {
                MessageBox.Show("设备列表为空");
                return;
            }

            foreach (ListViewItem ls in deviceListview.Items)
            {
                if (ls.Checked)
                {
                    string strCMD = "Factory: get cardid, id=" + ls.SubItems[0].Text + " over";
                    Console.WriteLine("发送:" + strCMD);
                    byte[] BufferSend = System.Text.Encoding.Default.GetBytes(strCMD);
                    UDPSend(BufferSend, BufferSend.Length);
                }
            }
        }
    }
}
