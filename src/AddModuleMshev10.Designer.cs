using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DranoZa
{
    public partial class AddModuleMshev10 : RelocalizableForm
    {
        private Zi100 zi;
        private int cur_module;
        private readonly byte[] types = new byte[] { 64, 32, 16 };

        public AddModuleMshev10()
        {

            // This call is required by the designer.
            InitializeComponent();
        }

        protected override void Relocalize()
        {
            Label1.Text = L10n.L("Please, connect the modules, each module type only once!");
        }

        private void NewModul_Load(object sender, EventArgs e)
        {
            zi = G.UC_P_MSHEV.zi;
            zi.EventLoaded += ZiEvent;
        }

        private void Write(string s)
        {
            tb_log.AppendText(s + "\r\n");
            tb_log.ScrollToCaret();
        }

        private void ZiEvent(MshevModule sender, MshevEvent e)
        {
            switch (e.code)
            {
                case MshevEvent.Update.DISCOVER:
                    if (e.result)
                    {
                        Write(L10n.L("Found!"));
                        RegisterThis();
                    }
                    else
                    {
                        Write(L10n.L("Not found!"));
                        DiscoverNext();
                    }

                    break;
                case MshevEvent.Update.MODULE_ADD:
                    if (e.result)
                    {
                        Write(L10n.L("Registered!"));
                    }
                    else
                    {
                        Write(L10n.L("Registration failed"));
                    }

                    DiscoverNext();
                    break;
            }
        }

        private void RegisterThis()
        {
            Write(L10n.L("Registering a") + " " + MshevModule.Type2Name(types[cur_module]) + " " + L10n.L("with address") + " " + cur_module.ToString());
            zi.AddModuleSn(zi.discovery_info.serial, (byte)cur_module);
        }

        private void DiscoverThis()
        {
            Write(L10n.L("Looking for a") + " " + MshevModule.Type2Name(types[cur_module]));
            zi.DiscoverModule(types[cur_module]);
        }

        private void DiscoverNext()
        {
            if (cur_module == (types.Length - 1))
            {
                Write(L10n.L("All done."));
            }
            else
            {
                cur_module += 1;
                DiscoverThis();
            }
        }

        private void B_configure_Click(object sender, EventArgs e)
        {
            tb_log.ResetText();
            cur_module = 0;
            DiscoverThis();
        }

        private void Add_module_FormClosing(object sender, FormClosingEventArgs e)
        {
            zi.EventLoaded -= ZiEvent;
            zi = null;
        }
    }
}
