/*
 * Runs a wizard-style Windows Forms window that lists DTS packages from a SQL Server or from a
 * structured storage file, lets the user pick some, and writes documentation or XML exports for
 * them. Four panels are shown one at a time, chosen by currentPanel, and moving forward first runs
 * ValidatePanel for the panel being left. UpdateConfig copies settings between the controls and
 * the shared configuration object, in either direction. Package entries live in the packages table
 * keyed by the exact text shown in the list, so a list selection is the lookup key for generation,
 * export and the detail fields. Generation runs on a worker thread that reads controls and changes
 * buttons through Invoke.
 */
using System;
using System.Drawing ;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace DtsDocumentor
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button generateBtn;
		/// <summary>
		/// Maps each list entry's text to its package info object, either a server PackageInfo or a
		/// file SavedPackageInfo; it is rebuilt together with packagesLst so the two always hold
		/// the same keys.
		/// </summary>
		private System.Collections.Hashtable packages ;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox chkText;
		private System.Windows.Forms.CheckBox chkHtml;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtOwner;
		private System.Windows.Forms.TextBox txtCreateDate;
		private System.Windows.Forms.GroupBox groupBox5;
		private DtsDocumentor.Config.Configuration config;
		private System.Windows.Forms.CheckBox chkLookups;
		private System.Windows.Forms.CheckBox chkTransformations;
		private System.Windows.Forms.CheckBox chkDataTasks;
		private System.Windows.Forms.CheckBox chkDataSteps;
		private System.Windows.Forms.CheckBox chkConnection;
		private System.Windows.Forms.CheckBox chkPackage;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListBox packagesLst;
		private System.Windows.Forms.GroupBox groupBox1;
		private DtsDocumentor.Network.ServerComboBox sqlServersLst;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox grpPackage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel serverPanel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Panel packagePanel;
		private System.Windows.Forms.CheckBox winAuthChk;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblNext;
		private System.Windows.Forms.Label lblQuit;
		private DtsDocumentor.DTSProcess.PackageDocumentor documentor;
		/// <summary>
		/// Thread running Generate; it is kept so Dispose can abort it if the form closes mid-run.
		/// </summary>
		private System.Threading.Thread worker=null;
		/// <summary>
		/// Maps the strings "0" to "3" to the wizard panels, so currentPanel.ToString() selects the
		/// panel to show.
		/// </summary>
		private System.Collections.Hashtable panels;
		private System.Windows.Forms.Panel outputPanel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblGenerate;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Label lblBack;
		private System.Windows.Forms.CheckBox chkIcons;
		private System.Windows.Forms.Label lblSqlServer;
		private System.Windows.Forms.Label lblDts;
		private System.Windows.Forms.Button btnSql;
		private System.Windows.Forms.Button btnDts;
		private System.Windows.Forms.PictureBox bookAdd;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.Label lblExport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowse;
		private System.Windows.Forms.CheckBox chkCallTree;
		private System.Windows.Forms.Label lblRegister;
		private System.Windows.Forms.Button btnRegister;
		/// <summary>
		/// Wizard step: 0 server, 1 packages, 2 output, 3 options and generate, and 4 while
		/// generation runs, which has no panel and only hides the navigation buttons.
		/// </summary>
		private int currentPanel=0;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblBrowse;
		private System.Windows.Forms.OpenFileDialog dlgFileOpen;
		/// <summary>
		/// Set when a .dts file is loaded and copied into config.PackagePath on the next
		/// UpdateConfig(true).
		/// </summary>
		private string storageFilePath;
		private System.Windows.Forms.CheckBox chkSelectAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Init runs after InitializeComponent because it sets visibility and values on the
			// controls created there.
			Init();
		}
		private void Init()
		{
			packages = new Hashtable() ;
			documentor  = new DtsDocumentor.DTSProcess.PackageDocumentor();
			this.sqlServersLst.Refresh();
			currentPanel=0;
			// The configuration must exist before UpdateConfig(false) below fills the controls
			// from it.
			if(config==null)config = DtsDocumentor.Config.ConfigManager.GetInstance();
			InitPanels();
			ShowButtons();
			UpdateConfig(false);
			// Every HandleException call ends up here; the log file is opened relative to the
			// working directory, and AutoFlush writes each line at once.
			System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener("DTSDocumenter.log"));
			System.Diagnostics.Trace.AutoFlush =true;
			System.Diagnostics.Trace.WriteLine("Dts Documenter started at :" + DateTime.Now.ToString());
		}

		private void InitPanels()
		{
			panels = new Hashtable();
			// Keys must match currentPanel.ToString() as used by ShowPanels.
			panels.Add("0",this.serverPanel);
			panels.Add("1",this.packagePanel);
			panels.Add("2",this.outputPanel);
			panels.Add("3",this.mainPanel);
			
			this.serverPanel.Visible=true ;
			this.packagePanel.Visible=false ;
			this.outputPanel.Visible=false;
			this.mainPanel.Visible=false;
			this.generateBtn.Visible=false;
			this.lblGenerate.Visible=false;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Aborts a generation still running so it does not outlive the form.
				if(worker!=null)
				{
					worker.Abort();
					worker=null;
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.generateBtn = new System.Windows.Forms.Button();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.btnRegister = new System.Windows.Forms.Button();
			this.lblRegister = new System.Windows.Forms.Label();
			this.bookAdd = new System.Windows.Forms.PictureBox();
			this.btnDts = new System.Windows.Forms.Button();
			this.btnSql = new System.Windows.Forms.Button();
			this.lblDts = new System.Windows.Forms.Label();
			this.lblSqlServer = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkCallTree = new System.Windows.Forms.CheckBox();
			this.chkIcons = new System.Windows.Forms.CheckBox();
			this.chkLookups = new System.Windows.Forms.CheckBox();
			this.chkTransformations = new System.Windows.Forms.CheckBox();
			this.chkDataTasks = new System.Windows.Forms.CheckBox();
			this.chkDataSteps = new System.Windows.Forms.CheckBox();
			this.chkConnection = new System.Windows.Forms.CheckBox();
			this.chkPackage = new System.Windows.Forms.CheckBox();
			this.lblGenerate = new System.Windows.Forms.Label();
			this.grpPackage = new System.Windows.Forms.GroupBox();
			this.txtCreateDate = new System.Windows.Forms.TextBox();
			this.txtOwner = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkHtml = new System.Windows.Forms.CheckBox();
			this.chkText = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.serverPanel = new System.Windows.Forms.Panel();
			this.lblBrowse = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.winAuthChk = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.sqlServersLst = new DtsDocumentor.Network.ServerComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.packagesLst = new System.Windows.Forms.ListBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnQuit = new System.Windows.Forms.Button();
			this.packagePanel = new System.Windows.Forms.Panel();
			this.btnExport = new System.Windows.Forms.Button();
			this.lblExport = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.lblFilter = new System.Windows.Forms.Label();
			this.lblNext = new System.Windows.Forms.Label();
			this.lblQuit = new System.Windows.Forms.Label();
			this.outputPanel = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.lblBack = new System.Windows.Forms.Label();
			this.dlgFolderBrowse = new System.Windows.Forms.FolderBrowserDialog();
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.mainPanel.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.grpPackage.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.serverPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.packagePanel.SuspendLayout();
			this.outputPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// generateBtn
			// 
			this.generateBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.generateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.generateBtn.ForeColor = System.Drawing.SystemColors.Window;
			this.generateBtn.Image = ((System.Drawing.Image)(resources.GetObject("generateBtn.Image")));
			this.generateBtn.Location = new System.Drawing.Point(240, 453);
			this.generateBtn.Name = "generateBtn";
			this.generateBtn.Size = new System.Drawing.Size(29, 27);
			this.generateBtn.TabIndex = 0;
			this.generateBtn.Click += new System.EventHandler(this.generateBtn_Click);
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = System.Drawing.SystemColors.Window;
			this.mainPanel.Controls.Add(this.btnRegister);
			this.mainPanel.Controls.Add(this.lblRegister);
			this.mainPanel.Controls.Add(this.bookAdd);
			this.mainPanel.Controls.Add(this.btnDts);
			this.mainPanel.Controls.Add(this.btnSql);
			this.mainPanel.Controls.Add(this.lblDts);
			this.mainPanel.Controls.Add(this.lblSqlServer);
			this.mainPanel.Controls.Add(this.groupBox5);
			this.mainPanel.Location = new System.Drawing.Point(10, 55);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(316, 388);
			this.mainPanel.TabIndex = 4;
			// 
			// btnRegister
			// 
			this.btnRegister.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRegister.ForeColor = System.Drawing.SystemColors.Window;
			this.btnRegister.Image = ((System.Drawing.Image)(resources.GetObject("btnRegister.Image")));
			this.btnRegister.Location = new System.Drawing.Point(10, 351);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(28, 27);
			this.btnRegister.TabIndex = 20;
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// lblRegister
			// 
			this.lblRegister.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRegister.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRegister.Location = new System.Drawing.Point(38, 360);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new System.Drawing.Size(87, 18);
			this.lblRegister.TabIndex = 19;
			this.lblRegister.Text = "Register...";
			this.lblRegister.Click += new System.EventHandler(this.lblRegister_Click);
			// 
			// bookAdd
			// 
			this.bookAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bookAdd.Location = new System.Drawing.Point(182, 231);
			this.bookAdd.Name = "bookAdd";
			this.bookAdd.Size = new System.Drawing.Size(125, 147);
			this.bookAdd.TabIndex = 18;
			this.bookAdd.TabStop = false;
			this.bookAdd.Click += new System.EventHandler(this.bookAdd_Click);
			// 
			// btnDts
			// 
			this.btnDts.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDts.ForeColor = System.Drawing.SystemColors.Window;
			this.btnDts.Image = ((System.Drawing.Image)(resources.GetObject("btnDts.Image")));
			this.btnDts.Location = new System.Drawing.Point(10, 249);
			this.btnDts.Name = "btnDts";
			this.btnDts.Size = new System.Drawing.Size(28, 28);
			this.btnDts.TabIndex = 17;
			this.btnDts.Click += new System.EventHandler(this.btnDts_Click);
			// 
			// btnSql
			// 
			this.btnSql.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSql.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSql.ForeColor = System.Drawing.SystemColors.Window;
			this.btnSql.Image = ((System.Drawing.Image)(resources.GetObject("btnSql.Image")));
			this.btnSql.Location = new System.Drawing.Point(10, 222);
			this.btnSql.Name = "btnSql";
			this.btnSql.Size = new System.Drawing.Size(28, 27);
			this.btnSql.TabIndex = 16;
			this.btnSql.Click += new System.EventHandler(this.btnSql_Click);
			// 
			// lblDts
			// 
			this.lblDts.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblDts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDts.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblDts.Location = new System.Drawing.Point(38, 258);
			this.lblDts.Name = "lblDts";
			this.lblDts.Size = new System.Drawing.Size(96, 19);
			this.lblDts.TabIndex = 15;
			this.lblDts.Text = "DTS News";
			this.lblDts.Click += new System.EventHandler(this.lblDts_Click);
			// 
			// lblSqlServer
			// 
			this.lblSqlServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSqlServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSqlServer.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblSqlServer.Location = new System.Drawing.Point(38, 231);
			this.lblSqlServer.Name = "lblSqlServer";
			this.lblSqlServer.Size = new System.Drawing.Size(135, 18);
			this.lblSqlServer.TabIndex = 14;
			this.lblSqlServer.Text = "SQL Server News";
			this.lblSqlServer.Click += new System.EventHandler(this.lblSqlServer_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkCallTree);
			this.groupBox5.Controls.Add(this.chkIcons);
			this.groupBox5.Controls.Add(this.chkLookups);
			this.groupBox5.Controls.Add(this.chkTransformations);
			this.groupBox5.Controls.Add(this.chkDataTasks);
			this.groupBox5.Controls.Add(this.chkDataSteps);
			this.groupBox5.Controls.Add(this.chkConnection);
			this.groupBox5.Controls.Add(this.chkPackage);
			this.groupBox5.ForeColor = System.Drawing.SystemColors.Desktop;
			this.groupBox5.Location = new System.Drawing.Point(10, 9);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(297, 213);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Documentation Parameters";
			// 
			// chkCallTree
			// 
			this.chkCallTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkCallTree.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkCallTree.Location = new System.Drawing.Point(10, 175);
			this.chkCallTree.Name = "chkCallTree";
			this.chkCallTree.Size = new System.Drawing.Size(249, 19);
			this.chkCallTree.TabIndex = 7;
			this.chkCallTree.Text = "Generate Call Tree (slow)";
			// 
			// chkIcons
			// 
			this.chkIcons.Checked = true;
			this.chkIcons.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkIcons.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkIcons.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkIcons.Location = new System.Drawing.Point(10, 148);
			this.chkIcons.Name = "chkIcons";
			this.chkIcons.Size = new System.Drawing.Size(249, 18);
			this.chkIcons.TabIndex = 6;
			this.chkIcons.Text = "Add Images";
			// 
			// chkLookups
			// 
			this.chkLookups.Checked = true;
			this.chkLookups.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLookups.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkLookups.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkLookups.Location = new System.Drawing.Point(134, 120);
			this.chkLookups.Name = "chkLookups";
			this.chkLookups.Size = new System.Drawing.Size(135, 18);
			this.chkLookups.TabIndex = 5;
			this.chkLookups.Text = "Lookups";
			// 
			// chkTransformations
			// 
			this.chkTransformations.Checked = true;
			this.chkTransformations.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTransformations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkTransformations.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkTransformations.Location = new System.Drawing.Point(134, 102);
			this.chkTransformations.Name = "chkTransformations";
			this.chkTransformations.Size = new System.Drawing.Size(135, 18);
			this.chkTransformations.TabIndex = 4;
			this.chkTransformations.Text = "Transformations";
			// 
			// chkDataTasks
			// 
			this.chkDataTasks.Checked = true;
			this.chkDataTasks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDataTasks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkDataTasks.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkDataTasks.Location = new System.Drawing.Point(10, 92);
			this.chkDataTasks.Name = "chkDataTasks";
			this.chkDataTasks.Size = new System.Drawing.Size(134, 19);
			this.chkDataTasks.TabIndex = 3;
			this.chkDataTasks.Text = "Data Tasks";
			// 
			// chkDataSteps
			// 
			this.chkDataSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkDataSteps.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkDataSteps.Location = new System.Drawing.Point(10, 46);
			this.chkDataSteps.Name = "chkDataSteps";
			this.chkDataSteps.Size = new System.Drawing.Size(134, 19);
			this.chkDataSteps.TabIndex = 2;
			this.chkDataSteps.Text = "Data Steps";
			// 
			// chkConnection
			// 
			this.chkConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkConnection.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkConnection.Location = new System.Drawing.Point(10, 65);
			this.chkConnection.Name = "chkConnection";
			this.chkConnection.Size = new System.Drawing.Size(172, 27);
			this.chkConnection.TabIndex = 1;
			this.chkConnection.Text = "Connection Properties";
			// 
			// chkPackage
			// 
			this.chkPackage.Checked = true;
			this.chkPackage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkPackage.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkPackage.Location = new System.Drawing.Point(10, 18);
			this.chkPackage.Name = "chkPackage";
			this.chkPackage.Size = new System.Drawing.Size(163, 28);
			this.chkPackage.TabIndex = 0;
			this.chkPackage.Text = "Package Properties";
			// 
			// lblGenerate
			// 
			this.lblGenerate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGenerate.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblGenerate.Location = new System.Drawing.Point(269, 462);
			this.lblGenerate.Name = "lblGenerate";
			this.lblGenerate.Size = new System.Drawing.Size(77, 18);
			this.lblGenerate.TabIndex = 10;
			this.lblGenerate.Text = "Generate";
			this.lblGenerate.Click += new System.EventHandler(this.lblGenerate_Click);
			// 
			// grpPackage
			// 
			this.grpPackage.Controls.Add(this.txtCreateDate);
			this.grpPackage.Controls.Add(this.txtOwner);
			this.grpPackage.Controls.Add(this.txtDescription);
			this.grpPackage.Controls.Add(this.label5);
			this.grpPackage.Controls.Add(this.label4);
			this.grpPackage.Controls.Add(this.label3);
			this.grpPackage.ForeColor = System.Drawing.SystemColors.Desktop;
			this.grpPackage.Location = new System.Drawing.Point(10, 268);
			this.grpPackage.Name = "grpPackage";
			this.grpPackage.Size = new System.Drawing.Size(307, 110);
			this.grpPackage.TabIndex = 1;
			this.grpPackage.TabStop = false;
			this.grpPackage.Text = "Package";
			// 
			// txtCreateDate
			// 
			this.txtCreateDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCreateDate.Location = new System.Drawing.Point(96, 74);
			this.txtCreateDate.Name = "txtCreateDate";
			this.txtCreateDate.Size = new System.Drawing.Size(134, 22);
			this.txtCreateDate.TabIndex = 7;
			this.txtCreateDate.Text = "";
			// 
			// txtOwner
			// 
			this.txtOwner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOwner.Location = new System.Drawing.Point(96, 46);
			this.txtOwner.Name = "txtOwner";
			this.txtOwner.Size = new System.Drawing.Size(134, 22);
			this.txtOwner.TabIndex = 6;
			this.txtOwner.Text = "";
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(96, 18);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(202, 22);
			this.txtDescription.TabIndex = 5;
			this.txtDescription.Text = "";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label5.Location = new System.Drawing.Point(10, 74);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(86, 18);
			this.label5.TabIndex = 3;
			this.label5.Text = "Create Date:";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label4.Location = new System.Drawing.Point(10, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 19);
			this.label4.TabIndex = 2;
			this.label4.Text = "Owner:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label3.Location = new System.Drawing.Point(10, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 19);
			this.label3.TabIndex = 1;
			this.label3.Text = "Description:";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkHtml);
			this.groupBox3.Controls.Add(this.chkText);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txtPath);
			this.groupBox3.Controls.Add(this.button1);
			this.groupBox3.ForeColor = System.Drawing.SystemColors.Desktop;
			this.groupBox3.Location = new System.Drawing.Point(10, 9);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(307, 148);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Output";
			// 
			// chkHtml
			// 
			this.chkHtml.Checked = true;
			this.chkHtml.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHtml.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkHtml.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkHtml.Location = new System.Drawing.Point(10, 102);
			this.chkHtml.Name = "chkHtml";
			this.chkHtml.Size = new System.Drawing.Size(288, 18);
			this.chkHtml.TabIndex = 4;
			this.chkHtml.Text = "Generate Documentation in HTML format";
			// 
			// chkText
			// 
			this.chkText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkText.ForeColor = System.Drawing.SystemColors.Desktop;
			this.chkText.Location = new System.Drawing.Point(10, 74);
			this.chkText.Name = "chkText";
			this.chkText.Size = new System.Drawing.Size(288, 18);
			this.chkText.TabIndex = 3;
			this.chkText.Text = "Generate Documentation in text format";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(10, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 19);
			this.label1.TabIndex = 1;
			this.label1.Text = "Destination folder:";
			// 
			// txtPath
			// 
			this.txtPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPath.Location = new System.Drawing.Point(10, 37);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(249, 22);
			this.txtPath.TabIndex = 0;
			this.txtPath.Text = "c:\\temp\\dts_documentation";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.ForeColor = System.Drawing.SystemColors.Window;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(269, 36);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(29, 27);
			this.button1.TabIndex = 2;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// serverPanel
			// 
			this.serverPanel.Controls.Add(this.lblBrowse);
			this.serverPanel.Controls.Add(this.label9);
			this.serverPanel.Controls.Add(this.label2);
			this.serverPanel.Controls.Add(this.groupBox1);
			this.serverPanel.Location = new System.Drawing.Point(10, 55);
			this.serverPanel.Name = "serverPanel";
			this.serverPanel.Size = new System.Drawing.Size(326, 388);
			this.serverPanel.TabIndex = 5;
			// 
			// lblBrowse
			// 
			this.lblBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBrowse.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblBrowse.Location = new System.Drawing.Point(248, 268);
			this.lblBrowse.Name = "lblBrowse";
			this.lblBrowse.Size = new System.Drawing.Size(68, 18);
			this.lblBrowse.TabIndex = 10;
			this.lblBrowse.Text = "Browse...";
			this.lblBrowse.Click += new System.EventHandler(this.lblBrowse_Click);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label9.Location = new System.Drawing.Point(19, 268);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(213, 18);
			this.label9.TabIndex = 3;
			this.label9.Text = "Or load a structured storage file.";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label2.Location = new System.Drawing.Point(19, 203);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(288, 46);
			this.label2.TabIndex = 2;
			this.label2.Text = "Please select SQL server and provide connection information.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.winAuthChk);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtPassword);
			this.groupBox1.Controls.Add(this.txtUser);
			this.groupBox1.Controls.Add(this.sqlServersLst);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.groupBox1.Location = new System.Drawing.Point(10, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(307, 176);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SQL Server";
			// 
			// winAuthChk
			// 
			this.winAuthChk.Location = new System.Drawing.Point(10, 74);
			this.winAuthChk.Name = "winAuthChk";
			this.winAuthChk.Size = new System.Drawing.Size(230, 28);
			this.winAuthChk.TabIndex = 9;
			this.winAuthChk.Text = "Use Windows Authentication";
			this.winAuthChk.CheckedChanged += new System.EventHandler(this.winAuthChk_CheckedChanged);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label7.Location = new System.Drawing.Point(10, 138);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 19);
			this.label7.TabIndex = 8;
			this.label7.Text = "Password:";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label6.Location = new System.Drawing.Point(10, 111);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 18);
			this.label6.TabIndex = 7;
			this.label6.Text = "User:";
			// 
			// txtPassword
			// 
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Location = new System.Drawing.Point(108, 138);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(190, 22);
			this.txtPassword.TabIndex = 6;
			this.txtPassword.Text = "";
			// 
			// txtUser
			// 
			this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUser.Location = new System.Drawing.Point(108, 111);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(190, 22);
			this.txtUser.TabIndex = 5;
			this.txtUser.Text = "sa";
			// 
			// sqlServersLst
			// 
			this.sqlServersLst.AutoRefresh = false;
			this.sqlServersLst.DomainName = null;
			this.sqlServersLst.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.sqlServersLst.Location = new System.Drawing.Point(10, 28);
			this.sqlServersLst.Name = "sqlServersLst";
			this.sqlServersLst.ServerType = DtsDocumentor.Network.ServerType.SQLServer;
			this.sqlServersLst.Size = new System.Drawing.Size(288, 24);
			this.sqlServersLst.TabIndex = 0;
			this.sqlServersLst.SelectedIndexChanged += new System.EventHandler(this.sqlServersLst_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkSelectAll);
			this.groupBox2.Controls.Add(this.packagesLst);
			this.groupBox2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.groupBox2.Location = new System.Drawing.Point(10, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(307, 200);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "DTS Packages";
			// 
			// chkSelectAll
			// 
			this.chkSelectAll.Location = new System.Drawing.Point(16, 24);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(104, 16);
			this.chkSelectAll.TabIndex = 1;
			this.chkSelectAll.Text = "Select All";
			this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
			// 
			// packagesLst
			// 
			this.packagesLst.BackColor = System.Drawing.SystemColors.Info;
			this.packagesLst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.packagesLst.Cursor = System.Windows.Forms.Cursors.Hand;
			this.packagesLst.ForeColor = System.Drawing.SystemColors.InfoText;
			this.packagesLst.HorizontalScrollbar = true;
			this.packagesLst.ItemHeight = 16;
			this.packagesLst.Location = new System.Drawing.Point(4, 48);
			this.packagesLst.Name = "packagesLst";
			this.packagesLst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.packagesLst.Size = new System.Drawing.Size(300, 146);
			this.packagesLst.Sorted = true;
			this.packagesLst.TabIndex = 0;
			this.packagesLst.SelectedIndexChanged += new System.EventHandler(this.packagesLst_SelectedIndexChanged);
			// 
			// btnNext
			// 
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNext.ForeColor = System.Drawing.SystemColors.Window;
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.Location = new System.Drawing.Point(240, 455);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(29, 27);
			this.btnNext.TabIndex = 1;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(432, 46);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// btnQuit
			// 
			this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnQuit.ForeColor = System.Drawing.SystemColors.Window;
			this.btnQuit.Image = ((System.Drawing.Image)(resources.GetObject("btnQuit.Image")));
			this.btnQuit.Location = new System.Drawing.Point(18, 455);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(29, 27);
			this.btnQuit.TabIndex = 7;
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// packagePanel
			// 
			this.packagePanel.Controls.Add(this.btnExport);
			this.packagePanel.Controls.Add(this.lblExport);
			this.packagePanel.Controls.Add(this.txtFilter);
			this.packagePanel.Controls.Add(this.groupBox2);
			this.packagePanel.Controls.Add(this.grpPackage);
			this.packagePanel.Controls.Add(this.lblFilter);
			this.packagePanel.Location = new System.Drawing.Point(8, 56);
			this.packagePanel.Name = "packagePanel";
			this.packagePanel.Size = new System.Drawing.Size(326, 388);
			this.packagePanel.TabIndex = 8;
			// 
			// btnExport
			// 
			this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExport.ForeColor = System.Drawing.SystemColors.Window;
			this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
			this.btnExport.Location = new System.Drawing.Point(182, 240);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(29, 27);
			this.btnExport.TabIndex = 16;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// lblExport
			// 
			this.lblExport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblExport.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblExport.Location = new System.Drawing.Point(211, 246);
			this.lblExport.Name = "lblExport";
			this.lblExport.Size = new System.Drawing.Size(96, 18);
			this.lblExport.TabIndex = 15;
			this.lblExport.Text = "Export to Xml";
			this.lblExport.Click += new System.EventHandler(this.lblExport_Click);
			// 
			// txtFilter
			// 
			this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFilter.Location = new System.Drawing.Point(19, 18);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(135, 22);
			this.txtFilter.TabIndex = 7;
			this.txtFilter.Text = "";
			// 
			// lblFilter
			// 
			this.lblFilter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFilter.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblFilter.Location = new System.Drawing.Point(173, 18);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(134, 19);
			this.lblFilter.TabIndex = 14;
			this.lblFilter.Text = "Filter by Keyword";
			this.lblFilter.Click += new System.EventHandler(this.lblFilter_Click);
			// 
			// lblNext
			// 
			this.lblNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNext.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblNext.Location = new System.Drawing.Point(269, 459);
			this.lblNext.Name = "lblNext";
			this.lblNext.Size = new System.Drawing.Size(67, 19);
			this.lblNext.TabIndex = 9;
			this.lblNext.Text = "Next";
			this.lblNext.Click += new System.EventHandler(this.lblNext_Click);
			// 
			// lblQuit
			// 
			this.lblQuit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuit.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblQuit.Location = new System.Drawing.Point(47, 459);
			this.lblQuit.Name = "lblQuit";
			this.lblQuit.Size = new System.Drawing.Size(57, 19);
			this.lblQuit.TabIndex = 10;
			this.lblQuit.Text = "Quit";
			this.lblQuit.Click += new System.EventHandler(this.lblQuit_Click);
			// 
			// outputPanel
			// 
			this.outputPanel.Controls.Add(this.label8);
			this.outputPanel.Controls.Add(this.groupBox3);
			this.outputPanel.Location = new System.Drawing.Point(10, 55);
			this.outputPanel.Name = "outputPanel";
			this.outputPanel.Size = new System.Drawing.Size(326, 388);
			this.outputPanel.TabIndex = 11;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label8.Location = new System.Drawing.Point(19, 166);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(288, 83);
			this.label8.TabIndex = 3;
			this.label8.Text = "Please specify output folder for the documentation and disired formats.";
			// 
			// btnBack
			// 
			this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.ForeColor = System.Drawing.SystemColors.Window;
			this.btnBack.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.Image")));
			this.btnBack.Location = new System.Drawing.Point(154, 455);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(28, 27);
			this.btnBack.TabIndex = 12;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// lblBack
			// 
			this.lblBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBack.ForeColor = System.Drawing.SystemColors.Desktop;
			this.lblBack.Location = new System.Drawing.Point(182, 459);
			this.lblBack.Name = "lblBack";
			this.lblBack.Size = new System.Drawing.Size(58, 19);
			this.lblBack.TabIndex = 13;
			this.lblBack.Text = "Back";
			this.lblBack.Click += new System.EventHandler(this.lblBack_Click);
			// 
			// dlgFileOpen
			// 
			this.dlgFileOpen.DefaultExt = "dts";
			this.dlgFileOpen.Title = "Select DTS Package";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(344, 504);
			this.Controls.Add(this.lblBack);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.lblQuit);
			this.Controls.Add(this.lblNext);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.generateBtn);
			this.Controls.Add(this.lblGenerate);
			this.Controls.Add(this.serverPanel);
			this.Controls.Add(this.packagePanel);
			this.Controls.Add(this.outputPanel);
			this.Controls.Add(this.mainPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 700);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(296, 464);
			this.Name = "MainForm";
			this.Text = "DTS Documenter";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.mainPanel.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.grpPackage.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.serverPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.packagePanel.ResumeLayout(false);
			this.outputPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			NextPanel();
		}
		/// <summary>
		/// With direction true, copies the control values into config; with false, fills the
		/// controls from config. The server name is only overwritten when the combo box has text,
		/// so an empty box keeps the previously stored server.
		/// </summary>
		private void UpdateConfig(bool direction)
		{
			if(direction)
			{
				config.HtmlWriter= this.chkHtml.Checked;
				config.TextWriter = this.chkText.Checked;
				config.Path = this.txtPath.Text;
				if(this.sqlServersLst.Text!=string.Empty)config.Server = this.sqlServersLst.Text;
				config.User = this.txtUser.Text;
				config.Password = this.txtPassword.Text;
				config.WinAuth = this.winAuthChk.Checked;
				config.PackageProperties = this.chkPackage.Checked;
				config.PackageConnections = this.chkConnection.Checked;
				config.PackageSteps = this.chkDataSteps.Checked;
				config.PackageTasks = this.chkDataTasks.Checked;
				config.PackageTaskTransformations = this.chkTransformations.Checked;
				config.PackageTaskLookups = this.chkLookups.Checked;
				config.AddImages = this.chkIcons.Checked ;
				config.CallTree = this.chkCallTree.Checked ;
				config.PackagePath = storageFilePath;
			}
			else
			{
				this.chkHtml.Checked = config.HtmlWriter;
				this.chkText.Checked = config.TextWriter;
				this.txtPath.Text=config.Path ;
				this.txtUser.Text = config.User ;
				this.txtPassword.Text=config.Password;
				this.winAuthChk.Checked=config.WinAuth;
				this.chkPackage.Checked=config.PackageProperties;
				this.chkConnection.Checked=config.PackageConnections;
				this.chkDataSteps.Checked=config.PackageSteps;
				this.chkDataTasks.Checked=config.PackageTasks;
				this.chkTransformations.Checked=config.PackageTaskTransformations;
				this.chkLookups.Checked=config.PackageTaskLookups;
				this.chkIcons.Checked = config.AddImages ;
				this.chkCallTree.Checked = config.CallTree ;
				this.sqlServersLst.Text=config.Server ;
				
			}
		}
		/// <summary>
		/// Connects to the selected server with either a trusted connection or the user and
		/// password, then reloads the package list, filtered by keyword. It returns false on any
		/// failure, after showing and logging the error, so ValidatePanel keeps the user on the
		/// server panel. With an empty server name nothing is loaded and the result is still true.
		/// </summary>
		private bool RefreshPackages(string keyword)
		{

			DTS.PackageSQLServer PackageSQLServer=null ;
			try
			{
				// Saves the current control values, including the credentials, into config before
				// connecting.
				UpdateConfig(true);
				if(this.sqlServersLst.Text!=string.Empty) 
				{
					DTS.ApplicationClass DTSApplication = new DTS.ApplicationClass();
					if (winAuthChk.Checked)
					{
						PackageSQLServer = DTSApplication.GetPackageSQLServer(this.sqlServersLst.Text, "", "",  DTS.DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection);
					}
					else
					{
						PackageSQLServer = DTSApplication.GetPackageSQLServer(sqlServersLst.Text, 
							this.txtUser.Text,this.txtPassword.Text,  DTS.DTSSQLServerStorageFlags.DTSSQLStgFlag_Default);

 
					}
	
					DTS.PackageInfos infos =	PackageSQLServer.EnumPackageInfos("", false, "");
					LoadPackageInfos(infos,keyword);
					
				}
						
			}
			catch(Exception se)
			{
                System.Windows.Forms.MessageBox.Show(se.Message);
				HandleException("Unable Refresh Package",se);
				return false ;
			}
			finally
			{
				PackageSQLServer=null;
			}

			return true ;
		}
		private void LoadPackageInfos(DTS.PackageInfos Infos,string keyword)
		{
			// Both the list and the table are cleared together so their keys stay in step.
			this.packagesLst.Items.Clear();
			this.packages.Clear();

			foreach(DTS.PackageInfo info in Infos)
			{
				// Keeps only the first entry seen for each name; this also keeps Hashtable.Add
				// from throwing on a repeated key.
				if(this.packagesLst.Items.IndexOf(info.Name)<0 && hasKeyword(info,keyword))
				{
					packages.Add(info.Name,info);
					this.packagesLst.Items.Add(info.Name);
				}

			}
			
			this.packagesLst.Refresh();
		}
		/// <summary>
		/// Fills the list from a structured storage file. Each entry is keyed by package name plus
		/// a space and its creation date, so several saved versions of one package show as separate
		/// rows, and an exact repeat of both is skipped.
		/// </summary>
		private void LoadSavedPackageInfos(DTS.SavedPackageInfos Infos)
		{
			this.packagesLst.Items.Clear();
			this.packages.Clear();
            string name;
			foreach(DTS.SavedPackageInfo info in Infos)
			{
				name = info.PackageName + " " + info.PackageCreationDate.ToString();
				if(!this.packagesLst.Items.Contains(name))
				{
					packages.Add(name,info);
					this.packagesLst.Items.Add(name);
				}

			}
			
			this.packagesLst.Refresh();
		}

		/// <summary>
		/// A null or empty keyword matches every package. Otherwise the package is loaded and
		/// serialized to XML, and the keyword is searched for case-insensitively in that text, so
		/// for example "cust" matches "Customer" anywhere in the package definition; filtering
		/// therefore loads every package on the server.
		/// </summary>
		private bool hasKeyword(DTS.PackageInfo info,string keyword)
		{
			if(keyword==null || keyword.Equals(String.Empty))return true;
			DTS.Package2Class p=DtsDocumentor.DTSProcess.PackageDocumentor.GetPackage(info);
			string xp=DtsDocumentor.Xml.PackageSerializer.Serialize(p);
			if(xp.ToUpper().IndexOf(keyword.ToUpper())>=0)return true;
			return false ;
		}

		private void generateBtn_Click(object sender, System.EventArgs e)
		{
			GenerateThread();
		}

		/// <summary>
		/// Refuses to start without a selection; otherwise starts Generate on a new thread and
		/// returns at once, leaving the UI responsive.
		/// </summary>
		private void GenerateThread()
		{
			try
			{
				if(this.packagesLst.SelectedItems.Count==0) 
				{
                    System.Windows.Forms.MessageBox.Show("Please Select DTS Package First.");
					return;
				} 
				worker = new Thread(new ThreadStart(Generate));
				worker.Start();
				
			}
			catch(Exception ex)
			{
				if(worker!=null)
				{
					worker.Abort();
					worker=null;
				}
				HandleException("Unable to generate documentation",ex);
				while(ex.InnerException!=null)
				{
					HandleException("\r\nDetails:",ex.InnerException) ;
					ex=ex.InnerException;
				}
				
			}
			finally
			{
			}

		}
		/// <summary>
		/// Runs on the worker thread. Setting currentPanel to 4 and calling ShowButtons through
		/// Invoke hides every navigation button so the user cannot move or start a second run
		/// meanwhile; the finally block returns to step 3 and restores them, even after an error.
		/// </summary>
		private void Generate()
		{
			currentPanel=4;
			this.Invoke(new MethodInvoker(ShowButtons));
			try
			{
				
				// the controls are read on the thread that owns them
				ArrayList selected=null;
				this.Invoke(new MethodInvoker(delegate { UpdateConfig(true); selected=new ArrayList(this.packagesLst.SelectedItems); }));
				string key;
				foreach(object so in selected )
				{
					key = so.ToString();
					// Looks up each selected row text in packages to get the info object the
					// documentor processes.
					documentor.ProcessPackage(packages[key]);
				}
				// With exactly one package its name is passed to Display; with several, null is
				// passed.
				if(selected.Count==1)documentor.Display(selected[0].ToString());
				else documentor.Display(null);
			}
			catch(InvalidCastException ice)
			{
                System.Windows.Forms.MessageBox.Show("The SQL Server 2000 SP4 or SQL Server Client Tools are not installed on this machine. Please install latest Service pack\n to the server and client workstations. \nLatest service pack can be found at : \n http://www.microsoft.com/sql/downloads/2000/sp4.mspx.");
				HandleException("Unable to generate documentation",ice);
				
			}
			catch(Exception ex)
			{
				HandleException("Unable to generate documentation",ex);
				// Logs the whole chain of inner exceptions, outermost first, each as its own trace
				// entry.
				while(ex.InnerException!=null)
				{
					HandleException("\r\nDetails:",ex.InnerException) ; 
					ex=ex.InnerException;
				}
			}
			finally
			{
				currentPanel=3;
				this.Invoke(new MethodInvoker(ShowButtons));
			}

		}

		private void sqlServersLst_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void packagesLst_SelectedIndexChanged(object sender, System.EventArgs e)
		{
          
			// In multi-select mode SelectedIndex is the first selected row, so the detail fields
			// show that package only.
			if(this.packagesLst.SelectedIndex>=0)
			{
				object so = this.packages[this.packagesLst.Items[this.packagesLst.SelectedIndex].ToString()];
				if(so is DTS.PackageInfo )
				{
					DTS.PackageInfo info = (DTS.PackageInfo)so ;
					this.txtDescription.Text=info.Description;
					this.txtOwner.Text=info.Owner;
					this.txtCreateDate.Text=info.CreationDate.ToString();
					this.grpPackage.Text = "Package: " + info.Name;
				}
				else if(so is DTS.SavedPackageInfo )
				{
					// Saved file entries carry no description or owner here, so those two fields
					// show the package name and ID instead.
					DTS.SavedPackageInfo info = (DTS.SavedPackageInfo)so ;
					this.txtDescription.Text=info.PackageName;
					this.txtOwner.Text=info.PackageID;
					this.txtCreateDate.Text=info.PackageCreationDate.ToString();
					this.grpPackage.Text = "Package: " + info.PackageName;
				}

			}
		}

		private void btnQuit_Click(object sender, System.EventArgs e)
		{
			Exit();
		}

		private void lblQuit_Click(object sender, System.EventArgs e)
		{
            Exit();
		}
		private void Exit()
		{
			this.Close();
		}

		private void lblNext_Click(object sender, System.EventArgs e)
		{
			NextPanel();
		}
		/// <summary>
		/// Advances only if the current panel validates. The step is capped at panels.Count, which
		/// is 4.
		/// </summary>
		private void NextPanel()
		{
			if(!ValidatePanel())return ;
			this.currentPanel++;
            if (currentPanel >= panels.Count) currentPanel = panels.Count;
			ShowButtons();
			ShowPanels();
		}
		/// <summary>
		/// Steps back one panel without validating, never below 0.
		/// </summary>
		private void PreviousPanel()
		{
			this.currentPanel--;
			if(this.currentPanel <0)this.currentPanel=0;
			ShowButtons();
			ShowPanels();
		}
		private void ShowPanels()
		{
			try
			{
				// Hides every panel before showing the current one, so exactly one is visible.
				for(int i=0;i<panels.Count;i++)
				{
					((System.Windows.Forms.Panel)panels[i.ToString()]).Visible=false;
				}
				((System.Windows.Forms.Panel)panels[this.currentPanel.ToString()]).Visible=true;
				this.Refresh();
			}
			catch(Exception ex)
			{
                System.Windows.Forms.MessageBox.Show(ex.Message);
			}
  	    }
	    /// <summary>
	    /// Step 0 has no Back, step 3 swaps Next for Generate, step 4 hides all navigation, and
	    /// steps 1 and 2 show Next and Back.
	    /// </summary>
	    private void ShowButtons()
	    {
		    switch(this.currentPanel)
		    {
   			    case 0:
				    this.lblNext.Visible=true;
				    this.btnNext.Visible=true;
				    this.generateBtn.Visible=false;
				    this.lblGenerate.Visible=false;
				    this.lblBack.Visible=false;
				    this.btnBack.Visible=false;
				    break;

			    case 3:
				    this.lblNext.Visible=false;
				    this.btnNext.Visible=false;
				    this.generateBtn.Visible=true;
				    this.lblGenerate.Visible=true;
				    this.lblBack.Visible=true;
				    this.btnBack.Visible=true;
				    break;

			    case 4:
				    this.lblNext.Visible=false;
				    this.btnNext.Visible=false;
				    this.generateBtn.Visible=false;
				    this.lblGenerate.Visible=false;
				    this.lblBack.Visible=false;
				    this.btnBack.Visible=false;
				    break;

			    default:
				    this.lblNext.Visible=true;
				    this.btnNext.Visible=true;
				    this.generateBtn.Visible=false;
				    this.lblGenerate.Visible=false;
				    this.lblBack.Visible=true;
				    this.btnBack.Visible=true;
				    break;
		    }
	    }
        /// <summary>
        /// Checks the panel being left and returns whether the wizard may advance. Step 0 also
        /// connects and loads the packages, step 1 needs a selected package, and step 2 needs an
        /// output folder, trimming one trailing backslash, for example "c:\\out\\" becomes
        /// "c:\\out". Leaving step 2 also starts loading the picture for bookAdd in the background.
        /// </summary>
        public bool ValidatePanel()
        {
            bool canContinue = true;
            switch (this.currentPanel)
            {
                case 0:
                    if (this.sqlServersLst.Text.Equals(string.Empty) &&
                        this.sqlServersLst.SelectedIndex < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select SQl Server from the list.");
                        canContinue = false;
                    }
                    else canContinue = RefreshPackages(null);
                    break;
                case 1:
                    if (packagesLst.SelectedIndex < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select DTS Package from the list.");
                        canContinue = false;
                    }
                    break;
                case 2:
                    if (this.txtPath.Text.Equals(string.Empty))
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Output Folder.");
                        canContinue = false;
                    }
                    else
                        if (this.txtPath.Text.EndsWith("\\"))
                        this.txtPath.Text = this.txtPath.Text.Substring(0, this.txtPath.Text.LastIndexOf("\\"));
                    Thread loadBookThread = new Thread(new ThreadStart(LoadBook));
                    loadBookThread.Start();
                    break;
                case 3:
                    break;

            }
            return canContinue;
        }


		private void lblBack_Click(object sender, System.EventArgs e)
		{
			PreviousPanel();
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			PreviousPanel();
		}

		private void lblGenerate_Click(object sender, System.EventArgs e)
		{
			GenerateThread();
		}

		private void btnDts_Click(object sender, System.EventArgs e)
		{
			DtsDocumentor.Network.WebManager.OpenUrl("http://www.dtsnews.example/dts/dtsnews.asp");
		}

		private void lblDts_Click(object sender, System.EventArgs e)
		{
			DtsDocumentor.Network.WebManager.OpenUrl("http://www.dtsnews.example/dts/dtsnews.asp");
		}

		private void lblSqlServer_Click(object sender, System.EventArgs e)
		{
			DtsDocumentor.Network.WebManager.OpenUrl("http://www.dtsnews.example/dts/sqlnews.asp");
		}

		private void btnSql_Click(object sender, System.EventArgs e)
		{
			DtsDocumentor.Network.WebManager.OpenUrl("http://www.dtsnews.example/dts/sqlnews.asp");
		}

		private void winAuthChk_CheckedChanged(object sender, System.EventArgs e)
		{
			// Windows authentication ignores user and password, so those fields are disabled while
			// it is checked.
			this.txtPassword.Enabled = !winAuthChk.Checked;
			this.txtUser.Enabled = !winAuthChk.Checked;

		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// The register button and label are shown only while the licence check fails.
			if(!DtsDocumentor.Security.SecurityChecker.IsLicensed())
			{
				lblRegister.Visible = true ;
				this.btnRegister.Visible = true ;
			}
			else
			{
				this.btnRegister.Visible = false ;
				lblRegister.Visible = false ;
			}
		}

		/// <summary>
		/// Runs on its own thread; if the download returns no stream, bookAdd keeps its current
		/// image.
		/// </summary>
		private void LoadBook()
		{
			string url = "http://www.dtsnews.example/dts/images/books/1.jpg";
			System.IO.MemoryStream stream =DtsDocumentor.Network.WebManager.LoadImageFromUrl(url);
			if(stream!=null)
			{
				// a copy, as an image read from a stream needs the stream while it lives
				System.Drawing.Image image;
				using(System.Drawing.Image loaded = System.Drawing.Image.FromStream(stream))
					image = new System.Drawing.Bitmap(loaded);
				// The picture box belongs to the UI thread, so its image is set through Invoke.
				this.bookAdd.Invoke(new MethodInvoker(delegate { this.bookAdd.Image = image; }));
				stream.Close();
				stream=null;
			}
		}
		/// <summary>
		/// Writes each selected package as XML into a folder the user picks, one file per package.
		/// An unlicensed copy may export only one package at a time. Errors are shown or logged and
		/// stop the remaining exports.
		/// </summary>
		private void ExportPackage()
		{
			if(!DtsDocumentor.Security.SecurityChecker.IsLicensed() && this.packagesLst.SelectedItems.Count>1) 
				System.Windows.Forms.MessageBox.Show("Only one package at a time is alowed in the evaluation version.");
			else
			if(packagesLst.SelectedItems.Count==0) 
			{
				System.Windows.Forms.MessageBox.Show("Please Select DTS Package First.");
				return;
			} 
			else if(this.dlgFolderBrowse.ShowDialog(this)== DialogResult.OK)
			{
				System.IO.StreamWriter tw=null;
				try
				{
					
					string key;
					string fileName;
					foreach(object so in this.packagesLst.SelectedItems )
					{
						key = so.ToString();
						// Spaces become underscores and each invalid file name character becomes
						// one, for example "Load 1/2" gives "Load_1_2.xml".
						fileName = dlgFolderBrowse.SelectedPath + "\\" + string.Join("_", key.Replace(" ","_").Split(System.IO.Path.GetInvalidFileNameChars())) + ".xml";
						tw= new System.IO.StreamWriter(fileName,false);
						UpdateConfig(true);
						DTS.Package2Class p=DtsDocumentor.DTSProcess.PackageDocumentor.GetPackage(packages[key]);
						tw.Write(DtsDocumentor.Xml.PackageSerializer.Serialize(p));
						tw.Close();
						tw=null;

					}	
				}
				catch(InvalidCastException ice)
				{
					// Only a cast failure whose message mentions DTS.CustomTask gets the install
					// message; other cast failures are logged.
					if(ice.Message.IndexOf("DTS.CustomTask")>0)	System.Windows.Forms.MessageBox.Show("The SQL Server 2000 SP2 is not installed. Please install latest Service pack\n to the server and client workstations. \nLatest service pack can be found at : \n http://www.microsoft.com/sql/downloads/2000/sp4.mspx.");
					else HandleException("Unable to export package to xml",ice);
				}
				catch(Exception ex)
				{
					HandleException("Unable to export package to xml",ex);
					
				}
				finally
				{
					// Closes a writer left open when an exception interrupted the loop.
					if(tw!=null)tw.Close();
					tw=null;
				}

			}		

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.DialogResult.OK==this.dlgFolderBrowse.ShowDialog(this))
			{
				this.txtPath.Text = this.dlgFolderBrowse.SelectedPath ;
			}
		}

		private void bookAdd_Click(object sender, System.EventArgs e)
		{
			DtsDocumentor.Network.WebManager.OpenUrl("http://www.dtsnews.example/dts/redirect.html");
		}

		private void lblFilter_Click(object sender, System.EventArgs e)
		{
			string keyword= this.txtFilter.Text ;
			RefreshPackages(keyword);
		}

		private void lblExport_Click(object sender, System.EventArgs e)
		{
			ExportPackage();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			ExportPackage();
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Stores the configuration on close; a failed save is ignored and the form still
				// closes.
				DtsDocumentor.Config.ConfigManager.Save();
			}
			catch(Exception)
			{

			}
		}

		private void Register()
		{
			DtsDocumentor.Forms.Registration rdlg = new DtsDocumentor.Forms.Registration();
			rdlg.ShowDialog(this);
		}

		private void lblRegister_Click(object sender, System.EventArgs e)
		{
			Register();
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			Register();
		}

		/// <summary>
		/// Loading a file skips server validation and moves straight to the package panel;
		/// cancelling the dialog leaves the wizard where it is.
		/// </summary>
		private void lblBrowse_Click(object sender, System.EventArgs e)
		{
			if(!LoadStructuredStorageFile())return;
			currentPanel++;
			ShowButtons();
			ShowPanels();
		}
		private bool LoadStructuredStorageFile()
		{
            dlgFileOpen.Filter = "Structured Storage File | *.dts";
			this.dlgFileOpen.DefaultExt="*.dts";
			this.dlgFileOpen.RestoreDirectory=true ;
			if(this.dlgFileOpen.ShowDialog()==DialogResult.OK)
			{
				// Kept so later UpdateConfig(true) calls pass the file path on through config.
				this.storageFilePath = this.dlgFileOpen.FileName;
                DTS.SavedPackageInfos infos = DtsDocumentor.DTSProcess.PackageDocumentor.GetPackageInfos(storageFilePath);
				LoadSavedPackageInfos(infos);
				return true;
			}
			return false;


		}

		/// <summary>
		/// Selects or clears every row to match the check box.
		/// </summary>
		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.packagesLst.Items.Count;i++)
			{
				this.packagesLst.SetSelected(i,chkSelectAll.Checked);
			}
		}

        /// <summary>
        /// Only writes to the trace log set up in Init, with message, exception text and stack
        /// trace; nothing is shown to the user.
        /// </summary>
        private void HandleException(string message, Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0}:\n{1}\n{2}\n",message, ex.Message, ex.StackTrace));

        }
	}
}
