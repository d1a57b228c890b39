namespace DranoZa
{
    /// <summary>
    /// A page of the module manager. ModuleManager hands itself over with set_mm, then calls
    /// Reload and ShowMe when the page comes up and HideMe when it goes. ButtonProperties says
    /// which of the manager's buttons the page uses: bit 0 Apply, bit 1 Reload.
    /// </summary>
    public class MmPane : RelocalizableUserControl
    {
        protected ModuleManager mm;

        protected MshevModule m => mm?.m;

        public void set_mm(ModuleManager _mm)
        {
            mm = _mm;
        }

        public virtual int ButtonProperties => 0;

        public virtual void Reload()
        {
        }

        public virtual void Apply()
        {
        }

        public virtual void ShowMe()
        {
        }

        public virtual void HideMe()
        {
        }
    }

    /// <summary>
    /// A configuration page: it follows the module's events while shown. Reload and Apply show
    /// what is under way in the manager's status line; the module's WriteConfig authorizes itself.
    /// </summary>
    public class MmConfig : MmPane
    {
        public override int ButtonProperties => 3;

        protected virtual void ConfigUpdated(MshevModule mthis, MshevEvent mev)
        {
        }

        public override void Reload()
        {
            mm.SetStatusText(L10n.L("loading configuration"));
        }

        public override void Apply()
        {
            mm.SetStatusText(L10n.L("saving configuration"));
        }

        public override void ShowMe()
        {
            mm.m.EventLoaded += ConfigUpdated;
        }

        public override void HideMe()
        {
            if (mm.m != null)
                mm.m.EventLoaded -= ConfigUpdated;
        }
    }
}
