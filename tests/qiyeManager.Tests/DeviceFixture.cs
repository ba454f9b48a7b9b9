using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace qiyeManager.Tests
{
    //在回环地址上启动设备替身: 127.0.0.1 可修改ID, 127.0.0.2 不可修改
    public class DeviceFixture : IDisposable
    {
        public const string DEVICE_1 = "01002tbfqe8d";
        public const string DEVICE_2 = "01003kx7mmq2";
        public string m_strDir = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
        private Process m_process;

        public DeviceFixture()
        {
            Directory.CreateDirectory(m_strDir);
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStub.exe") + "\" " + DEVICE_1 + ":SAI-20C-E:1 " + DEVICE_2 + ":SAI-10A:0");
            info.WorkingDirectory = m_strDir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            m_process = Process.Start(info);
            Assert.Equal("ready", m_process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
        }
    }
}
