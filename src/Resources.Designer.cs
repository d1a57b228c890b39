namespace DranoZa {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DranoZa.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap ae_closed {
            get {
                object obj = ResourceManager.GetObject("ae_closed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ae_open {
            get {
                object obj = ResourceManager.GetObject("ae_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap af_closed {
            get {
                object obj = ResourceManager.GetObject("af_closed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap af_open {
            get {
                object obj = ResourceManager.GetObject("af_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_back {
            get {
                object obj = ResourceManager.GetObject("b_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_connected {
            get {
                object obj = ResourceManager.GetObject("b_connected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_disconnected {
            get {
                object obj = ResourceManager.GetObject("b_disconnected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_flash {
            get {
                object obj = ResourceManager.GetObject("b_flash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_forth {
            get {
                object obj = ResourceManager.GetObject("b_forth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_printer {
            get {
                object obj = ResourceManager.GetObject("b_printer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_reload {
            get {
                object obj = ResourceManager.GetObject("b_reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_save {
            get {
                object obj = ResourceManager.GetObject("b_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap b_settings {
            get {
                object obj = ResourceManager.GetObject("b_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Changelog_de {
            get {
                return ResourceManager.GetString("Changelog_de", resourceCulture);
            }
        }
        
        internal static string Changelog_en {
            get {
                return ResourceManager.GetString("Changelog_en", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap edit_symbol {
            get {
                object obj = ResourceManager.GetObject("edit_symbol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap header_left {
            get {
                object obj = ResourceManager.GetObject("header_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap header_logo {
            get {
                object obj = ResourceManager.GetObject("header_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_curtain {
            get {
                object obj = ResourceManager.GetObject("ico_curtain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_fail {
            get {
                object obj = ResourceManager.GetObject("ico_fail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_ok {
            get {
                object obj = ResourceManager.GetObject("ico_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_pending {
            get {
                object obj = ResourceManager.GetObject("ico_pending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_smoke {
            get {
                object obj = ResourceManager.GetObject("ico_smoke", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_transfer {
            get {
                object obj = ResourceManager.GetObject("ico_transfer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ico_vent {
            get {
                object obj = ResourceManager.GetObject("ico_vent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string index_de {
            get {
                return ResourceManager.GetString("index_de", resourceCulture);
            }
        }
        
        internal static string index_en {
            get {
                return ResourceManager.GetString("index_en", resourceCulture);
            }
        }
        
        internal static string License_de {
            get {
                return ResourceManager.GetString("License_de", resourceCulture);
            }
        }
        
        internal static string License_en {
            get {
                return ResourceManager.GetString("License_en", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap mshev_a1 {
            get {
                object obj = ResourceManager.GetObject("mshev_a1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_a2 {
            get {
                object obj = ResourceManager.GetObject("mshev_a2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_a3 {
            get {
                object obj = ResourceManager.GetObject("mshev_a3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_aa {
            get {
                object obj = ResourceManager.GetObject("mshev_aa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_ac {
            get {
                object obj = ResourceManager.GetObject("mshev_ac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_adown {
            get {
                object obj = ResourceManager.GetObject("mshev_adown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_aup {
            get {
                object obj = ResourceManager.GetObject("mshev_aup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_down {
            get {
                object obj = ResourceManager.GetObject("mshev_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_error {
            get {
                object obj = ResourceManager.GetObject("mshev_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_fm_close {
            get {
                object obj = ResourceManager.GetObject("mshev_fm_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_fm_open {
            get {
                object obj = ResourceManager.GetObject("mshev_fm_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_ok {
            get {
                object obj = ResourceManager.GetObject("mshev_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_r1 {
            get {
                object obj = ResourceManager.GetObject("mshev_r1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_r2 {
            get {
                object obj = ResourceManager.GetObject("mshev_r2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_r3 {
            get {
                object obj = ResourceManager.GetObject("mshev_r3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_r4 {
            get {
                object obj = ResourceManager.GetObject("mshev_r4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_rwa {
            get {
                object obj = ResourceManager.GetObject("mshev_rwa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_up {
            get {
                object obj = ResourceManager.GetObject("mshev_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev_vent {
            get {
                object obj = ResourceManager.GetObject("mshev_vent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_a {
            get {
                object obj = ResourceManager.GetObject("mshev2_a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_d1 {
            get {
                object obj = ResourceManager.GetObject("mshev2_d1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_d2 {
            get {
                object obj = ResourceManager.GetObject("mshev2_d2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_d3 {
            get {
                object obj = ResourceManager.GetObject("mshev2_d3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_d4 {
            get {
                object obj = ResourceManager.GetObject("mshev2_d4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_d5 {
            get {
                object obj = ResourceManager.GetObject("mshev2_d5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_e1 {
            get {
                object obj = ResourceManager.GetObject("mshev2_e1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_e2 {
            get {
                object obj = ResourceManager.GetObject("mshev2_e2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_e3 {
            get {
                object obj = ResourceManager.GetObject("mshev2_e3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_ebus {
            get {
                object obj = ResourceManager.GetObject("mshev2_ebus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_h {
            get {
                object obj = ResourceManager.GetObject("mshev2_h", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_m1 {
            get {
                object obj = ResourceManager.GetObject("mshev2_m1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_m2 {
            get {
                object obj = ResourceManager.GetObject("mshev2_m2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_mains {
            get {
                object obj = ResourceManager.GetObject("mshev2_mains", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_question {
            get {
                object obj = ResourceManager.GetObject("mshev2_question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_ventlock {
            get {
                object obj = ResourceManager.GetObject("mshev2_ventlock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mshev2_wts {
            get {
                object obj = ResourceManager.GetObject("mshev2_wts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] PdfSharp {
            get {
                object obj = ResourceManager.GetObject("PdfSharp", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sico_cable_hintergrund {
            get {
                object obj = ResourceManager.GetObject("sico_cable_hintergrund", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sico_token_hintergrund {
            get {
                object obj = ResourceManager.GetObject("sico_token_hintergrund", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sico_token_uhrzeit_hintergrund {
            get {
                object obj = ResourceManager.GetObject("sico_token_uhrzeit_hintergrund", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon prinomex_icon {
            get {
                object obj = ResourceManager.GetObject("prinomex_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static byte[] prinomex_logo {
            get {
                object obj = ResourceManager.GetObject("prinomex_logo", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
