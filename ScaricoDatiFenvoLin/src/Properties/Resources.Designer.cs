namespace ScaricoDatiFenvoLin.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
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
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ScaricoDatiFenvoLin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Help_icon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Help_icon", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap sanofi_mystar_plus {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sanofi_mystar_plus", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Sanofi {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Sanofi", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap power {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("power", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap fenvolin {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("fenvolin", resourceCulture)));
            }
        }
    }
}
