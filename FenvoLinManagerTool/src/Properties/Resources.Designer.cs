namespace FenvoLinManagerTool.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("FenvoLinManagerTool.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AGGIORNAMENTO_ANNULLATO {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_ANNULLATO", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_FW {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_FW", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_FW_COMPLETATO {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_FW_COMPLETATO", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_FW_FALLITO {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_FW_FALLITO", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_SW {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_SW", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_SW_COMPLETATO {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_SW_COMPLETATO", resourceCulture);
            }
        }

        internal static string AGGIORNAMENTO_TERMINATO {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_TERMINATO", resourceCulture);
            }
        }

        internal static string AGGIORNA_GM_TITOLO {
            get {
                return ResourceManager.GetString("AGGIORNA_GM_TITOLO", resourceCulture);
            }
        }

        internal static string AUTENTICAZIONE_KO {
            get {
                return ResourceManager.GetString("AUTENTICAZIONE_KO", resourceCulture);
            }
        }

        internal static string AUTENTICAZIONE_OK {
            get {
                return ResourceManager.GetString("AUTENTICAZIONE_OK", resourceCulture);
            }
        }

        internal static string AUTENTICAZIONE_RICHIESTA {
            get {
                return ResourceManager.GetString("AUTENTICAZIONE_RICHIESTA", resourceCulture);
            }
        }

        internal static string CONFIGURAZIONE_GM_COMPLETATA {
            get {
                return ResourceManager.GetString("CONFIGURAZIONE_GM_COMPLETATA", resourceCulture);
            }
        }

        internal static string CONFIGURAZIONE_GM_INCORSO {
            get {
                return ResourceManager.GetString("CONFIGURAZIONE_GM_INCORSO", resourceCulture);
            }
        }

        internal static string CONNESSIONE_GM_INCORSO {
            get {
                return ResourceManager.GetString("CONNESSIONE_GM_INCORSO", resourceCulture);
            }
        }

        internal static string DISPOSITIVO_NON_COLLEGATO_NON_PRONTO {
            get {
                return ResourceManager.GetString("DISPOSITIVO_NON_COLLEGATO_NON_PRONTO", resourceCulture);
            }
        }

        internal static string ERRORE {
            get {
                return ResourceManager.GetString("ERRORE", resourceCulture);
            }
        }

        internal static string ERRORE_DECODIFICA_CAMPI {
            get {
                return ResourceManager.GetString("ERRORE_DECODIFICA_CAMPI", resourceCulture);
            }
        }

        internal static string FENVOLIN_NONTROVATO {
            get {
                return ResourceManager.GetString("FENVOLIN_NONTROVATO", resourceCulture);
            }
        }

        internal static string FW_AGGIORNATO {
            get {
                return ResourceManager.GetString("FW_AGGIORNATO", resourceCulture);
            }
        }

        internal static string NON_SCOLLEGARE_ALIMENTAZIONE {
            get {
                return ResourceManager.GetString("NON_SCOLLEGARE_ALIMENTAZIONE", resourceCulture);
            }
        }

        internal static string RIAVVIO_FENVOLIN {
            get {
                return ResourceManager.GetString("RIAVVIO_FENVOLIN", resourceCulture);
            }
        }

        internal static string STRUMENTI_GESTITI {
            get {
                return ResourceManager.GetString("STRUMENTI_GESTITI", resourceCulture);
            }
        }

        internal static string TRASFERIMENTO_DATI_COMPLETATO {
            get {
                return ResourceManager.GetString("TRASFERIMENTO_DATI_COMPLETATO", resourceCulture);
            }
        }

        internal static string TRASFERIMENTO_DATI_INCORSO {
            get {
                return ResourceManager.GetString("TRASFERIMENTO_DATI_INCORSO", resourceCulture);
            }
        }

        internal static string VERSIONE {
            get {
                return ResourceManager.GetString("VERSIONE", resourceCulture);
            }
        }

        internal static byte[] aggiornaFW_tar {
            get {
                return ((byte[])(ResourceManager.GetObject("aggiornaFW_tar", resourceCulture)));
            }
        }

        internal static byte[] aggiornaFWpro_tar {
            get {
                return ((byte[])(ResourceManager.GetObject("aggiornaFWpro_tar", resourceCulture)));
            }
        }

        internal static byte[] aggiornaFWopi_tar {
            get {
                return ((byte[])(ResourceManager.GetObject("aggiornaFWopi_tar", resourceCulture)));
            }
        }

        internal static byte[] aggiornaGEN_tar {
            get {
                return ((byte[])(ResourceManager.GetObject("aggiornaGEN_tar", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap fenvolin {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("fenvolin", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap LogoFenvolin {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("LogoFenvolin", resourceCulture)));
            }
        }
    }
}
