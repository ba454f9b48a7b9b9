// Stand-in for Windows User32.dll, managed half: libUser32.so hands FindWindow and
// SendMessage here, and they act on the program's own WinForms windows.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace User32Stub
{
    public static class User32
    {
        //标题相同且句柄已创建的窗体
        public static int FindWindow(string strClassName, string strWindowName)
        {
            // The class name is ignored here, unlike Windows FindWindow, where a non-null class
            // name must also match the window's class.
            foreach (Form form in Application.OpenForms)
            {
                if (form.IsHandleCreated && form.Text == strWindowName)
                {
                    return (int)form.Handle;
                }
            }
            return 0;
        }

        //在窗体的线程上执行它的WndProc, 返回消息的Result
        public static IntPtr SendMessage(int nHwnd, int nMsg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(new IntPtr(nHwnd));
            if (control == null)
            {
                return IntPtr.Zero;
            }
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            return (IntPtr)control.Invoke(new Func<IntPtr>(delegate
            {
                object[] args = new object[] { Message.Create(new IntPtr(nHwnd), nMsg, wParam, lParam) };
                wndProc.Invoke(control, args);
                return ((Message)args[0]).Result;
            }));
        }
    }
}
