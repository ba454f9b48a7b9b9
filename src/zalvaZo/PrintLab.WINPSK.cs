namespace zalvaZo
{
    public partial class PrintLab
    {
        /// <summary>
        /// 打印一/二维码
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="pdirec">条码方向{0:0度旋转,1:90度旋转,2:180度旋转,3:270度旋转}</param>
        /// <param name="pCode">条码类型
        /// #ifdef BARCODE_TPCL
        /// "1":"Code128 UCC (auto)",
        /// "2":"Code128 Shift A",
        /// "3":"Code128 Shift B",
        /// "4":"Code128 Shift C",
        /// "5":"UPC-E (0 system, no ext)",
        /// "6":"UPC-E (0 system, 2 ext)",
        /// "7":"UPC-E (0 system, 5 ext)",
        /// "8":"UPC-A (no ext)",
        /// "9":"UPC-A (2 ext)",
        /// "10":"UPC-A (5 ext)",
        /// "11":"EAN-8 (no ext)",
        /// "12":"EAN-8 (2 ext)",
        /// "13":"EAN-8 (5 ext)",
        /// "14":"EAN-13 (no ext)",
        /// "15":"EAN-13 (2 ext)",
        /// "16":"EAN-13 (5 ext)",
        /// "17":"Code39 Normal",
        /// "18":"Code39 Extend",
        /// "19":"Code39 Full ASCII(USS_CODE39)",
        /// "20":"Matrix 2 of 5",
        /// "21":"EAN128",
        /// "22":"Itf25",
        /// "23":"Codabar",
        /// "24":"Code93",
        /// "25":"Plessey",
        /// "26":"Code32",
        /// "27":"Pharmacode"
        /// "32":"EAN128-A",
        /// "33":"EAN128-B",
        /// "34":"EAN128-C",
        /// "35":"GS1DATABAR standard symbology",
        /// "36":"GS1DATABAR truncated symbology",
        /// "37":"GS1DATABAR stacked symbology",
        /// "38":"GS1DATABAR stacked omnidirectional symbology",
        /// "39":"GS1DATABAR stacked omnidirectional symbology",
        /// "40":"GS1DATABAR expanded symbology",
        /// "41":"GS1DATABAR expandedstacked symbology",
        /// "48":"GS1 DataBar standard symbology",
        /// "49":"GS1 DataBar truncated symbology",
        /// "50":"GS1 DataBar stacked symbology",
        /// "51":"GS1 DataBar omnidirectional symbology",
        /// "52":"GS1 DataBar expanded symbology",
        /// "53":"GS1 DataBar expanded stacked symbology 条码类型后加s可开启自动校验不带s关闭校验 ",
        /// "55":"CODE49",
        /// "57":"UPCA Start-Stop 2Pass"
        /// #endif
        /// </param>
        /// <param name="pHorizontal">窄单元宽度(1~100 dot)</param>
        /// <param name="pVertical">高度(1~420 dot)</param>
        /// <param name="pbright">是否可见('0' :否,'1' :是)</param>
        /// <param name="ptext">对应I819编码可读字符选择('0' :不选择可读字符,'1' :选择可读字符.)</param>
        /// <param name="pstr">条码数据内容指针</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawBarcode(
            uint px, uint py,
            uint pdirec,
            string pCode,
            uint pHorizontal, uint pVertical,
            uint pbright, char ptext,
            string pstr);
        /// <summary>
        /// 绘制矩形块
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="thickness">矩形框的边框线条粗细，取值范围为1~100(单位：DOT)当线条粗细的尺寸小于矩形框的线框时，矩形框为空心矩形框，反之则为实心矩形框</param>
        /// <param name="pEx">矩形框右下角顶点的横坐标相距左上角顶点横坐标的距离</param>
        /// <param name="pEy">矩形框右下角顶点的纵坐标相距左上角顶点纵坐标的距离</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawRectangle(uint px, uint py, uint thickness, uint pEx, uint pEy);
        /// <summary>
        /// 绘制直线
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="pLength">直线长度</param>
        /// <param name="pH">线条粗细</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawLineOr(uint px, uint py, uint pLength, uint pH);
        /// <summary>
        /// 絵製QR_CODE
        /// </summary>
        /// <param name="x">起始X坐标</param>
        /// <param name="y">起始Y坐标</param>
        /// <param name="w">窄单元宽度: 取值范围 8～200 {(以"0.1mm"为单位) 务必小于v值}</param>
        /// <param name="v">线条粗细: 取值范围 8～200 {(以"0.1mm"为单位) 务必大于w值}</param>
        /// <param name="o">方向: 取值范围0～3 {0:0度旋转,1:90度旋转,2:180度旋转,3:270度旋转}</param>
        /// <param name="r">L1~L9:'1'~'9';M1~M8:'A'~'H';Q1~Q9:'q'~'y'</param>
        /// <param name="m">1-16:'1'~'9':'A'～'G',default比率:0 {Reserved today, default:0(8X32)格式时m为比率1-16:'1'~'9':'A'～'G',
        /// (-1、select):size,1-16:'1'~'9':'A'～'G'}</param>
        /// <param name="g">组方式{Reserved today, default:0,组方式控制}</param>
        /// <param name="s">侦测符{1:有侦测符;2:无侦测符}</param>
        /// <param name="pstr">条码数据内容指针</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawBar2D_QR(
            uint x, uint y, uint w, uint v, uint o, uint r, uint m, uint g, uint s,
            string pstr);
        /// <summary>
        /// 絵製PDF417MacroPDF417
        /// </summary>
        /// <param name="w">窄单元宽度</param>
        /// <param name="v">单元高度</param>
        /// <param name="s">security安全等级</param>
        /// <param name="c">columns数据栏数量</param>
        /// <param name="px">rows数据行数</param>
        /// <param name="py">truncated是否截断</param>
        /// <param name="r">条码方向</param>
        /// <param name="l">对齐方式</param>
        /// <param name="t">左右缩进</param>
        /// <param name="o">上下缩进</param>
        /// <param name="pstr">条码数据指针</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawBar2D_Pdf417(
            uint x, uint y, uint w, uint v,
            uint s, uint c, uint px, uint py,
            uint r, uint l, uint t, uint o,
            string pstr);
        /// <summary>
        /// 把计算机指定路径的图片下载到打印机
        /// </summary>
        /// <param name="pcxname">图片名称</param>
        /// <param name="pcxpath">图片路径</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_PcxGraphicsDownload(string pcxname, string pcxpath);
        /// <summary>
        /// 绘制指定起始坐标位置绘制图片
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="gname">图片名称(需提前把图片下载到打印机)</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawPcxGraphics(uint px, uint py, string gname);
        /// <summary>
        /// 打印本机字体
        /// </summary>
        /// <param name="px">起始X坐标</param>
        /// <param name="py">起始Y坐标</param>
        /// <param name="pdirec">打印字符方向 ("0":0度,"1":90度,"2":180度,"3":270度)</param>
        /// <param name="pFont">打印字母大小 字母字体大小（"1":8*12,"2":12*20,"3":16*24,	4" 32*48,"5":48*48, "6":14*19,"7":21*27,"8":14*25,"A":24*24,"B":32*32)</param>
        /// <param name="pHorizontal">横向间隔</param>
        /// <param name="pVertical">纵向间隔</param>
        /// <param name="ptext">字符类型；('1'表示t_normal,'2'表示t_bold,'3'表示t_italic,'4'表示t_bolditalic)</param>
        /// <param name="pstr">字符列指针</param>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_DrawText(
            uint px, uint py,
            uint pdirec, uint pFont,
            uint pHorizontal, uint pVertical,
            char ptext,
            string pstr);
        /// <summary>
        /// 检测纸张
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WINPSK.dll")]
        public static extern int PTK_MediaDetect();
    }
}
