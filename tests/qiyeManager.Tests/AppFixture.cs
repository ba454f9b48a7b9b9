/*
 * Hosts one FormMain for the whole test run on its own STA background thread, so tests on other
 * threads can drive it. Private fields of the form and of WinForms dialogs are reached by
 * reflection. Every read or write of a control goes through Run, which marshals onto the form's
 * thread with Invoke. A test posts a click with Click, then polls with WaitFor or picks up the
 * resulting modal dialog with CloseMessageBox or ChooseFile, which search Application.OpenForms
 * until the dialog is visible. AppCollection binds this fixture to the xUnit collection named App.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using qiyeManager;
using Xunit;

namespace qiyeManager.Tests
{
    //整个测试过程只创建一个FormMain: 关闭它会结束进程
    public class AppFixture
    {
        public FormMain Form;

        public AppFixture()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Form = new FormMain();
                // Shown is hooked before Application.Run, so the event cannot fire before the
                // handler exists.
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            // Background, so the message loop does not keep the test process alive once the tests
            // end.
            thread.IsBackground = true;
            thread.Start();
            // If the form is not shown within 30 seconds the fixture fails, and every test in the
            // App collection fails with it.
            Assert.True(shown.WaitOne(30000), "FormMain not shown");
        }

        public T Get<T>(string strName)
        {
            // Only the field reference is read on the calling thread; callers wrap any property
            // access in Run. A misspelled name makes GetField return null, so GetValue throws
            // NullReferenceException.
            return (T)typeof(FormMain).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public string Text(string strName)
        {
            return Run(() => Get<Control>(strName).Text);
        }

        public void SetText(string strName, string strText)
        {
            Run(() => Get<Control>(strName).Text = strText);
        }

        public T Run<T>(Func<T> func)
        {
            // Invoke blocks until the delegate has run on the form's thread, then the object
            // result is cast back to T.
            return (T)Form.Invoke(func);
        }

        //按钮的Click事件, 在窗体线程上异步触发, 以便测试处理弹出的对话框
        public void Click(string strButton)
        {
            Control button = Get<Control>(strButton);
            // OnClick is protected, so it is called by reflection; it raises the Click handlers
            // directly rather than simulating mouse input.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Form.BeginInvoke(new Action(() => onClick.Invoke(button, new object[] { EventArgs.Empty })));
        }

        //等待条件成立, 超时返回false
        public bool WaitFor(Func<bool> condition, int nTimeout = 10000)
        {
            // The condition runs on the form's thread every 50 ms, so with the default 10000 ms it
            // is checked about 200 times; an exception it throws propagates to the test.
            DateTime end = DateTime.Now.AddMilliseconds(nTimeout);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        private Form FindDialog(string strTypeName)
        {
            Form dialog = null;
            // The boolean from WaitFor is not used; the Assert below reports the timeout with the
            // type name. The dialog is matched by its simple type name, and the last visible match
            // wins.
            WaitFor(() =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == strTypeName && form.Visible)
                    {
                        dialog = form;
                    }
                }
                return dialog != null;
            });
            Assert.True(dialog != null, strTypeName + " not shown");
            return dialog;
        }

        //刷新设备列表, 等待nCount个设备应答
        public bool Search(int nCount)
        {
            Click("BnSearchDevice");
            // Returns false if the row count is not exactly nCount within the default 10 seconds.
            return WaitFor(() => Get<ListView>("deviceListview").Items.Count == nCount);
        }

        //只勾选指定的行
        public void Check(params int[] rows)
        {
            Run(() =>
            {
                foreach (ListViewItem item in Get<ListView>("deviceListview").Items)
                {
                    // Rows not listed are unchecked. The lambda returns 0 only because Run needs a
                    // Func<T>.
                    item.Checked = rows.Contains(item.Index);
                }
                return 0;
            });
        }

        public int Row(string strId)
        {
            // FindItemWithText returns the first item whose text begins with strId. If none
            // matches it returns null, and .Index then throws inside Run.
            return Run(() => Get<ListView>("deviceListview").FindItemWithText(strId).Index);
        }

        //如同用户点击一行
        public void Select(string strId)
        {
            Run(() =>
            {
                ListViewItem item = Get<ListView>("deviceListview").FindItemWithText(strId);
                // Both focus and selection are set, so handlers that read either the focused item
                // or the selected items see this row.
                item.Focused = true;
                item.Selected = true;
                return 0;
            });
        }

        //程序用自己的密钥加密后的密匙文件内容
        public string KeyText(string strUser, string strCode)
        {
            // The key field is static, so GetValue takes a null target. The JSON is built by
            // concatenation, with user before code.
            string strKey = (string)typeof(FormMain).GetField("m_strKey", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return FormMain.AesEncrypt("{\"user\":\"" + strUser + "\",\"code\":\"" + strCode + "\"}", strKey);
        }

        public void WriteKeyFile(string strUser, string strCode)
        {
            // The path is relative to the current directory, which is also where the tests delete
            // ./key.hex and where the program is expected to look for it.
            File.WriteAllText("./key.hex", KeyText(strUser, strCode));
        }

        public string Cell(int nRow, int nColumn)
        {
            return Run(() => Get<ListView>("deviceListview").Items[nRow].SubItems[nColumn].Text);
        }

        //读取并关闭弹出的消息框
        public string CloseMessageBox()
        {
            Form box = FindDialog("MessageBoxForm");
            // The text is read from the dialog's private msgbox_text field before the dialog is
            // closed.
            string strText = Run(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
            // Setting DialogResult on a modal form ends its ShowDialog.
            Run(() => { box.DialogResult = DialogResult.OK; return 0; });
            // Waiting until the box is hidden keeps the next FindDialog from picking up this same
            // box again.
            WaitFor(() => !box.Visible);
            return strText;
        }

        //在打开的文件对话框中输入文件名并确定
        public void ChooseFile(string strPath)
        {
            Form dialogForm = FindDialog("DialogForm");
            Run(() =>
            {
                // The dialog form's private owner field holds the FileDialog. The path is typed
                // into its private file-name combo box, and its private open/save handler is
                // called as if the user had pressed the button.
                object dialog = dialogForm.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialogForm);
                Type type = typeof(FileDialog);
                ComboBox fileName = (ComboBox)type.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                fileName.Text = strPath;
                type.GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                return 0;
            });
        }
    }

    /// <summary>
    /// Every class marked [Collection("App")] shares the single AppFixture instance, and xUnit does
    /// not run tests of one collection in parallel.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
