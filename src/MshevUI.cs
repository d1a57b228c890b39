/*
 * Lists the modules of an MSHEV bus in a grid and keeps each row in step with a module object held
 * in mpool, keyed by bus address. Connect clears everything, registers the ZI100 and starts a 300
 * ms timer. Each tick, while nothing is queued for transmission, the timer first requests ZI100
 * info and later polls one grid row at a time, round-robin. Replies arrive as events: ZiHandler
 * checks the version, sets the connected state and follows the node map, and GenericHandler
 * redraws a row or swaps a module whose type proved wrong.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;


namespace DranoZa
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public partial class MshevUI : RelocalizableUserControl
	{
		public Zi100 zi;
		/// <summary>
		/// Set at the first FLAGS event from the ZI100, so the node map is requested once per
		/// connection.
		/// </summary>
		private Boolean fl_configdownloaded;
		/// <summary>
		/// Stays false until the ZI100 reports major version 0. Until then ControlTick only
		/// requests info.
		/// </summary>
		private bool fl_version_checked;

		/// <summary>
		/// Returns a snapshot copied under moduleLock, so callers can iterate while modules are
		/// added or removed.
		/// </summary>
		internal MshevModule[] GetModules()
		{
			MshevModule[] ret = null;

			lock (moduleLock)
			{
				ret = new MshevModule[mpool.Count];
				mpool.Values.CopyTo(ret, 0);
			}

			return ret;
		}


		/// <summary>
		/// Index of the grid row that the next tick polls.
		/// </summary>
		private int lastNode;

		readonly object moduleLock = new object();
		readonly private Dictionary<byte, MshevModule> mpool = new Dictionary<byte, MshevModule>();

		/// <summary>
		/// No SynchronizingObject is set, so Elapsed runs ControlTick on a thread-pool thread
		/// rather than the UI thread.
		/// </summary>
		readonly System.Timers.Timer control_timer = new System.Timers.Timer
		{
			Interval = 300,
			AutoReset = true
		};

		private void ControlTick(object sender, EventArgs args)
		{
			// No polling while transmissions are still queued.
			if (mshevio.tx_queue.Count > 0)
				return;

			if (!fl_version_checked)
			{
				zi.ReloadInfo();
				return;
			}

			try
			{
				// Example: with 3 rows and lastNode 3, the index wraps to 0 and this tick polls
				// nothing.
				if (lastNode >= dgModules.Rows.Count)
				{
					lastNode = 0;
					return;
				}
				// The module object is kept in the hidden _module column by ModuleUpdate.
				MshevModule m = (MshevModule)dgModules.Rows[lastNode].Cells["_module"].Value;

				// Flags are polled every round. Name and groups are loaded only once, and only
				// from modules that are not timed out.
				m.ReloadFlags();
				if (!m.Timeout)
				{
					if (!m.fl_name_loaded) m.ReloadName();
					if (m.Type == MshevModule.ModuleCode.MR120)
					{
						Mr120 mm = (Mr120)m;
						if (!mm.vg_loaded) mm.ReloadVentGroup();
						if (!mm.ag_loaded) mm.ReloadAlarmGroup();
					}
				}

				lastNode++;
				if (lastNode >= dgModules.Rows.Count) lastNode = 0;
			} catch (Exception)
			{
				// Any exception makes the next tick start again at the first row.
				lastNode = 0;
			}

		}
		internal MshevIO mshevio = new MshevIO();
		public MshevUI()
		{
			this.InitializeComponent();
			control_timer.Elapsed += ControlTick;
			mshevio.uassoc_handler = ProcessUnassociated;

			dgModules.Font = new Font("Verdana", 12);
			dgModules.DefaultCellStyle.Font = dgModules.Font;
			dgModules.Sort(dgModules.Columns["_address"], System.ComponentModel.ListSortDirection.Descending);
			dgModules.Columns["_address"].DefaultCellStyle.Font = new Font("Verdana", 8);

			DataGridViewImageColumn img = new DataGridViewImageColumn
			{
				HeaderText = "LEDs",
				Name = "_leds",
				ImageLayout = DataGridViewImageCellLayout.Zoom,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				Resizable = DataGridViewTriState.True,
				FillWeight = 1,
				Width = 300
			};
			// Index 2 places the LED column after Address and Type, before RG.
			dgModules.Columns.Insert(2, img);

		}
		/// <summary>
		/// Modules no longer in mpool are ignored. A module's row is created on its first update,
		/// and later updates rewrite that same row.
		/// </summary>
		private void ModuleUpdate(MshevModule m)
		{
			lock (moduleLock)
			{

			if (!mpool.ContainsValue(m))
					return;
			if (m.dRow == null)
			{
				int idx = dgModules.Rows.Add();

				m.dRow = dgModules.Rows[idx];
				// Mono's new row cells lose the column's Zoom, which squeezes the LED strip into the cell.
				((DataGridViewImageCell)m.dRow.Cells["_leds"]).ImageLayout = DataGridViewImageCellLayout.Zoom;

			}
			try
			{
				// The ZI100 shows "-" instead of its address.
				m.dRow.Cells["_address"].Value = m.address == Mshev.ADDR_ZI ? "-" : m.address.ToString();
				m.dRow.Cells["_type"].Value = m.Type;
				m.dRow.Cells["_rg"].Value = m.Ag;
				m.dRow.Cells["_vg"].Value = m.Vg;
				m.dRow.Cells["_leds"].Value = m.StatusLed;
				m.dRow.Cells["_name"].Value = m.name;
				m.dRow.Cells["_module"].Value = m;
				// Mono leaves rows at their first height whatever AutoSizeRowsMode says, and its
				// AutoResizeRow takes the LED strip at full height. The row is as tall as its font's
				// text plus 5 px of margins and border, the least under which Mono draws the text at
				// every zoom; TableZoomer does the same on a zoom.
				m.dRow.Height = dgModules.Font.Height + 5;
			}
			catch (Exception) { }

			try
			{
				// Timed-out modules are drawn in grey and responding ones in black.
				if (!m.Timeout)
				{
					m.dRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
				}
				else
				{
					m.dRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
				}
			}
			catch (System.Exception)
			{
			}
			}
		}
		/// <summary>
		/// On FLAGS, a module marked as the wrong type is replaced instead of redrawn. The
		/// replacement is drawn through ModuleRegister.
		/// </summary>
		private void GenericHandler(MshevModule m, MshevEvent ev)
		{
			if (ev.code == MshevEvent.Update.FLAGS)
			{
				if (m.fl_type_invalid)
				{
					ChangeModuleType(m);
					return;
				}
			}

			ModuleUpdate(m);
		}
		private void ZiHandler(MshevModule m, MshevEvent ev)
		{
			switch (ev.code)
			{
				case MshevEvent.Update.INFO:
					if (!fl_version_checked)
					{
						// Any major version other than 0 ends the connection.
						if (zi.info.maj != 0)
						{
							zi.Disconnect();
							AlertBox.Write(L10n.L("This MSHEV version is not supported by this software."));
							PortController.Default.ChangeDeviceMode(PortController.DeviceMode.DISCONNECTED);
						}
						else
						{
							fl_version_checked = true;
							// Runs a tick at once rather than waiting up to 300 ms for the timer.
							ControlTick(null, null);
						}
					}

					return;
				case MshevEvent.Update.TIMEOUT:
					ModuleUpdate(zi);
					return;
				case MshevEvent.Update.FLAGS:
					ModuleUpdate(zi);
					// The first FLAGS reply from the ZI100 is what switches the device mode to
					// CONNECTED.
					PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTED);

					if (!fl_configdownloaded)
					{
						fl_configdownloaded = true;
						zi.ReloadNodes();
					}

					return;

				case MshevEvent.Update.NODEMAP:


					int n = 0;

					// Walks addresses 0 to 127. A set bit adds a missing module as unknown type,
					// and a cleared bit releases a module present in mpool along with its row.
					for (byte addr = 0; addr <= 127; addr++)
					{
						if (zi.nodemap[addr])
						{
							n++;

							if (!mpool.ContainsKey(addr))
							{
								ModuleAdd(addr, MshevModule.ModuleCode.unknown);
							}
						}
						else
						{
							if (mpool.ContainsKey(addr))
							{
								ModuleRelease(mpool[addr]);
							}
						}
					}

					return;

				case MshevEvent.Update.MODULE_ADD:

					// Adds a row only when the ZI100 reports success, using the address it
					// recorded.
					if (ev.result) ModuleAdd(zi.added_module_address, MshevModule.ModuleCode.unknown);
					return;

			}
		}

		public void Connect()
		{
			// Only the universal adapter is accepted. Otherwise the connect button is reset and
			// nothing else is touched.
			if (PortController.Default.Port.ActiveAdapter != PortController.ADAPTER_TYPE.UNIVERSAL)
			{
				AlertBox.WriteModal(L10n.L("_msg_adapter_incompatible") + "\r\n\r\nMSHEV ZI100 0.x");
				G.UC_Main.ClickConnect(false);
				return;
			}

			PortController.Default.ChangeDeviceMode(PortController.DeviceMode.CONNECTING);
			G.UC_P_MSHEV.BringToTop();
			dgModules.Rows.Clear();
			this.mpool.Clear();
			mshevio.purge_tx();

			// Registered through ModuleAdd, the ZI100 gets GenericHandler as well as ZiHandler.
			zi = (Zi100)ModuleAdd(Mshev.ADDR_ZI, MshevModule.ModuleCode.ZI100);
			zi.EventLoaded += ZiHandler;

			fl_version_checked = false;
			fl_configdownloaded = false;
			ControlTick(null, null);
			control_timer.Start();
		}

		public MshevModule ModuleFind(byte addr)
		{
			lock (moduleLock)
			{

			if (mpool.ContainsKey(addr))
			{
				return mpool[addr];
			}
			else
			{
				return null;
			}
			}
		}
		/// <summary>
		/// Replaces any module already stored at the same address.
		/// </summary>
		private void ModuleRegister(MshevModule m)
		{
			lock (moduleLock)
			{

			mpool[m.address] = m;
			m.EventLoaded += GenericHandler;
			}

			// executed right about the time when the very
			// first _SelectedIndexChanged event happens
			// also populates dRow
			ModuleUpdate(m);
		}
		/// <summary>
		/// Codes without a matching case get a plain MshevModule.
		/// </summary>
		private MshevModule ModuleAdd(byte addr, MshevModule.ModuleCode t)
		{
			MshevModule ret;
			switch (t)
			{
				case MshevModule.ModuleCode.MI100:
					ret = new Mi100();
					break;
				case MshevModule.ModuleCode.MR120:
					ret = new Mr120();
					break;
				case MshevModule.ModuleCode.SI100:
					ret = new Si100();
					break;
				case MshevModule.ModuleCode.ZI100:
					ret = new Zi100();
					break;
				default:
					ret = new MshevModule();
					break;
			}

			ret.address = addr;

			ModuleRegister(ret);

			return ret;
		}
		/// <summary>
		/// Called from ModuleRelease while moduleLock is held. The grid row is left to the caller.
		/// </summary>
		private void ModuleClear(MshevModule m)
		{
			mpool.Remove(m.address);
			m.Release();
			

			m.EventLoaded -= GenericHandler;
		}
		public void ModuleRelease(MshevModule m)
		{
			lock (moduleLock)
			{

			if (m.dRow != null)
			{
				dgModules.Rows.Remove(m.dRow);
				m.dRow = null;
			}
			ModuleClear(m);
			}
		}
		private string keybuf = "";

		/// <summary>
		/// The old row is handed to the replacement, so ModuleUpdate rewrites it instead of adding
		/// a second row.
		/// </summary>
		private void ChangeModuleType(MshevModule m)
		{
			MshevModule m2 = m.ChangeType;
			m2.dRow = m.dRow;
        
			mpool.Remove(m.address);
			m.Release();
			ModuleRegister(m2);
		}
		public void ProcessUnassociated(MshevPacket pkt)
		{
			Logger.Msg("received " + pkt.Dump(), Logger.LogLevel.NOSAVE);
		}


		private void LV_MR_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Clicks on the header row or header column are ignored.
			if (e.ColumnIndex == -1 | e.RowIndex == -1) return;

			try
			{
				ModuleManager mm = new ModuleManager((MshevModule)dgModules.Rows[e.RowIndex].Cells["_module"].Value);
				mm.ShowDialog();
			} catch (Exception ex)
			{
				Logger.Msg("exception: " + ex.Message, Logger.LogLevel.NOSAVE);
			}
		}


		/// <summary>
		/// With flForced, the ZI100 is told to disconnect before the I/O link is closed.
		/// </summary>
		internal void OnClose(bool flForced=true)
		{
			Logger.Msg("disconnecting, forced " + flForced.ToString(), Logger.LogLevel.NOSAVE);
			control_timer.Stop();
			mshevio.purge_tx();
			if (flForced && zi!=null) zi.Disconnect();
			mpool.Clear();
			mshevio.disconnect();
		}

		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			TableZoomer.MouseWheel(dgModules, e.Delta);
		}

		private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				dgModules.ClearSelection();
				return;
			}

			TableZoomer.KeyDown(dgModules, e);
		}

		private void BAddModulesClick(object sender, EventArgs e)
		{
			// Modifier keys are read at click time. Ctrl+Alt is checked first, so Ctrl+Alt+Shift
			// also opens AddModules; Shift alone opens AddModuleMshev10, and a plain click opens
			// AddModule.
			Keyboard kbd = new Keyboard();
			if (kbd.CtrlKeyDown && kbd.AltKeyDown)
			{
				AddModules b = new AddModules();
				b.ShowDialog();
				return;
			}
			else if (kbd.ShiftKeyDown)
			{
				AddModuleMshev10 b = new AddModuleMshev10();
				b.ShowDialog();
				return;
			}

			AddModule a = new AddModule();
			a.ShowDialog();
			return;
		}

		protected override void Relocalize()
		{
			dgModules.Columns["_address"].HeaderText = L10n.L("Address");
			dgModules.Columns["_type"].HeaderText = L10n.L("Type");
			dgModules.Columns["_rg"].HeaderText = L10n.L("Alarm Group");
			dgModules.Columns["_vg"].HeaderText = L10n.L("Vent Group");
			dgModules.Columns["_leds"].HeaderText = L10n.L("LEDs");
			dgModules.Columns["_name"].HeaderText = L10n.L("Name");
		}

		private void HScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			// Sets an absolute zoom from the scrollbar value, which the designer limits to 5 to
			// 40.
			TableZoomer.UpdateSizeAbs(dgModules, HScrollBar1.Value);
		}

		private void P02_MSHEV_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typed characters are kept while they remain a prefix of the compared string. On a
			// mismatch the buffer restarts with the last character, and the alert shows once all
			// eight characters have matched in order.
			keybuf += e.KeyChar.ToString();
			if (string.Compare(keybuf, 0, "EvilMode", 0, keybuf.Length) == 0)
			{
				if (keybuf.Length == 8)
				{
					AlertBox.Write("Access granted.");
				}
			}
			else
				keybuf = e.KeyChar.ToString();
		}

		private void BPrint_Click(object sender, EventArgs e)
		{

			ConfigurationPrinter cp = new ConfigurationPrinter();
			cp.ShowDialog();

		}
	}
}
