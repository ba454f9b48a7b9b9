using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace qiyeManager.Tests
{
    [Collection("App")]
    public class DeviceTests : IClassFixture<DeviceFixture>
    {
        private AppFixture m_app;
        private DeviceFixture m_devices;

        public DeviceTests(AppFixture app, DeviceFixture devices)
        {
            m_app = app;
            m_devices = devices;
            // A fresh search per test means earlier id or list changes cannot leak into the rows
            // used here.
            Assert.True(m_app.Search(2));
        }

        //勾选一行, 获取它的设备日志
        private string GetLog(string strId)
        {
            m_app.Check(m_app.Row(strId));
            // The box is cleared first, so the wait below can only end on the new reply, not on
            // leftover text.
            m_app.SetText("txDeviceLog", "");
            m_app.Click("bnGetDeviceLog");
            Assert.True(m_app.WaitFor(() => m_app.Get<TextBox>("txDeviceLog").Text.Length > 0));
            return m_app.Text("txDeviceLog");
        }

        [Fact]
        public void SearchListsEachDeviceWithItsAddress()
        {
            int nRow1 = m_app.Row(DeviceFixture.DEVICE_1);
            int nRow2 = m_app.Row(DeviceFixture.DEVICE_2);
            Assert.Equal("SAI-20C-E", m_app.Cell(nRow1, 2));
            Assert.Equal("127.0.0.1", m_app.Cell(nRow1, 3));
            Assert.Equal("1", m_app.Cell(nRow1, 6));
            Assert.Equal("127.0.0.2", m_app.Cell(nRow2, 3));
            Assert.Equal("0", m_app.Cell(nRow2, 6));
        }

        [Fact]
        public void SearchStillWorksAfterAReceiveError()
        {
            //接收超时: 下一次Receive抛出SocketException
            Socket socket = m_app.Get<UdpClient>("m_udp_client").Client;
            // A 100 ms timeout makes the program's pending receive throw.
            socket.ReceiveTimeout = 100;
            Assert.True(m_app.Search(2));
            Thread.Sleep(500);
            // Zero restores the default of no timeout. The second search must still list both
            // devices, so the program's receive loop has to survive that exception.
            socket.ReceiveTimeout = 0;
            Thread.Sleep(200);
            Assert.True(m_app.Search(2));
        }

        [Fact]
        public void SelectAllTicksEveryRowAndTheNextSearchKeepsIt()
        {
            m_app.Run(() => m_app.Get<CheckBox>("checkBoxAll").Checked = true);
            Assert.Equal(2, m_app.Run(() => m_app.Get<ListView>("deviceListview").CheckedItems.Count));
            // A new search must keep the select-all ticks on the rebuilt rows.
            Assert.True(m_app.Search(2));
            Assert.Equal(2, m_app.Run(() => m_app.Get<ListView>("deviceListview").CheckedItems.Count));
            m_app.Run(() => m_app.Get<CheckBox>("checkBoxAll").Checked = false);
            Assert.Equal(0, m_app.Run(() => m_app.Get<ListView>("deviceListview").CheckedItems.Count));
        }

        [Fact]
        public void PickingARowFillsTheFields()
        {
            m_app.Select(DeviceFixture.DEVICE_2);
            Assert.Equal(DeviceFixture.DEVICE_2, m_app.Text("textOldSerial"));
            Assert.Equal(DeviceFixture.DEVICE_2, m_app.Text("textBoxDeviceID"));
            Assert.Equal(DeviceFixture.DEVICE_2, m_app.Text("textBoxDeviceSerial"));
            // The server field is filled from column 4 of the same row.
            Assert.Equal(m_app.Cell(m_app.Row(DeviceFixture.DEVICE_2), 4), m_app.Text("textBoxServerAddr"));
        }

        [Fact]
        public void ServerAndPasswordShowInTheNextSearch()
        {
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
            m_app.SetText("textBoxServerAddr", "srv01");
            m_app.SetText("textBoxPsw", "pw123");
            m_app.Click("buttonSetServer");
            // The stub reports the server and password in its online reply only after an activate
            // command with its own id. So columns 4 and 5 change for DEVICE_1, and DEVICE_2 must
            // not show srv01.
            Assert.True(m_app.WaitFor(() => m_app.Get<ListView>("deviceListview").Items.Count == 2 && m_app.Cell(m_app.Row(DeviceFixture.DEVICE_1), 4) == "srv01"));
            Assert.Equal("pw123", m_app.Cell(m_app.Row(DeviceFixture.DEVICE_1), 5));
            Assert.NotEqual("srv01", m_app.Cell(m_app.Row(DeviceFixture.DEVICE_2), 4));
        }

        [Fact]
        public void EmptyServerFieldIsRefused()
        {
            m_app.SetText("textBoxServerAddr", "");
            m_app.Click("buttonSetServer");
            Assert.Equal("设置内容为空", m_app.CloseMessageBox());
        }

        [Fact]
        public void NetworkIsSetByDhcpOrByHand()
        {
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
            m_app.Run(() => m_app.Get<CheckBox>("checkBoxAuto").Checked = true);
            // Ticking DHCP disables the manual address fields.
            Assert.False(m_app.Run(() => m_app.Get<TextBox>("textBoxIP").Enabled));
            m_app.Click("buttonSetNet");
            // With DHCP, the stub logs dhcp=1 and zero addresses.
            Assert.Contains("dhcp=1 ip=0.0.0.0 mask=0.0.0.0", GetLog(DeviceFixture.DEVICE_1));

            m_app.Run(() => m_app.Get<CheckBox>("checkBoxAuto").Checked = false);
            // Only the IP is typed. The mask, gateway and DNS expected below are whatever those
            // fields already hold.
            m_app.SetText("textBoxIP", "192.168.1.77");
            m_app.Click("buttonSetNet");
            Assert.Contains("dhcp=0 ip=192.168.1.77 mask=255.255.255.0 gw=192.168.1.1 dns=114.114.114.114", GetLog(DeviceFixture.DEVICE_1));
        }

        [Fact]
        public void UpgradeSendsTheWholeFirmware()
        {
            string strFile = Path.Combine(m_devices.m_strDir, "fw.bin");
            // 3 × 1048576 + 12345 = 3158073 bytes, so the data is not a round size. The seeded
            // Random makes the same firmware on every run.
            byte[] firmware = new byte[3 * 1024 * 1024 + 12345];
            new Random(7).NextBytes(firmware);
            File.WriteAllBytes(strFile, firmware);
            int nRow = m_app.Row(DeviceFixture.DEVICE_1);
            m_app.Check(nRow);

            m_app.Click("bnScan");
            m_app.ChooseFile(strFile);
            // The path appears only after the file dialog closes, so the upgrade is not started
            // early.
            Assert.True(m_app.WaitFor(() => m_app.Text("textFilePath") == strFile));
            m_app.Click("buttonUpdate");

            // Column 1 shows the upgrade status. The stub sends progress 100 only after the
            // received size matches, so "更新完成" implies the full file arrived.
            Assert.True(m_app.WaitFor(() => m_app.Cell(nRow, 1) == "更新完成", 30000));
            Assert.True(m_app.WaitFor(() => m_app.Text("textUplog").Contains("关闭连接,设备id:" + DeviceFixture.DEVICE_1)));
            // The stub saves the firmware as id_name in its working directory, which the test
            // expects to be m_strDir.
            Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(m_devices.m_strDir, DeviceFixture.DEVICE_1 + "_fw.bin")));
        }

        [Fact]
        public void DeviceDroppingTheUpgradeLeavesTheProgramRunning()
        {
            //程序里未处理的异常会结束程序
            object error = null;
            // Records an exception left unhandled on any thread of the test process while the
            // upgrade is dropped.
            UnhandledExceptionEventHandler handler = (s, e) => error = e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += handler;
            //127.0.0.3上的设备: 应答搜索, 收到升级的第一个帧头后断开连接
            IPAddress address = IPAddress.Parse("127.0.0.3");
            TcpListener listener = new TcpListener(address, 7040);
            listener.Start();
            UdpClient device = new UdpClient(new IPEndPoint(address, 0));
            // The reply mimics the stub's online answer. It is sent straight to the program's UDP
            // endpoint, so a third row appears without a search broadcast.
            byte[] reply = Encoding.Default.GetBytes("ActResp: yes I am online id=0100dropped0 Hardware=SAI-10A enable_change_id=0");
            device.Send(reply, reply.Length, (IPEndPoint)m_app.Get<UdpClient>("m_udp_client").Client.LocalEndPoint);
            Assert.True(m_app.WaitFor(() => m_app.Get<ListView>("deviceListview").Items.Count == 3));
            string strFile = Path.Combine(m_devices.m_strDir, "drop.bin");
            File.WriteAllBytes(strFile, new byte[3 * 1024 * 1024]);
            m_app.Check(m_app.Row("0100dropped0"));
            m_app.SetText("textFilePath", strFile);
            m_app.Click("buttonUpdate");

            TcpClient client = listener.AcceptTcpClient();
            // Only the first 4 bytes, the length of the first frame, are read before the drop.
            client.GetStream().Read(new byte[4], 0, 4);
            // A zero linger timeout makes Close reset the connection instead of closing it
            // gracefully.
            client.LingerState = new LingerOption(true, 0);
            client.Close();
            listener.Stop();
            device.Close();
            // Gives the program a second to hit the reset before the handler is removed and
            // checked.
            Thread.Sleep(1000);
            AppDomain.CurrentDomain.UnhandledException -= handler;
            Assert.Null(error);
            // The fake device no longer answers, so a new search must list just the two stub
            // devices.
            Assert.True(m_app.Search(2));
        }

        [Fact]
        public void UpgradeOfTwoDevicesIsRefused()
        {
            m_app.Check(0, 1);
            m_app.Click("buttonUpdate");
            Assert.Equal("升级功能只针对单个设备", m_app.CloseMessageBox());
        }

        [Fact]
        public void BrightnessAndVolumeReachTheDevice()
        {
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_2));
            m_app.SetText("textLight", "56");
            m_app.Click("bnLightSet");
            m_app.SetText("textVolume", "30");
            m_app.Click("bnSetVolume");
            // The stub's get-log header lists light then volume, so both values appear together.
            Assert.Contains("light=56 volume=30", GetLog(DeviceFixture.DEVICE_2));
        }

        [Fact]
        public void BrightnessOutOfRangeIsRefused()
        {
            // 150 is above the allowed 0-100.
            m_app.SetText("textLight", "150");
            m_app.Click("bnLightSet");
            Assert.Equal("输入范围 0-100", m_app.CloseMessageBox());
        }

        [Fact]
        public void QiyeSettingsAreSetThenCleared()
        {
            m_app.Select(DeviceFixture.DEVICE_1);
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
            // The stub's parser stops at a space, so "sec 42" sent as typed would read as "sec".
            // The log below expects sec42, so the program must remove the space before sending.
            m_app.SetText("txSecreteNo", "sec 42");
            m_app.SetText("txQRURL", "https://qr.test/a");
            m_app.Click("BnSet");
            Assert.Equal("Factory: set qiye_info OK, id=" + DeviceFixture.DEVICE_1, m_app.CloseMessageBox());
            Assert.Contains("serete=sec42 url=https://qr.test/a", GetLog(DeviceFixture.DEVICE_1));

            m_app.Click("bnClearSet");
            Assert.Equal("设置成功", m_app.CloseMessageBox());
            // After clearing, both values are empty in the stub's get-log header.
            Assert.Contains("serete= url= ", GetLog(DeviceFixture.DEVICE_1));
        }

        [Fact]
        public void DeviceLogShowsWhatThatDeviceReceivedUntilCleared()
        {
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_2));
            m_app.SetText("textVolume", "20");
            m_app.Click("bnSetVolume");
            string strLog = GetLog(DeviceFixture.DEVICE_2);
            // The stub logs each command for its id verbatim, so this is the exact text the
            // program sent, " over" included.
            Assert.Contains("Factory: set void, id=" + DeviceFixture.DEVICE_2 + " volume=20 over", strLog);
            // The stub logs only commands whose id matches, so the other device's id must not
            // appear.
            Assert.DoesNotContain(DeviceFixture.DEVICE_1, strLog);

            m_app.Click("bnClearLog");
            // The stub logs the clear command and then empties its log, so the earlier set void
            // entry is gone.
            Assert.DoesNotContain("set void", GetLog(DeviceFixture.DEVICE_2));
        }

        [Fact]
        public void CardNumbersSetAreGotBack()
        {
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
            m_app.SetText("txAddNo", "1001,1002");
            m_app.SetText("txDelNo", "2001");
            m_app.Click("bnSetCardID");
            // The fields are emptied, so the values awaited below can only come from the stub's
            // get cardid reply.
            m_app.SetText("txAddNo", "");
            m_app.SetText("txDelNo", "");
            m_app.Click("bnGetCardID");
            Assert.True(m_app.WaitFor(() => m_app.Text("txAddNo") == "1001,1002"));
            Assert.Equal("2001", m_app.Text("txDelNo"));
        }
    }
}
