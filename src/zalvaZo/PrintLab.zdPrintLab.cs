/*
 * Declares the native entry points of zdPrintLab.dll, all stdcall, and the result codes they
 * return. FormMain.bnPrint_Click calls them in a fixed order: OpenPort with a printer name, clear
 * the buffer and stored graphics, set speed, darkness, label height and width, draw QR codes and
 * TrueType text into the buffer, PTK_PrintLabel, then ClosePort. Drawing calls only build the
 * buffer; nothing prints until PTK_PrintLabel. Strings are marshaled as ANSI, the DllImport
 * default, except in PTK_DrawTextTrueTypeW.
 */
using System;

namespace zalvaZo
{
    partial class PrintLab
    {
        /// <summary>
        /// Return values of the functions below; FormMain treats any nonzero result as failure and
        /// shows the raw number.
        /// </summary>
        public enum RESULT
        {
            RESULT_SUCCESS = 0,			// 成功
            RESULT_FAIL = 1,				// 失败
            RESULT_FOPEN_FAIL = 10,		// 文件打开失败
            RESULT_READ_USER_FAIL = 11,	// 读用户数据失败
            RESULT_WRITE_USER_FAIL = 12,	// 写用户数据失败
            RESULT_FILE_NOT_FOUND = 13,	// 文件没找到
            RESULT_WRITE_AUTH_CODE_FAIL = 14, // 写授权代码失败
            RESULT_BUSY = 15,
            RESULT_FILE_EXISTED = 16,
            RESULT_INVALID_PARAM = 17,
            RESULT_PARSER_FAIL = 18,
		
            RESULT_MCU_VERIFY_FAIL = 19,
            RESULT_MCU_WRITE_FAIL = 20,
            RESULT_MCU_READ_FAIL = 21,

            RESULT_MODEL_NOT_SUPPORT = 22,
            RESULT_DPI_MISMATCH = 23,
            RESULT_OUT_OF_SIZE = 24,

            RESULT_OP_FAIL = 97,	// 操作失败
            RESULT_CONTINUE	= 98,	// 已执行，继续
            RESULT_HAND_INVALID = 99	// 句柄无效
        };
        /// <summary>
        /// szPort receives a printer name from the installed printer list; a result of 0 means the
        /// port is open, and ClosePort should follow once printing is done.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int OpenPort(String szPort);

        //执行成功或失败指令
        //功能:当打印机正确接收指令后返回值为98,可以理解为当前指令已经执行,但还没有结果,需要取打印机状态,直接取到最终状态,例如成功还是失败,才算确定底层驱动已经做完这条指令
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int getResult();

        //查询状态: szBuf,1024 是状态缓冲大小
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int QueryStatus(Byte[] szBuf,int nLength);
        //get result result:
        //0: successed,
        //1： fail,
        //2: busy
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int GetResult();
        //关闭端口
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int ClosePort();
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SetDirection(UInt32 dir);
        //设置标签高度
        //height 每一个标签的高度,mm
        //gaplen 标签间空隙长度,mm
        //offset 标签起始偏移,mm
        //auto_dect 是否自动检测间隙大小
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SetLabelHeight(UInt32 height, UInt32 gaplen, UInt32 offset, bool auto_dect);
        //设置每页标签个数
        //col 每页标签宽度, mm, 实际测量得到（不要在标签纸张上面实际测量标签个数）
        //row 每页标签个数
        //width 标签总宽，mm
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SetLabelCol(int col,int row,int width);
        //设置标签宽度
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SetLabelWidth(UInt32 width);
        //设置打印速度
        //speed mm/sec
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int PTK_SetPrintSpeed(UInt32 speed);
        //设置黑度
        //temp:
        //0：黑度减1
        //2：黑度加1
        //1（或者其它正整数）：设置当前为指定黑度
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SetDarkness(UInt32 temp);

        //打印
        //szKey = "*?";
        //打印此文档的所有图形和文本 PTK_FileXxx*
        //打印具有此前缀的图形和文本
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  void PTK_RefreshDocument(string szKey);
        //打印缓冲区的任务内容
        //pagecount 打印份数，为0表示无限打印
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int PTK_PrintLabel(UInt32 pagecount, UInt32 mode);
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_PrintLabelEx(uint nCopy,uint nMode,int nPageRow);
        //清空打印缓冲区
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_ClearBuffer();

        //索引记录
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SeekRecord(int lIndex);
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_SeekPage(int lIndex);

        //生成模板
        //图形.box
        //texture 线条类型
        //row 线条宽度, mm
        //height 标签高度
        //bold 线条高度, mm
        //0：线条，1：矩形，2：空心矩形，3：三角1，4：三角2
        //5：三角3，6：三角4，7：圆1，8：圆2
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_DrawLine(int left, int top, int texture, UInt32 row, UInt32 height,UInt32 bold, string key, string data);
        //绘制空心矩形
        //bold 外框粗细, mm
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_DrawBox(int left, int top, int texture, UInt32 row, UInt32 height, UInt32 bold, string key, string data);

        //打印图形
        //下列打印命令都需要主板支持才行，机型不支持的会返回失败；
        //绘制线条: 30 行指令
        //绘制指定的2D条码
        //data 条码字符串
        //lpKey 条码标识
        //ec_level 纠错等级, L 最低 0 , H 最好 3, 等级越高码越大
        //mask 掩码模式, 打印效果, 0 ~ 7, 值越小, 码元越粗, 1 ~ 6 效果看起来都差不多
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int PTK_DrawBar2D_QREx(UInt32 left,UInt32 top,UInt32 ratio,UInt32 size,UInt32 ec_level,UInt32 reverse,UInt32 MaskMode,string key,string data);
        //4 打印文本
        //ratio 条码缩放比例: 0-2
        //rotation 旋转角度，0：不旋转，1：90度，2：180度，3：270度
        //font 字体, 0 ~ 7
        //size_x，size_y 字体大小
        //bold 加粗值, 横向加重, 1, 2, 3
        //reverse 横向映射
        //vertical 纵向变形
        //style 正常或者反刷空紫
        //key 文本标识
        //data 文本
        //左，上，坐标 mm
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern  int PTK_DrawText(uint left,uint top,uint rotation,uint font,uint size_x,uint size_y,uint bold,bool reverse,bool vertical,bool style, string key, string data);
        /// <summary>
        /// ANSI form: font name and text are converted to the system code page before the call, so
        /// characters outside it cannot be passed; FormMain uses the W form instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int PTK_DrawTextTrueType(int left, int top, int font_height, int font_angle, string logic_font_name, int font_orientation, int font_weight, bool font_italic, bool font_underline, bool font_struct_out, string key, string data);

        /// <summary>
        /// CharSet.Unicode passes every string argument as UTF-16, and the return value is
        /// marshaled as a 4-byte integer; FormMain treats a nonzero result as a failed draw.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public static extern int PTK_DrawTextTrueTypeW(int left, int top, int font_height, int font_angle, string logic_font_name, int font_orientation, int font_weight, bool font_italic, bool font_underline, bool font_struct_out, string key,string data);

        /// <summary>
        /// Removes stored graphics by key; FormMain passes "*" right after clearing the buffer and
        /// before drawing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("zdPrintLab.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern void PTK_PcxGraphicsDel(string szKey);


    }


}
