/*
 * Checks that searching logs what it sends, and that setting a server is refused while the device
 * list is empty.
 */
using Xunit;

namespace qiyeManager.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private AppFixture m_app;

        public StartTests(AppFixture app)
        {
            m_app = app;
        }

        [Fact]
        public void SearchLogsWhatItSends()
        {
            // Cleared first so the checks below cannot match log text from an earlier test.
            m_app.SetText("textBoxLog", "");
            m_app.Click("BnSearchDevice");
            Assert.True(m_app.WaitFor(() => m_app.Get<System.Windows.Forms.TextBox>("textBoxLog").Text.Contains("ActReq: are you online?")));
            Assert.Contains("发送:", m_app.Text("textBoxLog"));
        }

        [Fact]
        public void EmptyDeviceListIsRefused()
        {
            // The search must report success before the server button is clicked.
            Assert.True(m_app.Search(0));
            m_app.Click("buttonSetServer");
            Assert.Equal("设备列表为空", m_app.CloseMessageBox());
        }
    }
}
