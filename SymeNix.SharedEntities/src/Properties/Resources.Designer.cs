namespace SymeNix.SharedEntities.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il proprio file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymeNix.SharedEntities.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando la classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ANNI.
        /// </summary>
        internal static string ANAGRAFICA_ANNI {
            get {
                return ResourceManager.GetString("ANAGRAFICA_ANNI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Anni di Diabete.
        /// </summary>
        internal static string ANAGRAFICA_DETTAGLIO_ANNI_DIABETE {
            get {
                return ResourceManager.GetString("ANAGRAFICA_DETTAGLIO_ANNI_DIABETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Età.
        /// </summary>
        internal static string ANAGRAFICA_DETTAGLIO_ETA {
            get {
                return ResourceManager.GetString("ANAGRAFICA_DETTAGLIO_ETA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nascita.
        /// </summary>
        internal static string ANAGRAFICA_DETTAGLIO_NASCITA {
            get {
                return ResourceManager.GetString("ANAGRAFICA_DETTAGLIO_NASCITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cod. Pazienti.
        /// </summary>
        internal static string ANAGRAFICA_DETTAGLIO_PAZIENTE {
            get {
                return ResourceManager.GetString("ANAGRAFICA_DETTAGLIO_PAZIENTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a SCORE².
        /// </summary>
        internal static string ANAGRAFICA_DETTAGLIO_SCOREQ {
            get {
                return ResourceManager.GetString("ANAGRAFICA_DETTAGLIO_SCOREQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a BMI.
        /// </summary>
        internal static string BMI {
            get {
                return ResourceManager.GetString("BMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C-LDL.
        /// </summary>
        internal static string C_LDL {
            get {
                return ResourceManager.GetString("C-LDL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creatinina.
        /// </summary>
        internal static string Creatinina {
            get {
                return ResourceManager.GetString("Creatinina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimo Esame.
        /// </summary>
        internal static string DATA_ULTIMO_ESAME {
            get {
                return ResourceManager.GetString("DATA_ULTIMO_ESAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esame Raccomandato.
        /// </summary>
        internal static string ESAME_RACCOMANDATO {
            get {
                return ResourceManager.GetString("ESAME_RACCOMANDATO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Frequenza Raccomandata.
        /// </summary>
        internal static string FREQUENZA_RACCOMANDATA {
            get {
                return ResourceManager.GetString("FREQUENZA_RACCOMANDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a GFR.
        /// </summary>
        internal static string GFR {
            get {
                return ResourceManager.GetString("GFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a HbA1c.
        /// </summary>
        internal static string HbA1c {
            get {
                return ResourceManager.GetString("HbA1c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PAD.
        /// </summary>
        internal static string PAD {
            get {
                return ResourceManager.GetString("PAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PAS.
        /// </summary>
        internal static string PAS {
            get {
                return ResourceManager.GetString("PAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Peso.
        /// </summary>
        internal static string Peso {
            get {
                return ResourceManager.GetString("Peso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RICETTA - ESAMI.
        /// </summary>
        internal static string RICETTA_ESAMI {
            get {
                return ResourceManager.GetString("RICETTA_ESAMI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RICETTA - FARMACI.
        /// </summary>
        internal static string RICETTA_FARMACI {
            get {
                return ResourceManager.GetString("RICETTA_FARMACI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RICETTA - FARMACI DIABETE.
        /// </summary>
        internal static string RICETTA_FARMACI_DIABETE {
            get {
                return ResourceManager.GetString("RICETTA_FARMACI_DIABETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RICETTA - MATERIALI.
        /// </summary>
        internal static string RICETTA_MATERIALI {
            get {
                return ResourceManager.GetString("RICETTA_MATERIALI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a RICETTA - PRESTAZIONI.
        /// </summary>
        internal static string RICETTA_PRESTAZIONI {
            get {
                return ResourceManager.GetString("RICETTA_PRESTAZIONI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Target.
        /// </summary>
        internal static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }
    }
}
