/*
 * Drives the label-printing controls of the shared app through AppFixture and checks the results
 * on disk and in message boxes. xUnit runs the constructor before every test, so deleting the
 * label file there means each test only sees labels it printed itself. Import is checked against
 * ./model.xlp, and printing is checked against lines in the label file.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace qiyeManager.Tests
{
    [Collection("App")]
    public class PrintTests
    {
        /// <summary>
        /// Relative to the working directory; printing writes its label job here.
        /// </summary>
        private const string LABELS = "zdPrintLab-labels.txt";
        private AppFixture m_app;
        private string m_strModel = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "label.xlp");

        public PrintTests(AppFixture app)
        {
            m_app = app;
            File.Delete(LABELS);
        }

        [Fact]
        public void RefreshListsTheInstalledPrinters()
        {
            // Adds a sentinel entry so the wait below can tell that the refresh actually rebuilt
            // the list.
            m_app.Run(() => m_app.Get<ComboBox>("combPrintDevice").Items.Add("gone"));
            m_app.Click("bnRefesh");
            Assert.True(m_app.WaitFor(() => !m_app.Get<ComboBox>("combPrintDevice").Items.Contains("gone")));
            // Order matters: the combo items must match InstalledPrinters entry for entry.
            Assert.Equal(PrinterSettings.InstalledPrinters.Cast<string>(), m_app.Run(() => m_app.Get<ComboBox>("combPrintDevice").Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void ImportedTemplateIsPrintedWithTheDeviceId()
        {
            // Removing the copy first makes the byte comparison prove that the import wrote it.
            File.Delete("./model.xlp");
            m_app.Click("bnImportPrintModel");
            m_app.ChooseFile(m_strModel);
            Assert.True(m_app.WaitFor(() => m_app.Text("textModelPath") == m_strModel));
            Assert.Equal(File.ReadAllBytes(m_strModel), File.ReadAllBytes("./model.xlp"));

            m_app.SetText("combPrintDevice", "ZD888");
            m_app.SetText("textBoxDeviceID", "01002tbfqe8d");
            m_app.Click("bnPrint");
            // Waits for the END line as well as the file, so reading starts only once the closing
            // line is present.
            Assert.True(m_app.WaitFor(() => File.Exists(LABELS) && File.ReadAllText(LABELS).Contains("END")));
            string strLabel = File.ReadAllText(LABELS);
            Assert.Contains("LABEL printer=ZD888\nspeed=4 darkness=12\nheight=400 gap=24 offset=0 auto_detect=0\nwidth=600\n", strLabel);
            // Uses Matches rather than Contains because the QR and TEXT keys carry a varying
            // number; only the [0-9]+ part is a pattern.
            Assert.Matches("QR left=20 top=30 ratio=0 size=4 ec_level=2 reverse=3 mask=3 key=QR[0-9]+ data=01002tbfqe8d\n", strLabel);
            Assert.Matches("TEXT left=200 top=40 height=24 angle=0 font=宋体 orientation=1 weight=400 italic=0 underline=0 strikeout=0 key=TXT[0-9]+ data=设备ID:01002tbfqe8d\n", strLabel);
            Assert.Matches("TEXT left=20 top=300 height=16 angle=0 font=Arial orientation=1 weight=400 italic=0 underline=0 strikeout=0 key=TXT[0-9]+ data=SN:\n", strLabel);
            Assert.Contains("copies=1 mode=1\nEND\n", strLabel);
        }

        [Fact]
        public void PrintWithoutTemplateIsRefused()
        {
            m_app.SetText("textModelPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing.xlp"));
            m_app.Click("bnPrint");
            Assert.Equal("模板文件不存在,请导入", m_app.CloseMessageBox());
        }

        [Fact]
        public void PrintWithoutPrinterNameFailsToOpen()
        {
            m_app.SetText("textModelPath", m_strModel);
            m_app.SetText("combPrintDevice", "");
            m_app.Click("bnPrint");
            Assert.Equal("open device fail, ret = 1", m_app.CloseMessageBox());
            // A failed open must leave no label file behind.
            Assert.False(File.Exists(LABELS));
        }
    }
}
