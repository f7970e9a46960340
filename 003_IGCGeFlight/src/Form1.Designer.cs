namespace IGCGeFlight
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.WebBrowser googlePluginBrowser;
        private System.Windows.Forms.TabControl tabControlLayers;
        private System.Windows.Forms.TabPage tabPageTemp;
        public System.Windows.Forms.TreeView tvGooTemp;
        private System.Windows.Forms.TabPage tabPageLay;
        public System.Windows.Forms.TreeView tvGooLay;
        private System.Windows.Forms.TabPage tabPageMy;
        public System.Windows.Forms.TreeView tvGooMy;
        private System.Windows.Forms.TabPage tabPageFavs;
        public System.Windows.Forms.TreeView tvGooFavs;
        private System.Windows.Forms.Panel panelAnno;
        public System.Windows.Forms.WebBrowser webAnnotated;
        public System.Windows.Forms.Panel panelAnnoLeft;
        private System.Windows.Forms.Button buttonPanels;
        private System.Windows.Forms.Label labelKeys;
        private System.Windows.Forms.Label labelDiagramm;
        public System.Windows.Forms.Button btLayers;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button PlayButton;
        private System.Windows.Forms.Button ResetButton;
        public System.Windows.Forms.Button buttonGoto;
        public System.Windows.Forms.TrackBar trackBarTime;
        public System.Windows.Forms.Panel panelTime;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelSpeed;
        public System.Windows.Forms.NumericUpDown speedUpDown3;
        public System.Windows.Forms.ComboBox comboSkip;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel gaugePanel;
        private AGaugeApp.AGauge aGaugeVario;
        private AGaugeApp.AGauge aGaugeVelo;
        private System.Windows.Forms.Label labelVarioUnit;
        private System.Windows.Forms.Label labelVeloUnit;
        private System.Windows.Forms.Label labelAlt;
        private System.Windows.Forms.Label labelLD;
        private System.Windows.Forms.GroupBox groupBoxView;
        private System.Windows.Forms.Label labelTilt;
        public System.Windows.Forms.TrackBar trackBarTilt;
        private System.Windows.Forms.Label labelView;
        public System.Windows.Forms.TrackBar trackBarView;
        private System.Windows.Forms.Label labelAltOffset;
        public System.Windows.Forms.NumericUpDown numericAltOffset;
        public System.Windows.Forms.CheckBox checkBoxBanking;
        private System.Windows.Forms.Label labelCamSpeed;
        public System.Windows.Forms.NumericUpDown numericCamSpeed;
        private System.Windows.Forms.Button buttonFlight;
        private System.Windows.Forms.Button buttonOverview;
        private System.Windows.Forms.Button buttonPath;
        private System.Windows.Forms.Button buttonInfo;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.Label labelFrames;
        public System.Windows.Forms.NumericUpDown numericFrames;
        private System.Windows.Forms.Label labelUTC;
        public System.Windows.Forms.NumericUpDown numericUTC;
        private System.Windows.Forms.Label labelENL;
        public System.Windows.Forms.NumericUpDown numericENL;
        private System.Windows.Forms.Label labelTherm;
        public System.Windows.Forms.NumericUpDown numericTherm;
        private System.Windows.Forms.Label labelRelaxTime;
        public System.Windows.Forms.NumericUpDown numericRelaxTime;
        private System.Windows.Forms.Label labelZoomSec;
        public System.Windows.Forms.NumericUpDown numericZoomSec;
        public System.Windows.Forms.CheckBox checkGauge;
        public System.Windows.Forms.CheckBox checkPressure;
        public System.Windows.Forms.CheckBox checkTec;
        public System.Windows.Forms.CheckBox checkComments;
        public System.Windows.Forms.CheckBox checkOptimize;
        public System.Windows.Forms.CheckBox checkLayers;
        public System.Windows.Forms.CheckBox checkDebug;
        public System.Windows.Forms.CheckBox checkSerial;
        private System.Windows.Forms.ComboBox comboSerial;
        private System.Windows.Forms.Label labelSerial;
        public System.Windows.Forms.ComboBox comboBoxUnits;
        public System.Windows.Forms.ComboBox comboBoxVeloType;
        public System.Windows.Forms.ComboBox comboBoxGoogleEarth;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Button buttonMoreOptions;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerSerial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.googlePluginBrowser = new System.Windows.Forms.WebBrowser();
            this.tabControlLayers = new System.Windows.Forms.TabControl();
            this.tabPageTemp = new System.Windows.Forms.TabPage();
            this.tvGooTemp = new System.Windows.Forms.TreeView();
            this.tabPageLay = new System.Windows.Forms.TabPage();
            this.tvGooLay = new System.Windows.Forms.TreeView();
            this.tabPageMy = new System.Windows.Forms.TabPage();
            this.tvGooMy = new System.Windows.Forms.TreeView();
            this.tabPageFavs = new System.Windows.Forms.TabPage();
            this.tvGooFavs = new System.Windows.Forms.TreeView();
            this.panelAnno = new System.Windows.Forms.Panel();
            this.webAnnotated = new System.Windows.Forms.WebBrowser();
            this.panelAnnoLeft = new System.Windows.Forms.Panel();
            this.buttonPanels = new System.Windows.Forms.Button();
            this.labelKeys = new System.Windows.Forms.Label();
            this.labelDiagramm = new System.Windows.Forms.Label();
            this.btLayers = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PlayButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.buttonGoto = new System.Windows.Forms.Button();
            this.trackBarTime = new System.Windows.Forms.TrackBar();
            this.panelTime = new System.Windows.Forms.Panel();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.speedUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.comboSkip = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gaugePanel = new System.Windows.Forms.Panel();
            this.aGaugeVario = new AGaugeApp.AGauge();
            this.aGaugeVelo = new AGaugeApp.AGauge();
            this.labelVarioUnit = new System.Windows.Forms.Label();
            this.labelVeloUnit = new System.Windows.Forms.Label();
            this.labelAlt = new System.Windows.Forms.Label();
            this.labelLD = new System.Windows.Forms.Label();
            this.groupBoxView = new System.Windows.Forms.GroupBox();
            this.labelTilt = new System.Windows.Forms.Label();
            this.trackBarTilt = new System.Windows.Forms.TrackBar();
            this.labelView = new System.Windows.Forms.Label();
            this.trackBarView = new System.Windows.Forms.TrackBar();
            this.labelAltOffset = new System.Windows.Forms.Label();
            this.numericAltOffset = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBanking = new System.Windows.Forms.CheckBox();
            this.labelCamSpeed = new System.Windows.Forms.Label();
            this.numericCamSpeed = new System.Windows.Forms.NumericUpDown();
            this.buttonFlight = new System.Windows.Forms.Button();
            this.buttonOverview = new System.Windows.Forms.Button();
            this.buttonPath = new System.Windows.Forms.Button();
            this.buttonInfo = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.labelFrames = new System.Windows.Forms.Label();
            this.numericFrames = new System.Windows.Forms.NumericUpDown();
            this.labelUTC = new System.Windows.Forms.Label();
            this.numericUTC = new System.Windows.Forms.NumericUpDown();
            this.labelENL = new System.Windows.Forms.Label();
            this.numericENL = new System.Windows.Forms.NumericUpDown();
            this.labelTherm = new System.Windows.Forms.Label();
            this.numericTherm = new System.Windows.Forms.NumericUpDown();
            this.labelRelaxTime = new System.Windows.Forms.Label();
            this.numericRelaxTime = new System.Windows.Forms.NumericUpDown();
            this.labelZoomSec = new System.Windows.Forms.Label();
            this.numericZoomSec = new System.Windows.Forms.NumericUpDown();
            this.checkGauge = new System.Windows.Forms.CheckBox();
            this.checkPressure = new System.Windows.Forms.CheckBox();
            this.checkTec = new System.Windows.Forms.CheckBox();
            this.checkComments = new System.Windows.Forms.CheckBox();
            this.checkOptimize = new System.Windows.Forms.CheckBox();
            this.checkLayers = new System.Windows.Forms.CheckBox();
            this.checkDebug = new System.Windows.Forms.CheckBox();
            this.checkSerial = new System.Windows.Forms.CheckBox();
            this.comboSerial = new System.Windows.Forms.ComboBox();
            this.labelSerial = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxVeloType = new System.Windows.Forms.ComboBox();
            this.comboBoxGoogleEarth = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.buttonMoreOptions = new System.Windows.Forms.Button();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerSerial = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Size = new System.Drawing.Size(1100, 736);
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.Panel1.AutoScroll = true;
            this.Controls.Add(this.splitContainer1);
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // googlePluginBrowser
            // 
            this.googlePluginBrowser.Name = "googlePluginBrowser";
            this.googlePluginBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.googlePluginBrowser.Visible = false;
            this.panel1.Controls.Add(this.googlePluginBrowser);
            // 
            // tabControlLayers
            // 
            this.tabControlLayers.Name = "tabControlLayers";
            this.tabControlLayers.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlLayers.Size = new System.Drawing.Size(230, 400);
            this.tabControlLayers.Visible = false;
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLayers);
            // 
            // tabPageTemp
            // 
            this.tabPageTemp.Name = "tabPageTemp";
            this.tabPageTemp.Text = "Temporary";
            this.tabControlLayers.Controls.Add(this.tabPageTemp);
            // 
            // tvGooTemp
            // 
            this.tvGooTemp.Name = "tvGooTemp";
            this.tvGooTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGooTemp.CheckBoxes = true;
            this.tvGooTemp.Tag = "TEMP";
            this.tvGooTemp.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.tvGooTemp.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.tabPageTemp.Controls.Add(this.tvGooTemp);
            // 
            // tabPageLay
            // 
            this.tabPageLay.Name = "tabPageLay";
            this.tabPageLay.Text = "Layers";
            this.tabControlLayers.Controls.Add(this.tabPageLay);
            // 
            // tvGooLay
            // 
            this.tvGooLay.Name = "tvGooLay";
            this.tvGooLay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGooLay.CheckBoxes = true;
            this.tvGooLay.Tag = "DB";
            this.tvGooLay.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.tvGooLay.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.tabPageLay.Controls.Add(this.tvGooLay);
            // 
            // tabPageMy
            // 
            this.tabPageMy.Name = "tabPageMy";
            this.tabPageMy.Text = "My Places";
            this.tabControlLayers.Controls.Add(this.tabPageMy);
            // 
            // tvGooMy
            // 
            this.tvGooMy.Name = "tvGooMy";
            this.tvGooMy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGooMy.CheckBoxes = true;
            this.tvGooMy.Tag = "MY";
            this.tvGooMy.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.tvGooMy.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.tabPageMy.Controls.Add(this.tvGooMy);
            // 
            // tabPageFavs
            // 
            this.tabPageFavs.Name = "tabPageFavs";
            this.tabPageFavs.Text = "Favorites";
            this.tabControlLayers.Controls.Add(this.tabPageFavs);
            // 
            // tvGooFavs
            // 
            this.tvGooFavs.Name = "tvGooFavs";
            this.tvGooFavs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGooFavs.CheckBoxes = true;
            this.tvGooFavs.Tag = "FAVS";
            this.tvGooFavs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.tvGooFavs.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.tabPageFavs.Controls.Add(this.tvGooFavs);
            // 
            // panelAnno
            // 
            this.panelAnno.Name = "panelAnno";
            this.panelAnno.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAnno.Size = new System.Drawing.Size(800, 220);
            this.panelAnno.Visible = false;
            this.splitContainer1.Panel2.Controls.Add(this.panelAnno);
            // 
            // webAnnotated
            // 
            this.webAnnotated.Name = "webAnnotated";
            this.webAnnotated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webAnnotated.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webAnnotated_Navigating);
            this.panelAnno.Controls.Add(this.webAnnotated);
            // 
            // panelAnnoLeft
            // 
            this.panelAnnoLeft.Name = "panelAnnoLeft";
            this.panelAnnoLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAnnoLeft.Size = new System.Drawing.Size(180, 220);
            this.panelAnnoLeft.Visible = false;
            this.panelAnno.Controls.Add(this.panelAnnoLeft);
            // 
            // buttonPanels
            // 
            this.buttonPanels.Name = "buttonPanels";
            this.buttonPanels.Location = new System.Drawing.Point(4, 4);
            this.buttonPanels.Size = new System.Drawing.Size(30, 24);
            this.buttonPanels.Image = global::IGCGeFlight.Properties.Resources.panels;
            this.buttonPanels.Click += new System.EventHandler(this.buttonPanels_Click);
            this.splitContainer1.Panel1.Controls.Add(this.buttonPanels);
            // 
            // labelKeys
            // 
            this.labelKeys.Name = "labelKeys";
            this.labelKeys.Location = new System.Drawing.Point(38, 4);
            this.labelKeys.Size = new System.Drawing.Size(30, 24);
            this.labelKeys.Image = global::IGCGeFlight.Properties.Resources.keys;
            this.labelKeys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Panel1.Controls.Add(this.labelKeys);
            // 
            // labelDiagramm
            // 
            this.labelDiagramm.Name = "labelDiagramm";
            this.labelDiagramm.Location = new System.Drawing.Point(72, 4);
            this.labelDiagramm.Size = new System.Drawing.Size(80, 24);
            this.labelDiagramm.Text = "Diagram";
            this.labelDiagramm.Image = global::IGCGeFlight.Properties.Resources.diag;
            this.labelDiagramm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDiagramm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDiagramm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDiagramm.Click += new System.EventHandler(this.labelDiagramm_Click);
            this.splitContainer1.Panel1.Controls.Add(this.labelDiagramm);
            // 
            // btLayers
            // 
            this.btLayers.Name = "btLayers";
            this.btLayers.Location = new System.Drawing.Point(156, 4);
            this.btLayers.Size = new System.Drawing.Size(88, 24);
            this.btLayers.Text = "Layers";
            this.btLayers.Enabled = false;
            this.btLayers.Click += new System.EventHandler(this.btLayers_Click);
            this.splitContainer1.Panel1.Controls.Add(this.btLayers);
            // 
            // groupBox2
            // 
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(4, 32);
            this.groupBox2.Size = new System.Drawing.Size(240, 162);
            this.groupBox2.Text = "Replay";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            // 
            // PlayButton
            // 
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Location = new System.Drawing.Point(8, 18);
            this.PlayButton.Size = new System.Drawing.Size(72, 26);
            this.PlayButton.Text = "Play";
            this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            this.groupBox2.Controls.Add(this.PlayButton);
            // 
            // ResetButton
            // 
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Location = new System.Drawing.Point(84, 18);
            this.ResetButton.Size = new System.Drawing.Size(72, 26);
            this.ResetButton.Text = "Reset";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            this.groupBox2.Controls.Add(this.ResetButton);
            // 
            // buttonGoto
            // 
            this.buttonGoto.Name = "buttonGoto";
            this.buttonGoto.Location = new System.Drawing.Point(160, 18);
            this.buttonGoto.Size = new System.Drawing.Size(72, 26);
            this.buttonGoto.Text = "Goto";
            this.buttonGoto.Image = global::IGCGeFlight.Properties.Resources._goto;
            this.buttonGoto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGoto.Visible = false;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            this.groupBox2.Controls.Add(this.buttonGoto);
            // 
            // trackBarTime
            // 
            this.trackBarTime.Name = "trackBarTime";
            this.trackBarTime.Location = new System.Drawing.Point(4, 48);
            this.trackBarTime.Size = new System.Drawing.Size(232, 40);
            this.trackBarTime.Enabled = false;
            this.trackBarTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTime.Scroll += new System.EventHandler(this.trackBarTime_Scroll);
            this.groupBox2.Controls.Add(this.trackBarTime);
            // 
            // panelTime
            // 
            this.panelTime.Name = "panelTime";
            this.panelTime.Location = new System.Drawing.Point(8, 92);
            this.panelTime.Size = new System.Drawing.Size(224, 36);
            this.groupBox2.Controls.Add(this.panelTime);
            // 
            // labelTime
            // 
            this.labelTime.Name = "labelTime";
            this.labelTime.Location = new System.Drawing.Point(0, 0);
            this.labelTime.Size = new System.Drawing.Size(224, 20);
            this.labelTime.Text = "--:--:--";
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.panelTime.Controls.Add(this.labelTime);
            // 
            // labelDate
            // 
            this.labelDate.Name = "labelDate";
            this.labelDate.Location = new System.Drawing.Point(0, 20);
            this.labelDate.Size = new System.Drawing.Size(224, 16);
            this.panelTime.Controls.Add(this.labelDate);
            // 
            // labelSpeed
            // 
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Location = new System.Drawing.Point(8, 134);
            this.labelSpeed.Size = new System.Drawing.Size(42, 16);
            this.labelSpeed.Text = "Speed";
            this.groupBox2.Controls.Add(this.labelSpeed);
            // 
            // speedUpDown3
            // 
            this.speedUpDown3.Name = "speedUpDown3";
            this.speedUpDown3.Location = new System.Drawing.Point(50, 132);
            this.speedUpDown3.Size = new System.Drawing.Size(40, 20);
            this.speedUpDown3.Minimum = new decimal(1);
            this.speedUpDown3.Maximum = new decimal(16);
            this.speedUpDown3.Value = new decimal(2);
            this.groupBox2.Controls.Add(this.speedUpDown3);
            // 
            // comboSkip
            // 
            this.comboSkip.Name = "comboSkip";
            this.comboSkip.Location = new System.Drawing.Point(96, 132);
            this.comboSkip.Size = new System.Drawing.Size(136, 21);
            this.comboSkip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSkip.Items.AddRange(new object[] { "Don't skip thermals", "Skip thermals" });
            this.comboSkip.SelectedIndex = 0;
            this.comboSkip.SelectedIndexChanged += new System.EventHandler(this.comboSkip_SelectedIndexChanged);
            this.groupBox2.Controls.Add(this.comboSkip);
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(4, 198);
            this.panel2.Size = new System.Drawing.Size(240, 112);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // gaugePanel
            // 
            this.gaugePanel.Name = "gaugePanel";
            this.gaugePanel.Location = new System.Drawing.Point(32, 0);
            this.gaugePanel.Size = new System.Drawing.Size(176, 110);
            this.panel2.Controls.Add(this.gaugePanel);
            // 
            // aGaugeVario
            // 
            this.aGaugeVario.Name = "aGaugeVario";
            this.aGaugeVario.Location = new System.Drawing.Point(0, 0);
            this.aGaugeVario.Size = new System.Drawing.Size(86, 80);
            this.aGaugeVario.MinValue = -6F;
            this.aGaugeVario.MaxValue = 6F;
            this.aGaugeVario.ScaleLinesMajorStepValue = 2F;
            this.gaugePanel.Controls.Add(this.aGaugeVario);
            // 
            // aGaugeVelo
            // 
            this.aGaugeVelo.Name = "aGaugeVelo";
            this.aGaugeVelo.Location = new System.Drawing.Point(90, 0);
            this.aGaugeVelo.Size = new System.Drawing.Size(86, 80);
            this.aGaugeVelo.MinValue = 40F;
            this.aGaugeVelo.MaxValue = 200F;
            this.aGaugeVelo.Value = 40F;
            this.aGaugeVelo.ScaleLinesMajorStepValue = 40F;
            this.aGaugeVelo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 6F);
            this.gaugePanel.Controls.Add(this.aGaugeVelo);
            // 
            // labelVarioUnit
            // 
            this.labelVarioUnit.Name = "labelVarioUnit";
            this.labelVarioUnit.Location = new System.Drawing.Point(0, 80);
            this.labelVarioUnit.Size = new System.Drawing.Size(86, 14);
            this.labelVarioUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gaugePanel.Controls.Add(this.labelVarioUnit);
            // 
            // labelVeloUnit
            // 
            this.labelVeloUnit.Name = "labelVeloUnit";
            this.labelVeloUnit.Location = new System.Drawing.Point(90, 80);
            this.labelVeloUnit.Size = new System.Drawing.Size(86, 14);
            this.labelVeloUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gaugePanel.Controls.Add(this.labelVeloUnit);
            // 
            // labelAlt
            // 
            this.labelAlt.Name = "labelAlt";
            this.labelAlt.Location = new System.Drawing.Point(0, 94);
            this.labelAlt.Size = new System.Drawing.Size(86, 14);
            this.labelAlt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gaugePanel.Controls.Add(this.labelAlt);
            // 
            // labelLD
            // 
            this.labelLD.Name = "labelLD";
            this.labelLD.Location = new System.Drawing.Point(90, 94);
            this.labelLD.Size = new System.Drawing.Size(86, 14);
            this.labelLD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gaugePanel.Controls.Add(this.labelLD);
            // 
            // groupBoxView
            // 
            this.groupBoxView.Name = "groupBoxView";
            this.groupBoxView.Location = new System.Drawing.Point(4, 312);
            this.groupBoxView.Size = new System.Drawing.Size(240, 170);
            this.groupBoxView.Text = "View";
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxView);
            // 
            // labelTilt
            // 
            this.labelTilt.Name = "labelTilt";
            this.labelTilt.Location = new System.Drawing.Point(8, 22);
            this.labelTilt.Size = new System.Drawing.Size(44, 16);
            this.labelTilt.Text = "Tilt";
            this.groupBoxView.Controls.Add(this.labelTilt);
            // 
            // trackBarTilt
            // 
            this.trackBarTilt.Name = "trackBarTilt";
            this.trackBarTilt.Location = new System.Drawing.Point(56, 16);
            this.trackBarTilt.Size = new System.Drawing.Size(180, 30);
            this.trackBarTilt.Maximum = 900;
            this.trackBarTilt.Value = 700;
            this.trackBarTilt.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarTilt.ValueChanged += new System.EventHandler(this.trackBarView_ValueChanged);
            this.groupBoxView.Controls.Add(this.trackBarTilt);
            // 
            // labelView
            // 
            this.labelView.Name = "labelView";
            this.labelView.Location = new System.Drawing.Point(8, 54);
            this.labelView.Size = new System.Drawing.Size(44, 16);
            this.labelView.Text = "View";
            this.groupBoxView.Controls.Add(this.labelView);
            // 
            // trackBarView
            // 
            this.trackBarView.Name = "trackBarView";
            this.trackBarView.Location = new System.Drawing.Point(56, 48);
            this.trackBarView.Size = new System.Drawing.Size(180, 30);
            this.trackBarView.Minimum = -1800;
            this.trackBarView.Maximum = 1800;
            this.trackBarView.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarView.ValueChanged += new System.EventHandler(this.trackBarView_ValueChanged);
            this.groupBoxView.Controls.Add(this.trackBarView);
            // 
            // labelAltOffset
            // 
            this.labelAltOffset.Name = "labelAltOffset";
            this.labelAltOffset.Location = new System.Drawing.Point(8, 86);
            this.labelAltOffset.Size = new System.Drawing.Size(80, 16);
            this.labelAltOffset.Text = "Height (m)";
            this.groupBoxView.Controls.Add(this.labelAltOffset);
            // 
            // numericAltOffset
            // 
            this.numericAltOffset.Name = "numericAltOffset";
            this.numericAltOffset.Location = new System.Drawing.Point(90, 84);
            this.numericAltOffset.Size = new System.Drawing.Size(60, 20);
            this.numericAltOffset.Minimum = new decimal(-500);
            this.numericAltOffset.Maximum = new decimal(3000);
            this.numericAltOffset.Value = new decimal(30);
            this.numericAltOffset.ValueChanged += new System.EventHandler(this.options_Changed);
            this.groupBoxView.Controls.Add(this.numericAltOffset);
            // 
            // checkBoxBanking
            // 
            this.checkBoxBanking.Name = "checkBoxBanking";
            this.checkBoxBanking.Location = new System.Drawing.Point(158, 84);
            this.checkBoxBanking.Size = new System.Drawing.Size(78, 20);
            this.checkBoxBanking.Text = "Banking";
            this.checkBoxBanking.Checked = true;
            this.checkBoxBanking.CheckedChanged += new System.EventHandler(this.checkBoxBanking_CheckedChanged);
            this.groupBoxView.Controls.Add(this.checkBoxBanking);
            // 
            // labelCamSpeed
            // 
            this.labelCamSpeed.Name = "labelCamSpeed";
            this.labelCamSpeed.Location = new System.Drawing.Point(8, 110);
            this.labelCamSpeed.Size = new System.Drawing.Size(80, 16);
            this.labelCamSpeed.Text = "Cam speed";
            this.groupBoxView.Controls.Add(this.labelCamSpeed);
            // 
            // numericCamSpeed
            // 
            this.numericCamSpeed.Name = "numericCamSpeed";
            this.numericCamSpeed.Location = new System.Drawing.Point(90, 108);
            this.numericCamSpeed.Size = new System.Drawing.Size(60, 20);
            this.numericCamSpeed.DecimalPlaces = 1;
            this.numericCamSpeed.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericCamSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericCamSpeed.Maximum = new decimal(5);
            this.numericCamSpeed.Value = new decimal(5);
            this.groupBoxView.Controls.Add(this.numericCamSpeed);
            // 
            // buttonFlight
            // 
            this.buttonFlight.Name = "buttonFlight";
            this.buttonFlight.Location = new System.Drawing.Point(4, 136);
            this.buttonFlight.Size = new System.Drawing.Size(56, 26);
            this.buttonFlight.Text = "Flight";
            this.buttonFlight.Image = global::IGCGeFlight.Properties.Resources.flight;
            this.buttonFlight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonFlight.Click += new System.EventHandler(this.buttonFlight_Click);
            this.groupBoxView.Controls.Add(this.buttonFlight);
            // 
            // buttonOverview
            // 
            this.buttonOverview.Name = "buttonOverview";
            this.buttonOverview.Location = new System.Drawing.Point(62, 136);
            this.buttonOverview.Size = new System.Drawing.Size(60, 26);
            this.buttonOverview.Text = "Overview";
            this.buttonOverview.Click += new System.EventHandler(this.buttonOverview_Click);
            this.groupBoxView.Controls.Add(this.buttonOverview);
            // 
            // buttonPath
            // 
            this.buttonPath.Name = "buttonPath";
            this.buttonPath.Location = new System.Drawing.Point(124, 136);
            this.buttonPath.Size = new System.Drawing.Size(54, 26);
            this.buttonPath.Text = "Path";
            this.buttonPath.Image = global::IGCGeFlight.Properties.Resources.path;
            this.buttonPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPath.Click += new System.EventHandler(this.buttonPath_Click);
            this.groupBoxView.Controls.Add(this.buttonPath);
            // 
            // buttonInfo
            // 
            this.buttonInfo.Name = "buttonInfo";
            this.buttonInfo.Location = new System.Drawing.Point(180, 136);
            this.buttonInfo.Size = new System.Drawing.Size(56, 26);
            this.buttonInfo.Text = "Info";
            this.buttonInfo.Image = global::IGCGeFlight.Properties.Resources.info1;
            this.buttonInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
            this.groupBoxView.Controls.Add(this.buttonInfo);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Location = new System.Drawing.Point(4, 486);
            this.groupBoxOptions.Size = new System.Drawing.Size(240, 334);
            this.groupBoxOptions.Text = "Options";
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxOptions);
            // 
            // labelFrames
            // 
            this.labelFrames.Name = "labelFrames";
            this.labelFrames.Location = new System.Drawing.Point(8, 20);
            this.labelFrames.Size = new System.Drawing.Size(150, 16);
            this.labelFrames.Text = "Frames per second";
            this.groupBoxOptions.Controls.Add(this.labelFrames);
            // 
            // numericFrames
            // 
            this.numericFrames.Name = "numericFrames";
            this.numericFrames.Location = new System.Drawing.Point(170, 18);
            this.numericFrames.Size = new System.Drawing.Size(60, 20);
            this.numericFrames.Minimum = new decimal(1);
            this.numericFrames.Maximum = new decimal(50);
            this.numericFrames.Value = new decimal(10);
            this.numericFrames.ValueChanged += new System.EventHandler(this.options_Changed);
            this.groupBoxOptions.Controls.Add(this.numericFrames);
            // 
            // labelUTC
            // 
            this.labelUTC.Name = "labelUTC";
            this.labelUTC.Location = new System.Drawing.Point(8, 44);
            this.labelUTC.Size = new System.Drawing.Size(150, 16);
            this.labelUTC.Text = "UTC offset (h)";
            this.groupBoxOptions.Controls.Add(this.labelUTC);
            // 
            // numericUTC
            // 
            this.numericUTC.Name = "numericUTC";
            this.numericUTC.Location = new System.Drawing.Point(170, 42);
            this.numericUTC.Size = new System.Drawing.Size(60, 20);
            this.numericUTC.Minimum = new decimal(-12);
            this.numericUTC.Maximum = new decimal(14);
            this.numericUTC.Value = new decimal(0);
            this.numericUTC.ValueChanged += new System.EventHandler(this.options_Changed);
            this.groupBoxOptions.Controls.Add(this.numericUTC);
            // 
            // labelENL
            // 
            this.labelENL.Name = "labelENL";
            this.labelENL.Location = new System.Drawing.Point(8, 68);
            this.labelENL.Size = new System.Drawing.Size(150, 16);
            this.labelENL.Text = "Engine noise level";
            this.groupBoxOptions.Controls.Add(this.labelENL);
            // 
            // numericENL
            // 
            this.numericENL.Name = "numericENL";
            this.numericENL.Location = new System.Drawing.Point(170, 66);
            this.numericENL.Size = new System.Drawing.Size(60, 20);
            this.numericENL.Minimum = new decimal(0);
            this.numericENL.Maximum = new decimal(999);
            this.numericENL.Value = new decimal(500);
            this.groupBoxOptions.Controls.Add(this.numericENL);
            // 
            // labelTherm
            // 
            this.labelTherm.Name = "labelTherm";
            this.labelTherm.Location = new System.Drawing.Point(8, 92);
            this.labelTherm.Size = new System.Drawing.Size(150, 16);
            this.labelTherm.Text = "Min. thermal (s)";
            this.groupBoxOptions.Controls.Add(this.labelTherm);
            // 
            // numericTherm
            // 
            this.numericTherm.Name = "numericTherm";
            this.numericTherm.Location = new System.Drawing.Point(170, 90);
            this.numericTherm.Size = new System.Drawing.Size(60, 20);
            this.numericTherm.Minimum = new decimal(0);
            this.numericTherm.Maximum = new decimal(900);
            this.numericTherm.Value = new decimal(60);
            this.groupBoxOptions.Controls.Add(this.numericTherm);
            // 
            // labelRelaxTime
            // 
            this.labelRelaxTime.Name = "labelRelaxTime";
            this.labelRelaxTime.Location = new System.Drawing.Point(8, 116);
            this.labelRelaxTime.Size = new System.Drawing.Size(150, 16);
            this.labelRelaxTime.Text = "Relax time (s)";
            this.groupBoxOptions.Controls.Add(this.labelRelaxTime);
            // 
            // numericRelaxTime
            // 
            this.numericRelaxTime.Name = "numericRelaxTime";
            this.numericRelaxTime.Location = new System.Drawing.Point(170, 114);
            this.numericRelaxTime.Size = new System.Drawing.Size(60, 20);
            this.numericRelaxTime.Minimum = new decimal(0);
            this.numericRelaxTime.Maximum = new decimal(20);
            this.numericRelaxTime.Value = new decimal(3);
            this.groupBoxOptions.Controls.Add(this.numericRelaxTime);
            // 
            // labelZoomSec
            // 
            this.labelZoomSec.Name = "labelZoomSec";
            this.labelZoomSec.Location = new System.Drawing.Point(8, 140);
            this.labelZoomSec.Size = new System.Drawing.Size(150, 16);
            this.labelZoomSec.Text = "Zoom time (s)";
            this.groupBoxOptions.Controls.Add(this.labelZoomSec);
            // 
            // numericZoomSec
            // 
            this.numericZoomSec.Name = "numericZoomSec";
            this.numericZoomSec.Location = new System.Drawing.Point(170, 138);
            this.numericZoomSec.Size = new System.Drawing.Size(60, 20);
            this.numericZoomSec.Minimum = new decimal(0);
            this.numericZoomSec.Maximum = new decimal(30);
            this.numericZoomSec.Value = new decimal(3);
            this.groupBoxOptions.Controls.Add(this.numericZoomSec);
            // 
            // checkGauge
            // 
            this.checkGauge.Name = "checkGauge";
            this.checkGauge.Location = new System.Drawing.Point(8, 164);
            this.checkGauge.Size = new System.Drawing.Size(110, 20);
            this.checkGauge.Text = "Gauges";
            this.checkGauge.Checked = true;
            this.checkGauge.CheckedChanged += new System.EventHandler(this.checkGauge_CheckedChanged);
            this.groupBoxOptions.Controls.Add(this.checkGauge);
            // 
            // checkPressure
            // 
            this.checkPressure.Name = "checkPressure";
            this.checkPressure.Location = new System.Drawing.Point(120, 164);
            this.checkPressure.Size = new System.Drawing.Size(110, 20);
            this.checkPressure.Text = "Pressure alt.";
            this.groupBoxOptions.Controls.Add(this.checkPressure);
            // 
            // checkTec
            // 
            this.checkTec.Name = "checkTec";
            this.checkTec.Location = new System.Drawing.Point(8, 186);
            this.checkTec.Size = new System.Drawing.Size(110, 20);
            this.checkTec.Text = "TE vario";
            this.groupBoxOptions.Controls.Add(this.checkTec);
            // 
            // checkComments
            // 
            this.checkComments.Name = "checkComments";
            this.checkComments.Location = new System.Drawing.Point(120, 186);
            this.checkComments.Size = new System.Drawing.Size(110, 20);
            this.checkComments.Text = "Comments";
            this.checkComments.Checked = true;
            this.checkComments.CheckedChanged += new System.EventHandler(this.checkComments_CheckedChanged);
            this.groupBoxOptions.Controls.Add(this.checkComments);
            // 
            // checkOptimize
            // 
            this.checkOptimize.Name = "checkOptimize";
            this.checkOptimize.Location = new System.Drawing.Point(8, 208);
            this.checkOptimize.Size = new System.Drawing.Size(110, 20);
            this.checkOptimize.Text = "FAI triangle";
            this.checkOptimize.Checked = true;
            this.groupBoxOptions.Controls.Add(this.checkOptimize);
            // 
            // checkLayers
            // 
            this.checkLayers.Name = "checkLayers";
            this.checkLayers.Location = new System.Drawing.Point(120, 208);
            this.checkLayers.Size = new System.Drawing.Size(110, 20);
            this.checkLayers.Text = "Sun";
            this.groupBoxOptions.Controls.Add(this.checkLayers);
            // 
            // checkDebug
            // 
            this.checkDebug.Name = "checkDebug";
            this.checkDebug.Location = new System.Drawing.Point(8, 230);
            this.checkDebug.Size = new System.Drawing.Size(110, 20);
            this.checkDebug.Text = "Debug";
            this.groupBoxOptions.Controls.Add(this.checkDebug);
            // 
            // checkSerial
            // 
            this.checkSerial.Name = "checkSerial";
            this.checkSerial.Location = new System.Drawing.Point(120, 230);
            this.checkSerial.Size = new System.Drawing.Size(110, 20);
            this.checkSerial.Text = "NMEA out";
            this.checkSerial.CheckedChanged += new System.EventHandler(this.checkSerial_CheckedChanged);
            this.groupBoxOptions.Controls.Add(this.checkSerial);
            // 
            // comboSerial
            // 
            this.comboSerial.Name = "comboSerial";
            this.comboSerial.Location = new System.Drawing.Point(120, 254);
            this.comboSerial.Size = new System.Drawing.Size(112, 21);
            this.groupBoxOptions.Controls.Add(this.comboSerial);
            // 
            // labelSerial
            // 
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Location = new System.Drawing.Point(8, 257);
            this.labelSerial.Size = new System.Drawing.Size(110, 16);
            this.labelSerial.Text = "NMEA port";
            this.groupBoxOptions.Controls.Add(this.labelSerial);
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Location = new System.Drawing.Point(8, 280);
            this.comboBoxUnits.Size = new System.Drawing.Size(110, 21);
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.Items.AddRange(new object[] { "Metric", "Imperial", "American" });
            this.comboBoxUnits.SelectedIndex = 0;
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.units_Changed);
            this.groupBoxOptions.Controls.Add(this.comboBoxUnits);
            // 
            // comboBoxVeloType
            // 
            this.comboBoxVeloType.Name = "comboBoxVeloType";
            this.comboBoxVeloType.Location = new System.Drawing.Point(122, 280);
            this.comboBoxVeloType.Size = new System.Drawing.Size(110, 21);
            this.comboBoxVeloType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVeloType.Items.AddRange(new object[] { "Glider", "Paraglider", "Motor" });
            this.comboBoxVeloType.SelectedIndex = 0;
            this.comboBoxVeloType.SelectedIndexChanged += new System.EventHandler(this.units_Changed);
            this.groupBoxOptions.Controls.Add(this.comboBoxVeloType);
            // 
            // comboBoxGoogleEarth
            // 
            this.comboBoxGoogleEarth.Name = "comboBoxGoogleEarth";
            this.comboBoxGoogleEarth.Location = new System.Drawing.Point(8, 306);
            this.comboBoxGoogleEarth.Size = new System.Drawing.Size(110, 21);
            this.comboBoxGoogleEarth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoogleEarth.Items.AddRange(new object[] { "Plugin API", "Plugin Scripting API", "COM API" });
            this.comboBoxGoogleEarth.SelectedIndex = 2;
            this.groupBoxOptions.Controls.Add(this.comboBoxGoogleEarth);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1100, 24);
            this.Controls.Add(this.menuStrip1);
            // 
            // buttonMoreOptions
            // 
            this.buttonMoreOptions.Name = "buttonMoreOptions";
            this.buttonMoreOptions.Location = new System.Drawing.Point(122, 305);
            this.buttonMoreOptions.Size = new System.Drawing.Size(110, 23);
            this.buttonMoreOptions.Text = "More options";
            this.buttonMoreOptions.Click += new System.EventHandler(this.buttonMoreOptions_Click);
            this.groupBoxOptions.Controls.Add(this.buttonMoreOptions);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.menuStrip1.Items.Add(this.fileToolStripMenuItem);
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.openToolStripMenuItem.Enabled = false;
            this.fileToolStripMenuItem.DropDownItems.Add(this.openToolStripMenuItem);
            this.webToolStripMenuItem.Name = "webToolStripMenuItem";
            this.webToolStripMenuItem.Text = "Flights on the web";
            this.webToolStripMenuItem.Click += new System.EventHandler(this.webToolStripMenuItem_Click);
            this.webToolStripMenuItem.Enabled = false;
            this.fileToolStripMenuItem.DropDownItems.Add(this.webToolStripMenuItem);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.fileToolStripMenuItem.DropDownItems.Add(this.exitToolStripMenuItem);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.MenuItemHelp_Click);
            this.menuStrip1.Items.Add(this.helpToolStripMenuItem);
            this.toolTip1.SetToolTip(this.buttonPanels, "Show or hide the control panel (F2, Escape)");
            this.toolTip1.SetToolTip(this.labelKeys, "Keys: S play/stop, R reset, O goto, F flight, Z overview, P path, I info, D diagram,\r\n" +
                "B/N previous/next thermal, Page Up/Down one minute, Y/X/Q faster/slower/normal speed,\r\n" +
                "arrows view and tilt, +/- camera height, G gauge window, F2/Escape panel, F1/H help");
            this.toolTip1.SetToolTip(this.labelDiagramm, "Diagram (D)");
            this.timerSerial.Interval = 500;
            this.timerSerial.Enabled = true;
            this.timerSerial.Tick += new System.EventHandler(this.timerSerial_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 760);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "IGC Flight Replay";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
