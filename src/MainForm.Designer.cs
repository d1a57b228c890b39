using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using global::Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class MainForm : RelocalizableForm
	{
		private SbusApp sbapp;
		public Firmware_flasher fw_flash = new Firmware_flasher();
		private bool startupDone;

		private bool fl_connecting;

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Panel P_UC;
		internal PortStatus PortStatus1;
		internal System.Windows.Forms.Label l_AppName;
		internal System.Windows.Forms.Button bConnect;
		internal System.Windows.Forms.Button bConfigure;
		internal System.Windows.Forms.ToolTip ToolTip1;
		internal System.Windows.Forms.Button bReload;
		internal CompanyLogo pLogo;
		public System.Windows.Forms.Label newexpiring;
		public System.Windows.Forms.Label TimeRemainingLbl;
		public System.Windows.Forms.Label CableInfoLbl;

		private string PfadZuTemp = @"C:\temp\";
		private static string PfadZuTempFile = @"C:\temp\eddsiml";
		private static System.Timers.Timer BearbeitungsmodusTimer;
		private static int _BearbeitungVerbleibend;

		public MainForm()
		{
			InitializeComponent();
		}

		public static int BearbeitungVerbleibend
		{
			get { return _BearbeitungVerbleibend; }
			set { _BearbeitungVerbleibend = value; }
		}

		static void SetBearbeitungsmodusTimer()
		{
			BearbeitungsmodusTimer = new System.Timers.Timer(60000);
			BearbeitungsmodusTimer.Elapsed += OnBearbeitungsTimerTimedEvent;
			BearbeitungsmodusTimer.AutoReset = true;
			BearbeitungsmodusTimer.Enabled = true;
		}

		static void OnBearbeitungsTimerTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
		{
			BearbeitungVerbleibend -= 1;
			SetEditModeFile(BearbeitungVerbleibend, PfadZuTempFile, 0);
			DranoZa.Misc.InvokeAction0(new System.Action(() =>
			{
				G.UC_Main.TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
			}));

			if (BearbeitungVerbleibend <= 0)
			{
				G.textio.Bearbeitungsmodus = false;
				BearbeitungsmodusTimer.Stop();
				BearbeitungsmodusTimer.Dispose();

				DranoZa.Misc.InvokeAction0(new System.Action(() =>
				{
					G.io.Disconnect();
					G.UC_Intro.BringToTop();
					G.UC_Main.bConnect.Image = G.UC_Main.fl_connecting ? Resources.b_connected : Resources.b_disconnected;
				}));
			}
		}

		public void SetUpdatemark(int foo)
		{
			if (foo == -1)
			{
				G.UC_Intro.UpdateExpiryDate(L10n.L("Cable valid for:") + " " + G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("Days"));
  
			}
			else if (foo == 1) 
			{
                G.UC_Intro.UpdateExpiryDate(L10n.L("Cable valid for:") + " " + G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days")); 
			}
			else if (foo == 2)
			{
                G.UC_Intro.UpdateExpiryDate(L10n.L("Cable valid for:") + " " + G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days"));
			}
		}

		public event EventHandler AppClosing = null;

		protected override void Relocalize()
		{
			ToolTip1.SetToolTip(bConnect, L10n.L("connect or disconnect a device"));
			ToolTip1.SetToolTip(bConfigure, L10n.L("interface configuration"));
			ToolTip1.SetToolTip(bReload, L10n.L("reconnect and reload"));

			newexpiring.Text = G.XLN.getTokens();


			if (G.XLN.goldenTokenActive)
			{ 
				G.UC_Main.CableInfoLbl.Text = G.XLN.getGoldenTokenRemaining(); 
				G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.Gold;


			}
			else
			{

				if (G.XLN.getExpiryDate().Days >= 0)
				{
					G.UC_Main.CableInfoLbl.Text = G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days");
				}
				else
				{
					G.UC_Main.CableInfoLbl.Text = "0 " + L10n.L("days");
				}
				G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.White;
			}
			

		}

		private void MF_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (PortController.Default.CurrentMode != PortController.DeviceMode.DISCONNECTED)
			{
				// not while a transaction or firmware flash is running
				this.ClickConnect(false);
				e.Cancel = true;
				return;
			}

			PortController.Default.Deinitialize();

			// size and pos of main window
			Point pt = new Point();
			Size sz = new Size();
			if (this.WindowState != FormWindowState.Normal)
			{
				pt = this.RestoreBounds.Location;
				sz = this.RestoreBounds.Size;
			}
			else
			{
				pt = this.Location;
				sz = this.Size;
			}
			Settings.Default.mainPos = string.Join(",", pt.X.ToString(), pt.Y.ToString(), sz.Width.ToString(), sz.Height.ToString());
			Settings.Default.mainMax = this.WindowState == FormWindowState.Maximized;
			Settings.Default.Save();

            // Send to parent that main window is closing
			AppClosing?.Invoke(null, null);
		}

		private void MF_Load(object sender, EventArgs e)
		{
            // make sure the uc is initialized
            G.UC_Main = this;

			// assure IniDir exists
			G.IniDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\DranoZa";
			if (!System.IO.Directory.Exists(G.IniDir))
			{
				System.IO.Directory.CreateDirectory(G.IniDir);
			}
			G.XLN.CheckFile();

			AppDomain.CurrentDomain.AssemblyResolve += (object s, ResolveEventArgs args) =>
			{
				//PdfSharp.dll um die Referenzen gegenlaufen lassen - Die PDF-DLL kommt aus den Resourcen der EXE.
				AssemblyName name = new AssemblyName(args.Name);
				if (name.Name.Equals("PdfSharp"))
				{
					return System.Reflection.Assembly.Load(Resources.PdfSharp);
				}
				return null;
			};

			Misc.ReassignControl(this, this.l_AppName, this.pLogo);
			Misc.ReassignControl(this, this.PortStatus1, this.pLogo);
			Misc.ReassignControl(this, this.bConnect, this.pLogo);
			Misc.ReassignControl(this, this.bReload, this.pLogo);
			Misc.ReassignControl(this, this.bConfigure, this.pLogo);
			Misc.ReassignControl(this, this.newexpiring, this.pLogo);
			Misc.ReassignControl(this, this.TimeRemainingLbl, this.pLogo);


			this.Text = Misc.GetAppName() + ' ' + Misc.GetAppVersion();
			l_AppName.Text = Misc.GetAppName() + ' ' + Misc.GetAppVersion();

			L10n.SetLanguage(Settings.Default.culture);

			DranoZa.Logger.Msg("--- starting up " + DranoZa.Misc.GetAppVersion() + " ---", DranoZa.Logger.LogLevel.SAVE);

			Microsoft.Win32.RegistryKey AppReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Prinomex");

			if ((AppReg != null))
			{
				string TextValue = Convert.ToString(AppReg.GetValue("DranoZa"));
				AppReg.Close();
			}
			else
			{
				// UI Sprache Setzen:
				L10n.SetLanguage(System.Globalization.CultureInfo.CurrentUICulture.Name);
				ConfirmLicense newLic = new ConfirmLicense();

                 

				if (newLic.ShowDialog() == DialogResult.OK)
				{
                    
					Microsoft.Win32.RegistryKey PrinomexLic = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Prinomex");
					PrinomexLic.SetValue("DranoZa", "1");
					PrinomexLic.Close();
				}
				else
				{
					
					// licence not confirmed -> exit
					Environment.Exit(0);
				}
			}
		




			P_UC.Controls.Add(G.UC_Connect);
			G.UC_Connect.Dock = DockStyle.Fill;
			G.UC_Connect.BringToTop();

			DranoZa.Logger.Msg("all loaded", DranoZa.Logger.LogLevel.NOSAVE);

   	
	

            if (!System.IO.Directory.Exists(PfadZuTemp))
			{
				System.IO.Directory.CreateDirectory(PfadZuTemp);
			}

			if (System.IO.File.Exists(PfadZuTempFile))
			{
				int MinVerbleibend = checkIfEditModeActive(PfadZuTempFile);
                
				if (MinVerbleibend > 0)
				{
					BearbeitungVerbleibend = MinVerbleibend;
					TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
					G.textio.Bearbeitungsmodus = true;
					SetBearbeitungsmodusTimer();
				}
				else
				{
					TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
					// Bearbeitungszeit abgelaufen
				}
			}
			else
			{
				TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
				// Kein Eintrag vorhanden
			}

			try
			{
				var keyboard = new Microsoft.VisualBasic.Devices.Keyboard();
				if (!keyboard.ShiftKeyDown)
				{
					// restore size and pos of main window
					string arr = Settings.Default.mainPos;
					Point loc = new Point(0, 0);
					Size siz = this.Size;
					if (!string.IsNullOrEmpty(arr))
					{
						string[] arrval = arr.Split(',');
						if (arrval.Length >= 2)
						{
							loc = new Point(int.Parse(arrval[0]), int.Parse(arrval[1]));
						}
						if (arrval.Length >= 4)
						{
							siz = new Size(int.Parse(arrval[2]), int.Parse(arrval[3]));
						}
						this.StartPosition = FormStartPosition.Manual;
						this.Size = siz;
						this.Location = loc;
						DranoZa.Logger.Msg("location and size restored", DranoZa.Logger.LogLevel.NOSAVE);
					}

					if (Settings.Default.mainMax)
						this.WindowState = FormWindowState.Maximized;
				}
			}
			catch (Exception ex)
			{
				DranoZa.Logger.Msg("failed restoring location: " + ex.Message, DranoZa.Logger.LogLevel.NOSAVE);
			}


			// main window initialized
			startupDone = true;
		}

		private void OnShow(object sender, EventArgs args)
		{
			bConnect.Focus();

			// port event handling
			PortController.Default.PortEvent += this.UpdateStatus;
			PortController.Default.DeviceEvent += this.UpdateStatus;
			PortController.Default.Initialize();
			PortStatus1.Initialize();
		}

		public bool CheckAdapterCompatibility(TProduct p)
		{
			if (p.IsCompatibleAdapter(PortController.Default.Port.ActiveAdapter))
				return true;

			AlertBox.WriteModal(L10n.L("_msg_adapter_incompatible") + "\r\n\r\n" + p.LongName);
			this.ClickConnect(false);
			return false;
		}


		private int checkIfEditModeActive(string Pfad)
		{
			System.IO.StreamReader fileReader = new System.IO.StreamReader(Pfad);
			string stringReader = fileReader.ReadLine();

			DateTime lastTime = DateTime.Now;
			int maxDurationTime = 0;
			int lastDurationTime = 0;

			try
			{
				while ((stringReader != null))
				{
					string[] parts = stringReader.Split(';');

					string caseSwitch = parts[0];


					switch (caseSwitch)
					{
						case "Datum":
							lastTime = DateTime.Parse(parts[1]);
							break;
						case "Dauer":
							maxDurationTime = Convert.ToInt32(parts[1]);
							break;
						case "Verbraucht":
							lastDurationTime = Convert.ToInt32(parts[1]);
							break;
					}
					// Read the next line
					stringReader = fileReader.ReadLine();
				}
				fileReader.Close();
			}
			catch (Exception ex)
			{
				fileReader.Close();
				return -1;
			}


			TimeSpan timeDifference = DateTime.Now.Subtract(lastTime);
			double verbliebeneMinuten = timeDifference.TotalMinutes;



			if (verbliebeneMinuten > maxDurationTime || (verbliebeneMinuten + lastDurationTime) > maxDurationTime || verbliebeneMinuten < 0)
				return -1;

			return (int)(maxDurationTime - verbliebeneMinuten);
		}


		private static void SetEditModeFile(int duration, string Pfad, int verbraucht)
		{
			System.IO.StreamWriter FrameReader = new System.IO.StreamWriter(Pfad);
			string stringSender = "Datum" + ";" + DateTime.Now.ToString();
			FrameReader.WriteLine(stringSender);
			stringSender = "Dauer" + ";" + duration.ToString();
			FrameReader.WriteLine(stringSender);
			FrameReader.WriteLine("Verbraucht" + ";" + verbraucht.ToString());
			FrameReader.Close();
		}

		public void ClickConnect(bool _fl_connecting)
		{
			if (PortController.Default.Port != null && PortController.Default.Port.Status == PortController.PortStatus.SL_OK)
			{
				if (G.textio.Bearbeitungsmodus == false & _fl_connecting)
				{
					ShowEnableEditMode();
				}

				// switch controls
				this.fl_connecting = _fl_connecting;
				G.UC_Connect.BringToTop();

				// start or stop i/o
				if (this.fl_connecting)
					G.io.ClickConnect();
				else
				{
					G.io.Disconnect();
					// revert to intro
					G.UC_Intro.BringToTop();
				}

				// button txt
				bConnect.Image = this.fl_connecting ? Resources.b_connected : Resources.b_disconnected;
			}
		}

		/// <summary>Offers edit mode for cable tokens (a WPF dialog), or resumes the time left in the edit-mode file.</summary>
		private void ShowEnableEditMode()
		{
			if (!System.IO.Directory.Exists(PfadZuTemp))
			{
				System.IO.Directory.CreateDirectory(PfadZuTemp);
			}

			if (System.IO.File.Exists(PfadZuTempFile))
			{
				int MinVerbleibend = checkIfEditModeActive(PfadZuTempFile);

				if (MinVerbleibend <= 0)
				{
					var EnableEditModeFrm = new Gui.Tokens.EnableEditMode();

					if (EnableEditModeFrm.ShowDialog() == true)
					{
						int resultTokens = EnableEditModeFrm.resultTokens;
						if (!PortController.Default.Port.SubtractKableTokens(resultTokens))
						{
							global::System.Windows.Forms.MessageBox.Show(L10n.L("Not enough token. Entering read only mode!"), L10n.L("Information"), System.Windows.Forms.MessageBoxButtons.OK);
						}
						else
						{
							BearbeitungVerbleibend = EnableEditModeFrm.ResultHours * 60;
							TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
							SetEditModeFile(BearbeitungVerbleibend, PfadZuTempFile, 0);
							G.textio.Bearbeitungsmodus = true;
							SetBearbeitungsmodusTimer();
						}
						EnableEditModeFrm = null;
					}
				}
				else
				{
					BearbeitungVerbleibend = MinVerbleibend;
					TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
					G.textio.Bearbeitungsmodus = true;
					SetBearbeitungsmodusTimer();
				}
			}
			else
			{
				var EnableEditModeFrm = new Gui.Tokens.EnableEditMode();
				if (EnableEditModeFrm.ShowDialog() == true)
				{
					int resultTokens = EnableEditModeFrm.resultTokens;
					if (!PortController.Default.Port.SubtractKableTokens(resultTokens))
					{
						global::System.Windows.Forms.MessageBox.Show(L10n.L("Not enough token. Entering read only mode!"), L10n.L("Information"), System.Windows.Forms.MessageBoxButtons.OK);  
					}
					else
					{
						   
						BearbeitungVerbleibend = EnableEditModeFrm.ResultHours * 60;
						TimeRemainingLbl.Text = BearbeitungVerbleibend.ToString("D4");
						SetEditModeFile(BearbeitungVerbleibend, PfadZuTempFile, 0);
						G.textio.Bearbeitungsmodus = true;
						SetBearbeitungsmodusTimer();

					}
                            EnableEditModeFrm = null;
				}
					 
			}
		}

		private void UpdateStatus(object sender, EventArgs args)
		{

			DranoZa.Misc.InvokeAction0(new System.Action(() =>
			{
				bConfigure.Visible = PortController.Default.Port.IsConfigurable();
				newexpiring.Text = (G.XLN.getTokens());

				if (G.XLN.goldenTokenActive)
				{
					G.UC_Main.CableInfoLbl.Text = G.XLN.getGoldenTokenRemaining();
					G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.Gold;


				}
				else
				{

					if (G.XLN.getExpiryDate().Days >= 0)
					{
						G.UC_Main.CableInfoLbl.Text = G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days");
					}
					else
					{
						G.UC_Main.CableInfoLbl.Text = "0 " + L10n.L("days");
					}
					G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.White;
				}
			}));
		}

		private void BReloadClick(object sender, EventArgs e)
		{
			this.ClickConnect(false);
			this.ClickConnect(true);
		}

		private void BConfigureClick(object sender, EventArgs e)
		{
			var port = PortController.Default.Port;
			port.Configure();
		}

		private void PLogoClick(object sender, EventArgs e)
		{
			var keyboard = new Microsoft.VisualBasic.Devices.Keyboard();
			if (keyboard.CtrlKeyDown && keyboard.AltKeyDown)
			{
				G.UC_Log.Show();
				G.UC_Log.BringToFront();
			}
		}

		private void BConnectClick(object sender, EventArgs e)
		{
			this.ClickConnect(!this.fl_connecting);
		}

		private void LanguageSelector1_Load(object sender, EventArgs e)
		{

		}

		private void newexpiring_Click_1(object sender, EventArgs e)
		{

			if (PortController.Default.Port != null && PortController.Default.Port.Status == PortController.PortStatus.SL_OK)
			{
				var CodeInputFrm = new DranoZa.Gui.Tokens.CodeEinloesen(L10n.L("Redeem Tokens"), G.XLN.getCableSerial());

				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(CodeInputFrm);
                CodeInputFrm.ShowDialog();

                // Refresh the token counter labels
                DranoZa.Misc.InvokeAction0(new System.Action(() =>
                {
                    newexpiring.Text = (G.XLN.getTokens());

                    if (G.XLN.goldenTokenActive)
                    {
                        G.UC_Main.CableInfoLbl.Text = G.XLN.getGoldenTokenRemaining();
                        G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.Gold;
                    }
                    else
                    {
                        if (G.XLN.getExpiryDate().Days >= 0)
                        {
                            G.UC_Main.CableInfoLbl.Text = G.XLN.getExpiryDate().Days.ToString() + " " + L10n.L("days");
                        }
                        else
                        {
                            G.UC_Main.CableInfoLbl.Text = "0 " + L10n.L("days");
                        }
                        G.UC_Main.CableInfoLbl.ForeColor = System.Drawing.Color.White;
                    }
                }));
            }
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		private void CableInfoLbl_Click(object sender, EventArgs e)
		{
			if (PortController.Default.Port != null && PortController.Default.Port.Status == PortController.PortStatus.SL_OK)
			{
				var CabelInfoFrm = new DranoZa.Gui.Tokens.KabelInfo(L10n.L("Cable information"), G.XLN.getCableSerial(), L10n.L("Golden Token valid till:"), L10n.L("Serialnumber:"), L10n.L("Cable valid till:"));

				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(CabelInfoFrm);
				CabelInfoFrm.ShowDialog();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.P_UC = new Panel();
			this.l_AppName = new Label();
			this.PortStatus1 = new PortStatus();
			this.bConnect = new Button();
			this.bConfigure = new Button();
			this.ToolTip1 = new ToolTip(this.components);
			this.bReload = new Button();
			this.pLogo = new CompanyLogo();
			this.newexpiring = new Label();
			this.TimeRemainingLbl = new Label();
			this.CableInfoLbl = new Label();
			this.SuspendLayout();
			//
			// P_UC
			//
			this.P_UC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.P_UC.Location = new Point(3, 116);
			this.P_UC.Name = "P_UC";
			this.P_UC.Size = new Size(1133, 453);
			this.P_UC.TabIndex = 4;
			//
			// l_AppName
			//
			this.l_AppName.AutoSize = true;
			this.l_AppName.BackColor = Color.Transparent;
			this.l_AppName.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.l_AppName.ForeColor = Color.White;
			this.l_AppName.Location = new Point(12, 9);
			this.l_AppName.Name = "l_AppName";
			this.l_AppName.Size = new Size(170, 33);
			this.l_AppName.TabIndex = 1;
			this.l_AppName.Text = "DranoZa";
			//
			// PortStatus1
			//
			this.PortStatus1.BackColor = Color.Transparent;
			this.PortStatus1.Location = new Point(18, 49);
			this.PortStatus1.Name = "PortStatus1";
			this.PortStatus1.Size = new Size(151, 51);
			this.PortStatus1.TabIndex = 0;
			//
			// bConnect
			//
			this.bConnect.BackColor = SystemColors.Control;
			this.bConnect.FlatAppearance.BorderColor = Color.Red;
			this.bConnect.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bConnect.Image = Resources.b_disconnected;
			this.bConnect.Location = new Point(175, 49);
			this.bConnect.Name = "bConnect";
			this.bConnect.Size = new Size(136, 47);
			this.bConnect.TabIndex = 1;
			this.bConnect.UseVisualStyleBackColor = true;
			this.bConnect.Click += new EventHandler(this.BConnectClick);
			//
			// bConfigure
			//
			this.bConfigure.BackColor = SystemColors.Control;
			this.bConfigure.FlatAppearance.BorderColor = Color.Red;
			this.bConfigure.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bConfigure.Image = Resources.b_settings;
			this.bConfigure.Location = new Point(372, 49);
			this.bConfigure.Name = "bConfigure";
			this.bConfigure.Size = new Size(49, 47);
			this.bConfigure.TabIndex = 3;
			this.bConfigure.UseVisualStyleBackColor = true;
			this.bConfigure.Visible = false;
			this.bConfigure.Click += new EventHandler(this.BConfigureClick);
			//
			// bReload
			//
			this.bReload.BackColor = SystemColors.Control;
			this.bReload.FlatAppearance.BorderColor = Color.Red;
			this.bReload.Font = new Font("Microsoft Sans Serif", 26.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.bReload.Image = Resources.b_reload;
			this.bReload.Location = new Point(317, 49);
			this.bReload.Name = "bReload";
			this.bReload.Size = new Size(49, 47);
			this.bReload.TabIndex = 2;
			this.bReload.UseVisualStyleBackColor = true;
			this.bReload.Click += new EventHandler(this.BReloadClick);
			//
			// pLogo
			//
			this.pLogo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pLogo.BackColor = Color.FromArgb(227, 0, 27);
			this.pLogo.BackgroundImage = Resources.header_left;
			this.pLogo.BackgroundImageLayout = ImageLayout.None;
			this.pLogo.Location = new Point(0, 0);
			this.pLogo.Name = "pLogo";
			this.pLogo.Size = new Size(1136, 115);
			this.pLogo.TabIndex = 5;
			this.pLogo.Click += new EventHandler(this.PLogoClick);
			//
			// newexpiring
			//
			this.newexpiring.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.newexpiring.BackColor = Color.Transparent;
			this.newexpiring.Font = new Font("Courier New", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.newexpiring.ForeColor = Color.White;
			this.newexpiring.Image = Resources.sico_token_hintergrund;
			this.newexpiring.Location = new Point(630, 2);
			this.newexpiring.Name = "newexpiring";
			this.newexpiring.Size = new Size(183, 37);
			this.newexpiring.TabIndex = 6;
			this.newexpiring.Text = "-";
			this.newexpiring.TextAlign = ContentAlignment.MiddleCenter;
			this.newexpiring.Click += new EventHandler(this.newexpiring_Click_1);
			//
			// TimeRemainingLbl
			//
			this.TimeRemainingLbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.TimeRemainingLbl.BackColor = Color.Transparent;
			this.TimeRemainingLbl.Font = new Font("Courier New", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.TimeRemainingLbl.ForeColor = Color.White;
			this.TimeRemainingLbl.Image = Resources.sico_token_uhrzeit_hintergrund;
			this.TimeRemainingLbl.Location = new Point(630, 39);
			this.TimeRemainingLbl.Name = "TimeRemainingLbl";
			this.TimeRemainingLbl.Size = new Size(183, 37);
			this.TimeRemainingLbl.TabIndex = 7;
			this.TimeRemainingLbl.Text = "-";
			this.TimeRemainingLbl.TextAlign = ContentAlignment.MiddleCenter;
			//
			// CableInfoLbl
			//
			this.CableInfoLbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.CableInfoLbl.BackColor = Color.Transparent;
			this.CableInfoLbl.Font = new Font("Courier New", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.CableInfoLbl.ForeColor = Color.White;
			this.CableInfoLbl.Image = Resources.sico_cable_hintergrund;
			this.CableInfoLbl.Location = new Point(630, 76);
			this.CableInfoLbl.Name = "CableInfoLbl";
			this.CableInfoLbl.Size = new Size(183, 37);
			this.CableInfoLbl.TabIndex = 8;
			this.CableInfoLbl.Text = "-";
			this.CableInfoLbl.TextAlign = ContentAlignment.MiddleCenter;
			this.CableInfoLbl.Click += new EventHandler(this.CableInfoLbl_Click);
			//
			// MainForm
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(1138, 573);
			this.Controls.Add(this.CableInfoLbl);
			this.Controls.Add(this.TimeRemainingLbl);
			this.Controls.Add(this.newexpiring);
			this.Controls.Add(this.l_AppName);
			this.Controls.Add(this.bReload);
			this.Controls.Add(this.bConfigure);
			this.Controls.Add(this.bConnect);
			this.Controls.Add(this.PortStatus1);
			this.Controls.Add(this.P_UC);
			this.Controls.Add(this.pLogo);
			this.MinimumSize = new Size(800, 500);
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormClosing += new FormClosingEventHandler(this.MF_FormClosing);
			this.Load += new EventHandler(this.MF_Load);
			this.Shown += new EventHandler(this.OnShow);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

}
