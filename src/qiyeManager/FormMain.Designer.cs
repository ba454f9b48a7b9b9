namespace qiyeManager
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageXMDeviceList = new System.Windows.Forms.TabPage();
            this.bnClearLog = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAuto = new System.Windows.Forms.CheckBox();
            this.textBoxDNS = new System.Windows.Forms.TextBox();
            this.textBoxGateway = new System.Windows.Forms.TextBox();
            this.textBoxMask = new System.Windows.Forms.TextBox();
            this.buttonSetNet = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxPsw = new System.Windows.Forms.TextBox();
            this.textBoxServerAddr = new System.Windows.Forms.TextBox();
            this.buttonSetServer = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageBurn = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonOpenAutoScreen = new System.Windows.Forms.Button();
            this.bnTestScreen = new System.Windows.Forms.Button();
            this.bntestSensor0 = new System.Windows.Forms.Button();
            this.bnTestCloseDoor = new System.Windows.Forms.Button();
            this.bnTestDoorOpen = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnBurnScreen = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.textBoxBurnLog = new System.Windows.Forms.TextBox();
            this.tabPageUpgrade = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.textUplog = new System.Windows.Forms.TextBox();
            this.bnScan = new System.Windows.Forms.Button();
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.tabPageDeviceID = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textUpdateDeviceIDList = new System.Windows.Forms.TextBox();
            this.bnRecover = new System.Windows.Forms.Button();
            this.bnWrite2Device = new System.Windows.Forms.Button();
            this.bnLoadKeyFile = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textOldSerial = new System.Windows.Forms.TextBox();
            this.bnGetSerial = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.textNewSerial = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textKeyCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textKeyUser = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.bnSaveKeyFile = new System.Windows.Forms.Button();
            this.tabPagePrint = new System.Windows.Forms.TabPage();
            this.textBoxDeviceID = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.bnImportPrintModel = new System.Windows.Forms.Button();
            this.textModelPath = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.bnRefesh = new System.Windows.Forms.Button();
            this.combPrintDevice = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bnPrint = new System.Windows.Forms.Button();
            this.tabPageLight = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.textVolume = new System.Windows.Forms.TextBox();
            this.bnSetVolume = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textLight = new System.Windows.Forms.TextBox();
            this.bnLightSet = new System.Windows.Forms.Button();
            this.tabPageQiye = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.bnClearSet = new System.Windows.Forms.Button();
            this.textBoxDeviceSerial = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txQRURL = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txSecreteNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.BnSet = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txDeviceLog = new System.Windows.Forms.TextBox();
            this.bnGetDeviceLog = new System.Windows.Forms.Button();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.BnSearchDevice = new System.Windows.Forms.Button();
            this.deviceListview = new System.Windows.Forms.ListView();
            this.deviceID = new System.Windows.Forms.ColumnHeader();
            this.columnDescrip = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHardWare = new System.Windows.Forms.ColumnHeader();
            this.columIP = new System.Windows.Forms.ColumnHeader();
            this.columServer = new System.Windows.Forms.ColumnHeader();
            this.columnpsw = new System.Windows.Forms.ColumnHeader();
            this.columnChangeID = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txAddNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txDelNo = new System.Windows.Forms.TextBox();
            this.bnSetCardID = new System.Windows.Forms.Button();
            this.bnGetCardID = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tabPageXMDeviceList.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageBurn.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPageUpgrade.SuspendLayout();
            this.tabPageDeviceID.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.tabPageLight.SuspendLayout();
            this.tabPageQiye.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageXMDeviceList);
            this.tabMain.Controls.Add(this.tabPageBurn);
            this.tabMain.Controls.Add(this.tabPageUpgrade);
            this.tabMain.Controls.Add(this.tabPageDeviceID);
            this.tabMain.Controls.Add(this.tabPagePrint);
            this.tabMain.Controls.Add(this.tabPageLight);
            this.tabMain.Controls.Add(this.tabPageQiye);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.Controls.Add(this.tabPage3);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabMain.Location = new System.Drawing.Point(632, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(469, 764);
            this.tabMain.TabIndex = 0;
            // 
            // tabPageXMDeviceList
            // 
            this.tabPageXMDeviceList.Controls.Add(this.bnClearLog);
            this.tabPageXMDeviceList.Controls.Add(this.groupBox2);
            this.tabPageXMDeviceList.Controls.Add(this.groupBox1);
            this.tabPageXMDeviceList.Location = new System.Drawing.Point(4, 22);
            this.tabPageXMDeviceList.Name = "tabPageXMDeviceList";
            this.tabPageXMDeviceList.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageXMDeviceList.Size = new System.Drawing.Size(461, 738);
            this.tabPageXMDeviceList.TabIndex = 0;
            this.tabPageXMDeviceList.Text = "配置";
            this.tabPageXMDeviceList.UseVisualStyleBackColor = true;
            // 
            // bnClearLog
            // 
            this.bnClearLog.Location = new System.Drawing.Point(102, 44);
            this.bnClearLog.Name = "bnClearLog";
            this.bnClearLog.Size = new System.Drawing.Size(121, 23);
            this.bnClearLog.TabIndex = 10;
            this.bnClearLog.Text = "清除disk日志";
            this.bnClearLog.UseVisualStyleBackColor = true;
            this.bnClearLog.Click += new System.EventHandler(this.bnClearLog_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxIP);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.checkBoxAuto);
            this.groupBox2.Controls.Add(this.textBoxDNS);
            this.groupBox2.Controls.Add(this.textBoxGateway);
            this.groupBox2.Controls.Add(this.textBoxMask);
            this.groupBox2.Controls.Add(this.buttonSetNet);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(102, 317);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(273, 258);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "网络配置";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(83, 74);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(156, 21);
            this.textBoxIP.TabIndex = 18;
            this.textBoxIP.Text = "192.168.1.240";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "IP地址：";
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.AutoSize = true;
            this.checkBoxAuto.Location = new System.Drawing.Point(83, 48);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAuto.TabIndex = 16;
            this.checkBoxAuto.UseVisualStyleBackColor = true;
            this.checkBoxAuto.CheckedChanged += new System.EventHandler(this.checkBoxAuto_CheckedChanged);
            // 
            // textBoxDNS
            // 
            this.textBoxDNS.Location = new System.Drawing.Point(81, 189);
            this.textBoxDNS.Name = "textBoxDNS";
            this.textBoxDNS.Size = new System.Drawing.Size(156, 21);
            this.textBoxDNS.TabIndex = 15;
            this.textBoxDNS.Text = "114.114.114.114";
            // 
            // textBoxGateway
            // 
            this.textBoxGateway.Location = new System.Drawing.Point(81, 152);
            this.textBoxGateway.Name = "textBoxGateway";
            this.textBoxGateway.Size = new System.Drawing.Size(156, 21);
            this.textBoxGateway.TabIndex = 14;
            this.textBoxGateway.Text = "192.168.1.1";
            // 
            // textBoxMask
            // 
            this.textBoxMask.Location = new System.Drawing.Point(81, 115);
            this.textBoxMask.Name = "textBoxMask";
            this.textBoxMask.Size = new System.Drawing.Size(156, 21);
            this.textBoxMask.TabIndex = 13;
            this.textBoxMask.Text = "255.255.255.0";
            // 
            // buttonSetNet
            // 
            this.buttonSetNet.Location = new System.Drawing.Point(199, 229);
            this.buttonSetNet.Name = "buttonSetNet";
            this.buttonSetNet.Size = new System.Drawing.Size(68, 23);
            this.buttonSetNet.TabIndex = 11;
            this.buttonSetNet.Text = "设置";
            this.buttonSetNet.UseVisualStyleBackColor = true;
            this.buttonSetNet.Click += new System.EventHandler(this.buttonSetNet_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 193);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "DNS:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "默认网关：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "子网掩码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "自动获取：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxPsw);
            this.groupBox1.Controls.Add(this.textBoxServerAddr);
            this.groupBox1.Controls.Add(this.buttonSetServer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(102, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(273, 157);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "后台配置";
            // 
            // textBoxPsw
            // 
            this.textBoxPsw.Location = new System.Drawing.Point(81, 91);
            this.textBoxPsw.Name = "textBoxPsw";
            this.textBoxPsw.Size = new System.Drawing.Size(156, 21);
            this.textBoxPsw.TabIndex = 10;
            // 
            // textBoxServerAddr
            // 
            this.textBoxServerAddr.Location = new System.Drawing.Point(81, 53);
            this.textBoxServerAddr.Name = "textBoxServerAddr";
            this.textBoxServerAddr.Size = new System.Drawing.Size(156, 21);
            this.textBoxServerAddr.TabIndex = 9;
            // 
            // buttonSetServer
            // 
            this.buttonSetServer.Location = new System.Drawing.Point(199, 128);
            this.buttonSetServer.Name = "buttonSetServer";
            this.buttonSetServer.Size = new System.Drawing.Size(68, 23);
            this.buttonSetServer.TabIndex = 8;
            this.buttonSetServer.Text = "设置";
            this.buttonSetServer.UseVisualStyleBackColor = true;
            this.buttonSetServer.Click += new System.EventHandler(this.buttonSetServer_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "服器地址：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "密码：";
            // 
            // tabPageBurn
            // 
            this.tabPageBurn.Controls.Add(this.groupBox4);
            this.tabPageBurn.Controls.Add(this.groupBox3);
            this.tabPageBurn.Controls.Add(this.buttonReset);
            this.tabPageBurn.Controls.Add(this.textBoxBurnLog);
            this.tabPageBurn.Location = new System.Drawing.Point(4, 22);
            this.tabPageBurn.Name = "tabPageBurn";
            this.tabPageBurn.Size = new System.Drawing.Size(461, 738);
            this.tabPageBurn.TabIndex = 2;
            this.tabPageBurn.Text = "老化测试";
            this.tabPageBurn.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonOpenAutoScreen);
            this.groupBox4.Controls.Add(this.bnTestScreen);
            this.groupBox4.Controls.Add(this.bntestSensor0);
            this.groupBox4.Controls.Add(this.bnTestCloseDoor);
            this.groupBox4.Controls.Add(this.bnTestDoorOpen);
            this.groupBox4.Location = new System.Drawing.Point(13, 131);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(468, 127);
            this.groupBox4.TabIndex = 26;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "手动";
            // 
            // buttonOpenAutoScreen
            // 
            this.buttonOpenAutoScreen.Location = new System.Drawing.Point(142, 31);
            this.buttonOpenAutoScreen.Name = "buttonOpenAutoScreen";
            this.buttonOpenAutoScreen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpenAutoScreen.TabIndex = 25;
            this.buttonOpenAutoScreen.Text = "取消常亮";
            this.buttonOpenAutoScreen.UseVisualStyleBackColor = true;
            this.buttonOpenAutoScreen.Click += new System.EventHandler(this.buttonOpenAutoScreen_Click);
            // 
            // bnTestScreen
            // 
            this.bnTestScreen.Location = new System.Drawing.Point(36, 32);
            this.bnTestScreen.Name = "bnTestScreen";
            this.bnTestScreen.Size = new System.Drawing.Size(75, 23);
            this.bnTestScreen.TabIndex = 21;
            this.bnTestScreen.Text = "屏幕常亮";
            this.bnTestScreen.UseVisualStyleBackColor = true;
            this.bnTestScreen.Click += new System.EventHandler(this.bnTestScreen_Click);
            // 
            // bntestSensor0
            // 
            this.bntestSensor0.Location = new System.Drawing.Point(36, 70);
            this.bntestSensor0.Name = "bntestSensor0";
            this.bntestSensor0.Size = new System.Drawing.Size(86, 23);
            this.bntestSensor0.TabIndex = 22;
            this.bntestSensor0.Text = "Sensor切换";
            this.bntestSensor0.UseVisualStyleBackColor = true;
            this.bntestSensor0.Click += new System.EventHandler(this.bntestSensor0_Click);
            // 
            // bnTestCloseDoor
            // 
            this.bnTestCloseDoor.Location = new System.Drawing.Point(227, 70);
            this.bnTestCloseDoor.Name = "bnTestCloseDoor";
            this.bnTestCloseDoor.Size = new System.Drawing.Size(75, 23);
            this.bnTestCloseDoor.TabIndex = 24;
            this.bnTestCloseDoor.Text = "关门";
            this.bnTestCloseDoor.UseVisualStyleBackColor = true;
            this.bnTestCloseDoor.Click += new System.EventHandler(this.bnTestCloseDoor_Click_1);
            // 
            // bnTestDoorOpen
            // 
            this.bnTestDoorOpen.Location = new System.Drawing.Point(140, 70);
            this.bnTestDoorOpen.Name = "bnTestDoorOpen";
            this.bnTestDoorOpen.Size = new System.Drawing.Size(75, 23);
            this.bnTestDoorOpen.TabIndex = 23;
            this.bnTestDoorOpen.Text = "开门";
            this.bnTestDoorOpen.UseVisualStyleBackColor = true;
            this.bnTestDoorOpen.Click += new System.EventHandler(this.bnTestDoorOpen_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnBurnScreen);
            this.groupBox3.Location = new System.Drawing.Point(13, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(468, 107);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "自动化";
            // 
            // bnBurnScreen
            // 
            this.bnBurnScreen.Location = new System.Drawing.Point(34, 20);
            this.bnBurnScreen.Name = "bnBurnScreen";
            this.bnBurnScreen.Size = new System.Drawing.Size(75, 23);
            this.bnBurnScreen.TabIndex = 0;
            this.bnBurnScreen.Text = "开始";
            this.bnBurnScreen.UseVisualStyleBackColor = true;
            this.bnBurnScreen.Click += new System.EventHandler(this.bnBurnScreen_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(406, 687);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Text = "复位";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // textBoxBurnLog
            // 
            this.textBoxBurnLog.Location = new System.Drawing.Point(13, 264);
            this.textBoxBurnLog.Multiline = true;
            this.textBoxBurnLog.Name = "textBoxBurnLog";
            this.textBoxBurnLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBurnLog.Size = new System.Drawing.Size(468, 417);
            this.textBoxBurnLog.TabIndex = 1;
            // 
            // tabPageUpgrade
            // 
            this.tabPageUpgrade.Controls.Add(this.label14);
            this.tabPageUpgrade.Controls.Add(this.textUplog);
            this.tabPageUpgrade.Controls.Add(this.bnScan);
            this.tabPageUpgrade.Controls.Add(this.textFilePath);
            this.tabPageUpgrade.Controls.Add(this.label13);
            this.tabPageUpgrade.Controls.Add(this.buttonUpdate);
            this.tabPageUpgrade.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpgrade.Name = "tabPageUpgrade";
            this.tabPageUpgrade.Size = new System.Drawing.Size(461, 738);
            this.tabPageUpgrade.TabIndex = 3;
            this.tabPageUpgrade.Text = "升级";
            this.tabPageUpgrade.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(28, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "升级详情：";
            // 
            // textUplog
            // 
            this.textUplog.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textUplog.ForeColor = System.Drawing.Color.SlateGray;
            this.textUplog.HideSelection = false;
            this.textUplog.Location = new System.Drawing.Point(87, 185);
            this.textUplog.Multiline = true;
            this.textUplog.Name = "textUplog";
            this.textUplog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textUplog.Size = new System.Drawing.Size(336, 459);
            this.textUplog.TabIndex = 11;
            // 
            // bnScan
            // 
            this.bnScan.Location = new System.Drawing.Point(88, 81);
            this.bnScan.Name = "bnScan";
            this.bnScan.Size = new System.Drawing.Size(75, 23);
            this.bnScan.TabIndex = 3;
            this.bnScan.Text = "浏览";
            this.bnScan.UseVisualStyleBackColor = true;
            this.bnScan.Click += new System.EventHandler(this.bnScan_Click);
            // 
            // textFilePath
            // 
            this.textFilePath.Location = new System.Drawing.Point(87, 40);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new System.Drawing.Size(336, 21);
            this.textFilePath.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(34, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 12);
            this.label13.TabIndex = 1;
            this.label13.Text = "文件名:";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(171, 82);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 0;
            this.buttonUpdate.Text = "升级";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // tabPageDeviceID
            // 
            this.tabPageDeviceID.Controls.Add(this.groupBox6);
            this.tabPageDeviceID.Controls.Add(this.groupBox5);
            this.tabPageDeviceID.Location = new System.Drawing.Point(4, 22);
            this.tabPageDeviceID.Name = "tabPageDeviceID";
            this.tabPageDeviceID.Size = new System.Drawing.Size(461, 738);
            this.tabPageDeviceID.TabIndex = 5;
            this.tabPageDeviceID.Text = "修改设备ID";
            this.tabPageDeviceID.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textUpdateDeviceIDList);
            this.groupBox6.Controls.Add(this.bnRecover);
            this.groupBox6.Controls.Add(this.bnWrite2Device);
            this.groupBox6.Controls.Add(this.bnLoadKeyFile);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.textOldSerial);
            this.groupBox6.Controls.Add(this.bnGetSerial);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.textNewSerial);
            this.groupBox6.Location = new System.Drawing.Point(42, 14);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(439, 430);
            this.groupBox6.TabIndex = 29;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "获取新序列号";
            // 
            // textUpdateDeviceIDList
            // 
            this.textUpdateDeviceIDList.Location = new System.Drawing.Point(31, 84);
            this.textUpdateDeviceIDList.Multiline = true;
            this.textUpdateDeviceIDList.Name = "textUpdateDeviceIDList";
            this.textUpdateDeviceIDList.Size = new System.Drawing.Size(361, 244);
            this.textUpdateDeviceIDList.TabIndex = 31;
            // 
            // bnRecover
            // 
            this.bnRecover.Location = new System.Drawing.Point(146, 39);
            this.bnRecover.Name = "bnRecover";
            this.bnRecover.Size = new System.Drawing.Size(111, 23);
            this.bnRecover.TabIndex = 30;
            this.bnRecover.Text = "还原";
            this.bnRecover.UseVisualStyleBackColor = true;
            this.bnRecover.Click += new System.EventHandler(this.bnRecover_Click);
            // 
            // bnWrite2Device
            // 
            this.bnWrite2Device.Location = new System.Drawing.Point(276, 39);
            this.bnWrite2Device.Name = "bnWrite2Device";
            this.bnWrite2Device.Size = new System.Drawing.Size(109, 23);
            this.bnWrite2Device.TabIndex = 29;
            this.bnWrite2Device.Text = "修改设备ID";
            this.bnWrite2Device.UseVisualStyleBackColor = true;
            this.bnWrite2Device.Click += new System.EventHandler(this.bnWrite2Device_Click);
            // 
            // bnLoadKeyFile
            // 
            this.bnLoadKeyFile.Location = new System.Drawing.Point(31, 39);
            this.bnLoadKeyFile.Name = "bnLoadKeyFile";
            this.bnLoadKeyFile.Size = new System.Drawing.Size(109, 23);
            this.bnLoadKeyFile.TabIndex = 28;
            this.bnLoadKeyFile.Text = "加载密匙文件";
            this.bnLoadKeyFile.UseVisualStyleBackColor = true;
            this.bnLoadKeyFile.Click += new System.EventHandler(this.bnLoadKeyFile_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(36, 355);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "序列号:";
            this.label8.Visible = false;
            // 
            // textOldSerial
            // 
            this.textOldSerial.Location = new System.Drawing.Point(113, 348);
            this.textOldSerial.Name = "textOldSerial";
            this.textOldSerial.ReadOnly = true;
            this.textOldSerial.Size = new System.Drawing.Size(156, 21);
            this.textOldSerial.TabIndex = 20;
            this.textOldSerial.Visible = false;
            // 
            // bnGetSerial
            // 
            this.bnGetSerial.Location = new System.Drawing.Point(296, 386);
            this.bnGetSerial.Name = "bnGetSerial";
            this.bnGetSerial.Size = new System.Drawing.Size(75, 23);
            this.bnGetSerial.TabIndex = 25;
            this.bnGetSerial.Text = "获取";
            this.bnGetSerial.UseVisualStyleBackColor = true;
            this.bnGetSerial.Visible = false;
            this.bnGetSerial.Click += new System.EventHandler(this.bnGetSerial_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(36, 391);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "新序列号:";
            this.label9.Visible = false;
            // 
            // textNewSerial
            // 
            this.textNewSerial.Location = new System.Drawing.Point(113, 388);
            this.textNewSerial.Name = "textNewSerial";
            this.textNewSerial.ReadOnly = true;
            this.textNewSerial.Size = new System.Drawing.Size(156, 21);
            this.textNewSerial.TabIndex = 22;
            this.textNewSerial.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textKeyCode);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.textKeyUser);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.bnSaveKeyFile);
            this.groupBox5.Location = new System.Drawing.Point(42, 464);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(439, 266);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "生成加密文件";
            // 
            // textKeyCode
            // 
            this.textKeyCode.Location = new System.Drawing.Point(133, 105);
            this.textKeyCode.Name = "textKeyCode";
            this.textKeyCode.Size = new System.Drawing.Size(156, 21);
            this.textKeyCode.TabIndex = 30;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(62, 108);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 29;
            this.label12.Text = "code:";
            // 
            // textKeyUser
            // 
            this.textKeyUser.Location = new System.Drawing.Point(133, 56);
            this.textKeyUser.Name = "textKeyUser";
            this.textKeyUser.Size = new System.Drawing.Size(156, 21);
            this.textKeyUser.TabIndex = 28;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(62, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 12);
            this.label11.TabIndex = 27;
            this.label11.Text = "用户名:";
            // 
            // bnSaveKeyFile
            // 
            this.bnSaveKeyFile.Location = new System.Drawing.Point(133, 218);
            this.bnSaveKeyFile.Name = "bnSaveKeyFile";
            this.bnSaveKeyFile.Size = new System.Drawing.Size(124, 23);
            this.bnSaveKeyFile.TabIndex = 26;
            this.bnSaveKeyFile.Text = "生成加密文件";
            this.bnSaveKeyFile.UseVisualStyleBackColor = true;
            this.bnSaveKeyFile.Click += new System.EventHandler(this.bnSaveKeyFile_Click);
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Controls.Add(this.textBoxDeviceID);
            this.tabPagePrint.Controls.Add(this.label15);
            this.tabPagePrint.Controls.Add(this.bnImportPrintModel);
            this.tabPagePrint.Controls.Add(this.textModelPath);
            this.tabPagePrint.Controls.Add(this.label17);
            this.tabPagePrint.Controls.Add(this.bnRefesh);
            this.tabPagePrint.Controls.Add(this.combPrintDevice);
            this.tabPagePrint.Controls.Add(this.label10);
            this.tabPagePrint.Controls.Add(this.bnPrint);
            this.tabPagePrint.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrint.Name = "tabPagePrint";
            this.tabPagePrint.Size = new System.Drawing.Size(461, 738);
            this.tabPagePrint.TabIndex = 6;
            this.tabPagePrint.Text = "标签打印";
            this.tabPagePrint.UseVisualStyleBackColor = true;
            // 
            // textBoxDeviceID
            // 
            this.textBoxDeviceID.Location = new System.Drawing.Point(100, 114);
            this.textBoxDeviceID.Name = "textBoxDeviceID";
            this.textBoxDeviceID.Size = new System.Drawing.Size(236, 21);
            this.textBoxDeviceID.TabIndex = 41;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(21, 117);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 40;
            this.label15.Text = "打印设备ID:";
            // 
            // bnImportPrintModel
            // 
            this.bnImportPrintModel.Location = new System.Drawing.Point(352, 28);
            this.bnImportPrintModel.Name = "bnImportPrintModel";
            this.bnImportPrintModel.Size = new System.Drawing.Size(75, 23);
            this.bnImportPrintModel.TabIndex = 39;
            this.bnImportPrintModel.Text = "导入";
            this.bnImportPrintModel.UseVisualStyleBackColor = true;
            this.bnImportPrintModel.Click += new System.EventHandler(this.bnImportPrintModel_Click);
            // 
            // textModelPath
            // 
            this.textModelPath.Location = new System.Drawing.Point(100, 30);
            this.textModelPath.Name = "textModelPath";
            this.textModelPath.ReadOnly = true;
            this.textModelPath.Size = new System.Drawing.Size(236, 21);
            this.textModelPath.TabIndex = 38;
            this.textModelPath.Text = "./model.xlp";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 33);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 37;
            this.label17.Text = "打印模板:";
            // 
            // bnRefesh
            // 
            this.bnRefesh.Location = new System.Drawing.Point(352, 64);
            this.bnRefesh.Name = "bnRefesh";
            this.bnRefesh.Size = new System.Drawing.Size(76, 23);
            this.bnRefesh.TabIndex = 36;
            this.bnRefesh.Text = "刷新";
            this.bnRefesh.UseVisualStyleBackColor = true;
            this.bnRefesh.Click += new System.EventHandler(this.bnRefesh_Click);
            // 
            // combPrintDevice
            // 
            this.combPrintDevice.FormattingEnabled = true;
            this.combPrintDevice.Location = new System.Drawing.Point(100, 66);
            this.combPrintDevice.Name = "combPrintDevice";
            this.combPrintDevice.Size = new System.Drawing.Size(236, 20);
            this.combPrintDevice.TabIndex = 32;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(21, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 12);
            this.label10.TabIndex = 29;
            this.label10.Text = "打印机:";
            // 
            // bnPrint
            // 
            this.bnPrint.Location = new System.Drawing.Point(100, 170);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(75, 23);
            this.bnPrint.TabIndex = 0;
            this.bnPrint.Text = "打印";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // tabPageLight
            // 
            this.tabPageLight.Controls.Add(this.label18);
            this.tabPageLight.Controls.Add(this.textVolume);
            this.tabPageLight.Controls.Add(this.bnSetVolume);
            this.tabPageLight.Controls.Add(this.label16);
            this.tabPageLight.Controls.Add(this.textLight);
            this.tabPageLight.Controls.Add(this.bnLightSet);
            this.tabPageLight.Location = new System.Drawing.Point(4, 22);
            this.tabPageLight.Name = "tabPageLight";
            this.tabPageLight.Size = new System.Drawing.Size(461, 738);
            this.tabPageLight.TabIndex = 7;
            this.tabPageLight.Text = "个性设置";
            this.tabPageLight.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(86, 152);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 5;
            this.label18.Text = "音量：";
            // 
            // textVolume
            // 
            this.textVolume.Location = new System.Drawing.Point(157, 147);
            this.textVolume.Name = "textVolume";
            this.textVolume.Size = new System.Drawing.Size(100, 21);
            this.textVolume.TabIndex = 4;
            // 
            // bnSetVolume
            // 
            this.bnSetVolume.Location = new System.Drawing.Point(303, 147);
            this.bnSetVolume.Name = "bnSetVolume";
            this.bnSetVolume.Size = new System.Drawing.Size(75, 23);
            this.bnSetVolume.TabIndex = 3;
            this.bnSetVolume.Text = "设置";
            this.bnSetVolume.UseVisualStyleBackColor = true;
            this.bnSetVolume.Click += new System.EventHandler(this.bnSetVolume_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(86, 98);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 2;
            this.label16.Text = "屏幕亮度：";
            // 
            // textLight
            // 
            this.textLight.Location = new System.Drawing.Point(157, 93);
            this.textLight.Name = "textLight";
            this.textLight.Size = new System.Drawing.Size(100, 21);
            this.textLight.TabIndex = 1;
            // 
            // bnLightSet
            // 
            this.bnLightSet.Location = new System.Drawing.Point(303, 93);
            this.bnLightSet.Name = "bnLightSet";
            this.bnLightSet.Size = new System.Drawing.Size(75, 23);
            this.bnLightSet.TabIndex = 0;
            this.bnLightSet.Text = "设置";
            this.bnLightSet.UseVisualStyleBackColor = true;
            this.bnLightSet.Click += new System.EventHandler(this.bnLightSet_Click);
            // 
            // tabPageQiye
            // 
            this.tabPageQiye.Controls.Add(this.button1);
            this.tabPageQiye.Controls.Add(this.bnClearSet);
            this.tabPageQiye.Controls.Add(this.textBoxDeviceSerial);
            this.tabPageQiye.Controls.Add(this.label21);
            this.tabPageQiye.Controls.Add(this.txQRURL);
            this.tabPageQiye.Controls.Add(this.label19);
            this.tabPageQiye.Controls.Add(this.txSecreteNo);
            this.tabPageQiye.Controls.Add(this.label20);
            this.tabPageQiye.Controls.Add(this.BnSet);
            this.tabPageQiye.Location = new System.Drawing.Point(4, 22);
            this.tabPageQiye.Name = "tabPageQiye";
            this.tabPageQiye.Size = new System.Drawing.Size(461, 738);
            this.tabPageQiye.TabIndex = 8;
            this.tabPageQiye.Text = "企业微信";
            this.tabPageQiye.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(127, 330);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 24;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.BnQRSet_Click);
            // 
            // bnClearSet
            // 
            this.bnClearSet.Location = new System.Drawing.Point(251, 185);
            this.bnClearSet.Name = "bnClearSet";
            this.bnClearSet.Size = new System.Drawing.Size(75, 23);
            this.bnClearSet.TabIndex = 23;
            this.bnClearSet.Text = "清空配置";
            this.bnClearSet.UseVisualStyleBackColor = true;
            this.bnClearSet.Click += new System.EventHandler(this.bnClearSet_Click);
            // 
            // textBoxDeviceSerial
            // 
            this.textBoxDeviceSerial.Location = new System.Drawing.Point(140, 49);
            this.textBoxDeviceSerial.Name = "textBoxDeviceSerial";
            this.textBoxDeviceSerial.Size = new System.Drawing.Size(200, 21);
            this.textBoxDeviceSerial.TabIndex = 22;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(37, 52);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 12);
            this.label21.TabIndex = 21;
            this.label21.Text = "设备ID:";
            // 
            // txQRURL
            // 
            this.txQRURL.Location = new System.Drawing.Point(140, 134);
            this.txQRURL.Name = "txQRURL";
            this.txQRURL.Size = new System.Drawing.Size(200, 21);
            this.txQRURL.TabIndex = 20;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 137);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 12);
            this.label19.TabIndex = 19;
            this.label19.Text = "二维码URL数据:";
            // 
            // txSecreteNo
            // 
            this.txSecreteNo.Location = new System.Drawing.Point(140, 91);
            this.txSecreteNo.Name = "txSecreteNo";
            this.txSecreteNo.Size = new System.Drawing.Size(200, 21);
            this.txSecreteNo.TabIndex = 17;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(37, 94);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 16;
            this.label20.Text = "SecreteNo:";
            // 
            // BnSet
            // 
            this.BnSet.Location = new System.Drawing.Point(140, 185);
            this.BnSet.Name = "BnSet";
            this.BnSet.Size = new System.Drawing.Size(75, 23);
            this.BnSet.TabIndex = 15;
            this.BnSet.Text = "设置";
            this.BnSet.UseVisualStyleBackColor = true;
            this.BnSet.Click += new System.EventHandler(this.BnSet_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txDeviceLog);
            this.tabPage2.Controls.Add(this.bnGetDeviceLog);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(461, 738);
            this.tabPage2.TabIndex = 9;
            this.tabPage2.Text = "设备日志";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txDeviceLog
            // 
            this.txDeviceLog.Location = new System.Drawing.Point(35, 85);
            this.txDeviceLog.Multiline = true;
            this.txDeviceLog.Name = "txDeviceLog";
            this.txDeviceLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txDeviceLog.Size = new System.Drawing.Size(393, 618);
            this.txDeviceLog.TabIndex = 1;
            // 
            // bnGetDeviceLog
            // 
            this.bnGetDeviceLog.Location = new System.Drawing.Point(35, 20);
            this.bnGetDeviceLog.Name = "bnGetDeviceLog";
            this.bnGetDeviceLog.Size = new System.Drawing.Size(75, 23);
            this.bnGetDeviceLog.TabIndex = 0;
            this.bnGetDeviceLog.Text = "获取";
            this.bnGetDeviceLog.UseVisualStyleBackColor = true;
            this.bnGetDeviceLog.Click += new System.EventHandler(this.bnGetDeviceLog_Click);
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(344, 582);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(48, 16);
            this.checkBoxAll.TabIndex = 5;
            this.checkBoxAll.Text = "全选";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxLog.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxLog.ForeColor = System.Drawing.Color.SlateGray;
            this.textBoxLog.Location = new System.Drawing.Point(3, 607);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(618, 128);
            this.textBoxLog.TabIndex = 10;
            // 
            // BnSearchDevice
            // 
            this.BnSearchDevice.Location = new System.Drawing.Point(411, 579);
            this.BnSearchDevice.Name = "BnSearchDevice";
            this.BnSearchDevice.Size = new System.Drawing.Size(89, 23);
            this.BnSearchDevice.TabIndex = 1;
            this.BnSearchDevice.Text = "刷新列表";
            this.BnSearchDevice.UseVisualStyleBackColor = true;
            this.BnSearchDevice.Click += new System.EventHandler(this.BnSearchDevice_Click);
            // 
            // deviceListview
            // 
            this.deviceListview.CheckBoxes = true;
            this.deviceListview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.deviceID,
            this.columnDescrip,
            this.columnHeaderHardWare,
            this.columIP,
            this.columServer,
            this.columnpsw,
            this.columnChangeID});
            this.deviceListview.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceListview.FullRowSelect = true;
            this.deviceListview.HideSelection = false;
            this.deviceListview.Location = new System.Drawing.Point(3, 3);
            this.deviceListview.Name = "deviceListview";
            this.deviceListview.Size = new System.Drawing.Size(618, 573);
            this.deviceListview.TabIndex = 0;
            this.deviceListview.UseCompatibleStateImageBehavior = false;
            this.deviceListview.View = System.Windows.Forms.View.Details;
            this.deviceListview.SelectedIndexChanged += new System.EventHandler(this.deviceListview_SelectedIndexChanged);
            // 
            // deviceID
            // 
            this.deviceID.Text = "设备ID";
            this.deviceID.Width = 124;
            // 
            // columnDescrip
            // 
            this.columnDescrip.Text = "描述";
            this.columnDescrip.Width = 200;
            // 
            // columnHeaderHardWare
            // 
            this.columnHeaderHardWare.Text = "设备类型";
            // 
            // columIP
            // 
            this.columIP.Text = "IP";
            // 
            // columServer
            // 
            this.columServer.Text = "服务地址";
            // 
            // columnpsw
            // 
            this.columnpsw.Text = "密码";
            // 
            // columnChangeID
            // 
            this.columnChangeID.Text = "能否修改ID";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(632, 764);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBoxLog);
            this.tabPage1.Controls.Add(this.deviceListview);
            this.tabPage1.Controls.Add(this.BnSearchDevice);
            this.tabPage1.Controls.Add(this.checkBoxAll);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(624, 738);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "设备信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.bnGetCardID);
            this.tabPage3.Controls.Add(this.bnSetCardID);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.txDelNo);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.txAddNo);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(461, 738);
            this.tabPage3.TabIndex = 10;
            this.tabPage3.Text = "卡号设置";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txAddNo
            // 
            this.txAddNo.Location = new System.Drawing.Point(167, 57);
            this.txAddNo.Name = "txAddNo";
            this.txAddNo.Size = new System.Drawing.Size(197, 21);
            this.txAddNo.TabIndex = 0;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(92, 60);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 1;
            this.label22.Text = "addNo:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(92, 113);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 3;
            this.label23.Text = "delNo:";
            // 
            // txDelNo
            // 
            this.txDelNo.Location = new System.Drawing.Point(167, 110);
            this.txDelNo.Name = "txDelNo";
            this.txDelNo.Size = new System.Drawing.Size(197, 21);
            this.txDelNo.TabIndex = 2;
            // 
            // bnSetCardID
            // 
            this.bnSetCardID.Location = new System.Drawing.Point(94, 190);
            this.bnSetCardID.Name = "bnSetCardID";
            this.bnSetCardID.Size = new System.Drawing.Size(103, 26);
            this.bnSetCardID.TabIndex = 4;
            this.bnSetCardID.Text = "set card id";
            this.bnSetCardID.UseVisualStyleBackColor = true;
            this.bnSetCardID.Click += new System.EventHandler(this.bnSetCardID_Click);
            // 
            // bnGetCardID
            // 
            this.bnGetCardID.Location = new System.Drawing.Point(258, 191);
            this.bnGetCardID.Name = "bnGetCardID";
            this.bnGetCardID.Size = new System.Drawing.Size(119, 23);
            this.bnGetCardID.TabIndex = 5;
            this.bnGetCardID.Text = "get card id";
            this.bnGetCardID.UseVisualStyleBackColor = true;
            this.bnGetCardID.Click += new System.EventHandler(this.bnGetCardID_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1101, 764);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tabMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Managementtool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabMain.ResumeLayout(false);
            this.tabPageXMDeviceList.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageBurn.ResumeLayout(false);
            this.tabPageBurn.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabPageUpgrade.ResumeLayout(false);
            this.tabPageUpgrade.PerformLayout();
            this.tabPageDeviceID.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPagePrint.ResumeLayout(false);
            this.tabPagePrint.PerformLayout();
            this.tabPageLight.ResumeLayout(false);
            this.tabPageLight.PerformLayout();
            this.tabPageQiye.ResumeLayout(false);
            this.tabPageQiye.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPageXMDeviceList;
        private System.Windows.Forms.ListView deviceListview;
        private System.Windows.Forms.Button BnSearchDevice;
        private System.Windows.Forms.ColumnHeader deviceID;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonSetServer;
        private System.Windows.Forms.Button buttonSetNet;
        private System.Windows.Forms.TextBox textBoxDNS;
        private System.Windows.Forms.TextBox textBoxGateway;
        private System.Windows.Forms.TextBox textBoxMask;
        private System.Windows.Forms.TextBox textBoxPsw;
        private System.Windows.Forms.TextBox textBoxServerAddr;
        private System.Windows.Forms.CheckBox checkBoxAuto;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPageBurn;
        private System.Windows.Forms.TabPage tabPageUpgrade;
        private System.Windows.Forms.ColumnHeader columnDescrip;
        private System.Windows.Forms.ColumnHeader columnHeaderHardWare;
        private System.Windows.Forms.ColumnHeader columIP;
        private System.Windows.Forms.ColumnHeader columServer;
        private System.Windows.Forms.Button bnBurnScreen;
        private System.Windows.Forms.TextBox textBoxBurnLog;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button bnTestCloseDoor;
        private System.Windows.Forms.Button bnTestDoorOpen;
        private System.Windows.Forms.Button bntestSensor0;
        private System.Windows.Forms.Button bnTestScreen;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button bnClearLog;
        private System.Windows.Forms.Button buttonOpenAutoScreen;
        private System.Windows.Forms.TabPage tabPageDeviceID;
        private System.Windows.Forms.TextBox textNewSerial;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textOldSerial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button bnGetSerial;
        private System.Windows.Forms.Button bnSaveKeyFile;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textKeyCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textKeyUser;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button bnLoadKeyFile;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button bnWrite2Device;
        private System.Windows.Forms.Button bnRecover;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button bnScan;
        private System.Windows.Forms.TextBox textFilePath;
        private System.Windows.Forms.TextBox textUplog;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabPagePrint;
        private System.Windows.Forms.Button bnPrint;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox combPrintDevice;
        private System.Windows.Forms.Button bnRefesh;
        private System.Windows.Forms.TextBox textModelPath;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button bnImportPrintModel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxDeviceID;
        private System.Windows.Forms.ColumnHeader columnpsw;
        private System.Windows.Forms.TextBox textUpdateDeviceIDList;
        private System.Windows.Forms.TabPage tabPageLight;
        private System.Windows.Forms.Button bnLightSet;
        private System.Windows.Forms.TextBox textLight;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textVolume;
        private System.Windows.Forms.Button bnSetVolume;
        private System.Windows.Forms.TabPage tabPageQiye;
        private System.Windows.Forms.TextBox txQRURL;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txSecreteNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button BnSet;
        private System.Windows.Forms.TextBox textBoxDeviceSerial;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ColumnHeader columnChangeID;
        private System.Windows.Forms.Button bnClearSet;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button bnGetDeviceLog;
        private System.Windows.Forms.TextBox txDeviceLog;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txAddNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txDelNo;
        private System.Windows.Forms.Button bnSetCardID;
        private System.Windows.Forms.Button bnGetCardID;
    }
}
