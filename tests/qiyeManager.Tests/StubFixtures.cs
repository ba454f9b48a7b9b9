/*
 * Starts helper programs under mono, plus a local HTTP listener, for tests to use as fixtures.
 * StubProcess launches an exe from the test output directory inside its own fresh temp directory
 * and blocks until the program prints ready. DeviceFixture and RegisterFixture only choose the exe
 * and its arguments. ReplyFixture answers every request itself with whatever m_strReply holds at
 * that moment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace qiyeManager.Tests
{
    //在回环地址上启动一个替身程序, 等它准备好
    public class StubProcess : IDisposable
    {
        public string m_strDir = Path.Combine(Path.GetTempPath(), "stub-" + Guid.NewGuid().ToString("N"));
        private Process m_process;

        public StubProcess(string strExe, string strArgs)
        {
            Directory.CreateDirectory(m_strDir);
            // The exe path is quoted so that a base directory containing spaces stays one
            // argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strExe) + "\" " + strArgs);
            info.WorkingDirectory = m_strDir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            m_process = Process.Start(info);
            // Blocks until the first output line; anything other than ready fails the fixture's
            // constructor.
            Assert.Equal("ready", m_process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // Calls WaitForExit after Kill so the process has ended before disposal returns.
            m_process.Kill();
            m_process.WaitForExit();
        }
    }

    //设备替身: 127.0.0.1 可修改ID, 127.0.0.2 不可修改
    public class DeviceFixture : StubProcess
    {
        public const string DEVICE_1 = "01002tbfqe8d";
        public const string DEVICE_2 = "01003kx7mmq2";

        /// <summary>
        /// Passes two space-separated devices in colon-separated fields; DEVICE_1 is also the ID
        /// the print test enters.
        /// </summary>
        public DeviceFixture() : base("DeviceStub.exe", DEVICE_1 + ":SAI-20C-E:1 " + DEVICE_2 + ":SAI-10A:0")
        {
        }
    }

    //注册服务器替身, 在 App.config 的 RegisterUrl 上
    public class RegisterFixture : StubProcess
    {
        public RegisterFixture() : base("RegisterStub.exe", "http://127.0.0.1:8090/")
        {
        }
    }

    //测试自己在 RegisterUrl 上给出的应答
    public class ReplyFixture : IDisposable
    {
        public string m_strReply = "";
        private HttpListener m_listener = new HttpListener();

        public ReplyFixture()
        {
            m_listener.Prefixes.Add("http://127.0.0.1:8090/");
            m_listener.Start();
            Thread thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = m_listener.GetContext();
                        // Read on each request, so a test can change the reply between requests.
                        byte[] reply = Encoding.UTF8.GetBytes(m_strReply);
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                    //Dispose 关闭了监听
                }
            });
            // A background thread, so the blocked GetContext call does not keep the test process
            // alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
