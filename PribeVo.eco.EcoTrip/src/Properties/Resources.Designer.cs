namespace PribeVo.eco.EcoTrip.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The three images are blank placeholders (Properties/blank.png).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PribeVo.eco.EcoTrip.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static System.Drawing.Bitmap edit_small {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit_small", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap ToolStripHide {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolStripHide", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap ToolStripShow {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ToolStripShow", resourceCulture))); }
        }
    }
}
