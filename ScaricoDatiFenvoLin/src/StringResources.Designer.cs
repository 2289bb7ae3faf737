namespace ScaricoDatiFenvoLin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ScaricoDatiFenvoLin.StringResources", typeof(StringResources).Assembly);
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

        internal static string FenvoLin_NotCompatible {
            get {
                return ResourceManager.GetString("FenvoLin_NotCompatible", resourceCulture);
            }
        }

        internal static string FenvoLin_NotReady {
            get {
                return ResourceManager.GetString("FenvoLin_NotReady", resourceCulture);
            }
        }

        internal static string FenvoLin_EmptyMeter {
            get {
                return ResourceManager.GetString("FenvoLin_EmptyMeter", resourceCulture);
            }
        }

        internal static string Istruzioni_AgaMatrix {
            get {
                return ResourceManager.GetString("Istruzioni_AgaMatrix", resourceCulture);
            }
        }

        internal static string MultiSelect_Beurer {
            get {
                return ResourceManager.GetString("MultiSelect_Beurer", resourceCulture);
            }
        }

        internal static string MultiSelect_Beurer_4849_USB {
            get {
                return ResourceManager.GetString("MultiSelect_Beurer_4849_USB", resourceCulture);
            }
        }

        internal static string MultiSelect_Roche {
            get {
                return ResourceManager.GetString("MultiSelect_Roche", resourceCulture);
            }
        }

        internal static string MultiSelect_RocheBLE {
            get {
                return ResourceManager.GetString("MultiSelect_RocheBLE", resourceCulture);
            }
        }

        internal static string MultiSelect_Terumo {
            get {
                return ResourceManager.GetString("MultiSelect_Terumo", resourceCulture);
            }
        }

        internal static string MultiSelect_BayerXT {
            get {
                return ResourceManager.GetString("MultiSelect_BayerXT", resourceCulture);
            }
        }

        internal static string MultiSelect_BayerNext {
            get {
                return ResourceManager.GetString("MultiSelect_BayerNext", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionGlucoTestDiaryBLE {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionGlucoTestDiaryBLE", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionSafeGlucoMonitor {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionSafeGlucoMonitor", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionBeGlicGoGlicUSB {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionBeGlicGoGlicUSB", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionGoGlicBLE {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionGoGlicBLE", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionBeGlicBLE {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionBeGlicBLE", resourceCulture);
            }
        }

        internal static string MultiSelect_PisSolutionGlucoTest {
            get {
                return ResourceManager.GetString("MultiSelect_PisSolutionGlucoTest", resourceCulture);
            }
        }

        internal static string SingleSelect_Beurer {
            get {
                return ResourceManager.GetString("SingleSelect_Beurer", resourceCulture);
            }
        }

        internal static string SingleSelect_Roche {
            get {
                return ResourceManager.GetString("SingleSelect_Roche", resourceCulture);
            }
        }

        internal static string SingleSelect_Terumo {
            get {
                return ResourceManager.GetString("SingleSelect_Terumo", resourceCulture);
            }
        }

        internal static string SingleSelect_MedTrustLunaDuo {
            get {
                return ResourceManager.GetString("SingleSelect_MedTrustLunaDuo", resourceCulture);
            }
        }

        internal static string SingleSelect_MedTrust {
            get {
                return ResourceManager.GetString("SingleSelect_MedTrust", resourceCulture);
            }
        }

        internal static string SingleSelect_BSI_VTRUST {
            get {
                return ResourceManager.GetString("SingleSelect_BSI_VTRUST", resourceCulture);
            }
        }

        internal static string SingleSelect_BSI {
            get {
                return ResourceManager.GetString("SingleSelect_BSI", resourceCulture);
            }
        }

        internal static string SingleSelect_BSI_Aria {
            get {
                return ResourceManager.GetString("SingleSelect_BSI_Aria", resourceCulture);
            }
        }

        internal static string SingleSelect_Pharmex_Italia {
            get {
                return ResourceManager.GetString("SingleSelect_Pharmex_Italia", resourceCulture);
            }
        }

        internal static string SingleSelect_Farsud {
            get {
                return ResourceManager.GetString("SingleSelect_Farsud", resourceCulture);
            }
        }

        internal static string SingleSelect_Foracare6Connect {
            get {
                return ResourceManager.GetString("SingleSelect_Foracare6Connect", resourceCulture);
            }
        }

        internal static string SingleSelect_Bruno {
            get {
                return ResourceManager.GetString("SingleSelect_Bruno", resourceCulture);
            }
        }

        internal static string SingleSelect_I_Sens {
            get {
                return ResourceManager.GetString("SingleSelect_I_Sens", resourceCulture);
            }
        }

        internal static string SingleSelect_Infopia {
            get {
                return ResourceManager.GetString("SingleSelect_Infopia", resourceCulture);
            }
        }

        internal static string SingleSelect_Bionime {
            get {
                return ResourceManager.GetString("SingleSelect_Bionime", resourceCulture);
            }
        }

        internal static string SingleSelect_Dana {
            get {
                return ResourceManager.GetString("SingleSelect_Dana", resourceCulture);
            }
        }

        internal static string SingleSelect_LifeScan {
            get {
                return ResourceManager.GetString("SingleSelect_LifeScan", resourceCulture);
            }
        }

        internal static string SingleSelect_Menarini {
            get {
                return ResourceManager.GetString("SingleSelect_Menarini", resourceCulture);
            }
        }

        internal static string SingleSelect_Ascensia {
            get {
                return ResourceManager.GetString("SingleSelect_Ascensia", resourceCulture);
            }
        }

        internal static string SingleSelect_Abbott {
            get {
                return ResourceManager.GetString("SingleSelect_Abbott", resourceCulture);
            }
        }

        internal static string SingleSelect_MicrotechEquil {
            get {
                return ResourceManager.GetString("SingleSelect_MicrotechEquil", resourceCulture);
            }
        }

        internal static string SingleSelect_ARKRAY {
            get {
                return ResourceManager.GetString("SingleSelect_ARKRAY", resourceCulture);
            }
        }

        internal static string SingleSelect_Clinivis {
            get {
                return ResourceManager.GetString("SingleSelect_Clinivis", resourceCulture);
            }
        }

        internal static string SingleSelect_ALPHA_PHARMA {
            get {
                return ResourceManager.GetString("SingleSelect_ALPHA_PHARMA", resourceCulture);
            }
        }
    }
}
