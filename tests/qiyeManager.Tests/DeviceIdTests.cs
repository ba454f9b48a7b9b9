/*
 * Drives FormMain's device-id features end to end, with two devices answering the search.
 * DeviceIdTests covers the key-file round trip. It also covers an id change that succeeds on one
 * device, is refused on the other, and is then recovered, and a change refused for lack of a key
 * file. RegisterReplyTests sets ReplyFixture.m_strReply so each test feeds the program one chosen
 * registration reply, then checks the line written to textUpdateDeviceIDList. Both classes share
 * the single FormMain and the ./key.hex file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace qiyeManager.Tests
{
    [Collection("App")]
    public class DeviceIdTests : IClassFixture<DeviceFixture>, IClassFixture<RegisterFixture>
    {
        private AppFixture m_app;
        private DeviceFixture m_devices;

        public DeviceIdTests(AppFixture app, DeviceFixture devices, RegisterFixture register)
        {
            m_app = app;
            m_devices = devices;
            // xUnit builds a new class instance for each test, so every test starts from a fresh
            // search that must list exactly two devices.
            Assert.True(m_app.Search(2));
        }

        private bool Listed(string strId)
        {
            // Requires exactly two rows as well as the id, so a list still being refilled does not
            // count as success.
            return m_app.WaitFor(() => m_app.Get<ListView>("deviceListview").Items.Count == 2 && m_app.Get<ListView>("deviceListview").FindItemWithText(strId) != null);
        }

        [Fact]
        public void KeyFileIsMadeWithTheProgramKeyAndLoaded()
        {
            string strFile = Path.Combine(m_devices.m_strDir, "factory.hex");
            m_app.SetText("textKeyUser", "factory");
            m_app.SetText("textKeyCode", "c0de");
            m_app.Click("bnSaveKeyFile");
            m_app.ChooseFile(strFile);
            Assert.Equal("生成成功", m_app.CloseMessageBox());
            // The generated file must equal the program's own AES encryption of the user/code
            // JSON.
            Assert.Equal(m_app.KeyText("factory", "c0de"), File.ReadAllText(strFile));

            // Deleting ./key.hex first means the byte comparison below can only pass if loading
            // copied the chosen file there.
            File.Delete("./key.hex");
            m_app.Click("bnLoadKeyFile");
            m_app.ChooseFile(strFile);
            Assert.Equal("装载成功", m_app.CloseMessageBox());
            Assert.Equal(File.ReadAllBytes(strFile), File.ReadAllBytes("./key.hex"));
        }

        [Fact]
        public void IdIsChangedWhereTheDeviceAllowsItThenRestored()
        {
            m_app.WriteKeyFile("factory", "c0de");
            // Both rows are ticked. DeviceTests shows DEVICE_1 with enable_change_id 1 and
            // DEVICE_2 with 0, so only DEVICE_1 may take a new serial.
            m_app.Check(0, 1);
            m_app.Click("bnWrite2Device");
            // A new serial is 12 characters of 0-9 and a-z; the wait ends once one result line
            // reports success.
            Assert.True(m_app.WaitFor(() => Regex.IsMatch(m_app.Text("textUpdateDeviceIDList"), "[0-9a-z]{12}:成功")));
            string strList = m_app.Text("textUpdateDeviceIDList");
            Assert.Contains(DeviceFixture.DEVICE_2 + ":失败 该设备不支持修改ID,请升级固件", strList);
            string strNewId = Regex.Match(strList, "([0-9a-z]{12}):成功").Groups[1].Value;
            // The new id must also appear in a later listing, so the device really took it.
            Assert.NotEqual(DeviceFixture.DEVICE_1, strNewId);
            Assert.True(Listed(strNewId));

            m_app.Select(strNewId);
            m_app.Click("bnRecover");
            // Recovery targets the selected row, and the message must name the device's original
            // id.
            Assert.Equal("还原设备ID成功, id=" + DeviceFixture.DEVICE_1, m_app.CloseMessageBox());
            Assert.True(Listed(DeviceFixture.DEVICE_1));
        }

        [Fact]
        public void ChangeWithoutKeyFileIsRefused()
        {
            // With no ./key.hex the write must be refused before any request is made.
            File.Delete("./key.hex");
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
            m_app.Click("bnWrite2Device");
            Assert.StartsWith("请添加密匙文件", m_app.CloseMessageBox());
        }
    }

    [Collection("App")]
    public class RegisterReplyTests : IClassFixture<DeviceFixture>, IClassFixture<ReplyFixture>
    {
        private AppFixture m_app;
        private ReplyFixture m_server;

        public RegisterReplyTests(AppFixture app, DeviceFixture devices, ReplyFixture server)
        {
            m_app = app;
            m_server = server;
            Assert.True(m_app.Search(2));
            // The key file and the ticked DEVICE_1 row are set up here, so each test only chooses
            // the reply and clicks.
            m_app.WriteKeyFile("factory", "c0de");
            m_app.Check(m_app.Row(DeviceFixture.DEVICE_1));
        }

        [Fact]
        public void ServerRefusalShowsItsMessage()
        {
            m_server.m_strReply = "{\"code\":40001,\"message\":\"用户不存在\",\"data\":null}";
            m_app.Click("bnWrite2Device");
            // On a refusal, the server's message text follows the device id and "失败".
            Assert.True(m_app.WaitFor(() => m_app.Text("textUpdateDeviceIDList") == DeviceFixture.DEVICE_1 + ":失败 用户不存在"));
        }

        [Fact]
        public void WrongReplyHashIsRejectedAndTheIdKept()
        {
            // A success reply whose hash the program must reject, so the serial in it must never
            // reach the device.
            m_server.m_strReply = "{\"code\":20000,\"message\":null,\"data\":{\"serial\":\"0abcdefghijk\",\"time\":\"1700000000\",\"hash\":\"00000000000000000000000000000000\"}}";
            m_app.Click("bnWrite2Device");
            Assert.True(m_app.WaitFor(() => m_app.Text("textUpdateDeviceIDList") == DeviceFixture.DEVICE_1 + ":失败 返回值验证失败"));
            Assert.True(m_app.Search(2));
            // After a new search no row carries the rejected serial, so DEVICE_1 kept its id.
            Assert.Equal(0, m_app.Run(() => m_app.Get<ListView>("deviceListview").FindItemWithText("0abcdefghijk") == null ? 0 : 1));
        }
    }
}
