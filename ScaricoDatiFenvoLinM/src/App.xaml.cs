/*
 * Starts the application from one base64-encoded JSON argument that carries its parameters.
 * Startup decodes the argument, sets the TLS protocols from a per-user registry value, picks the
 * first window from the TipoApp field and applies the requested UI language while keeping the PC's
 * date and number formats. It then lets only one instance run. Any failure on this path shows a
 * message box and ends the process with exit code 1.
 */
using System;
using System.Threading;
using System.Windows;
using System.Linq;
using Newtonsoft.Json;
using SymeNix.DownloadDataGtwM.Utilities;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.Net;
using Microsoft.Win32;

namespace ScaricoDatiFenvoLinM
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Runs on application start, before the StartupUri window is created, so everything it
        /// sets (culture, TLS protocols) applies to that window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string[] args = e.Args;
            // assegno la lingua di default
            string language = "it-IT";

            // With no argument the process exits silently with code 1.
            if (args != null && args.Length > 0)
            {
                // args[0] contiene i parametri serializzati in json e codificati in base64
                byte[] encbuff = Convert.FromBase64String(args[0]);
                string decodedString = Encoding.UTF8.GetString(encbuff);

                try
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                    };

                    Parameters param =
                        JsonConvert.DeserializeObject<Parameters>(decodedString, settings);

                    // The literal JSON "null" deserializes to a null object, which is handled here
                    // instead of failing on the first property access.
                    if (param == null)
                    {
                        MessageBox.Show(ScaricoDatiFenvoLinM.Properties.Resources.MissingInputParameters, ScaricoDatiFenvoLinM.Properties.Resources.FenvoLinTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                        Environment.Exit(1);
                    }

                    // Set before any window opens, so later HTTP calls from the windows use the
                    // chosen protocols.
                    CheckAndSetSecurityProtocol();

                    // determino la StartUpUri
                    if (param.TipoApp == 1)
                    {
                        StartupUri = new Uri("pack://application:,,,/DownloadDataGtwM;component/WinABISingleTest.xaml", UriKind.Absolute);
                    }
                    else if (param.TipoApp == 2)
                    {
                        StartupUri = new Uri("pack://application:,,,/DownloadDataGtwM;component/WinABIWinsorTest.xaml", UriKind.Absolute);
                    }
                    else if (param.TipoApp == 3)
                    {
                        StartupUri = new Uri("pack://application:,,,/DownloadDataGtwM;component/WinABIStandardTest.xaml", UriKind.Absolute);
                    }
                    else if (param.TipoApp == 4)
                    {
                        StartupUri = new Uri("pack://application:,,,/DownloadDataGtwM;component/WinAbiTestConfiguraStep2.xaml", UriKind.Absolute);
                    }

                    // A TipoApp outside 1–4 leaves StartupUri as it already was.
                    language = param.Language;

                    CultureInfo culture = null;
                    try
                    {
                        // An unrecognised culture name falls back to it-IT. A null Language makes
                        // this constructor throw, and the outer catch then ends the process.
                        culture = new CultureInfo(language);
                    }
                    catch (CultureNotFoundException)
                    {
                        culture = new CultureInfo("it-IT");
                    }

                    // copio il formato delle date e dei numeri dalla cultura del PC
                    var sysCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                    // Only the short patterns and number format are copied. For example, with
                    // Language "en-US" on a PC whose short date pattern is dd/MM/yyyy, resources
                    // load in English but dates still show as dd/MM/yyyy.
                    culture.DateTimeFormat.ShortDatePattern = sysCulture.DateTimeFormat.ShortDatePattern;
                    culture.DateTimeFormat.ShortTimePattern = sysCulture.DateTimeFormat.ShortTimePattern;
                    culture.NumberFormat = sysCulture.NumberFormat;
                    
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;

                    // Checked after the culture is set, so the alreadyRunning message is shown in
                    // the chosen language.
                    if (IsAlreadyRunning())
                    {
                        MessageBox.Show(ScaricoDatiFenvoLinM.Properties.Resources.alreadyRunning, ScaricoDatiFenvoLinM.Properties.Resources.FenvoLinTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                        Environment.Exit(1);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ScaricoDatiFenvoLinM.Properties.Resources.FenvoLinTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                    Environment.Exit(1);
                }
            }
            else
            {
                Environment.Exit(1);
            }
        }

        private bool IsAlreadyRunning()
        {
            // The count includes this process itself, so more than one means another copy with the
            // same process name is running.
            return Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1;
        }

        private void SetSecurityProtocol(string tlsVer)
        {
            // Turns a pipe-separated list into protocol flags. For example, "Tls12|TLS13|tls12"
            // becomes the distinct tokens tls12 and tls13, giving Tls12 | Tls13.
            if (!string.IsNullOrWhiteSpace(tlsVer))
            {
                var versions =
                    tlsVer.ToLower().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (versions != null && versions.Length > 0)
                {
                    versions = versions.Distinct().ToArray();
                    SecurityProtocolType protocolTypes =
                       SecurityProtocolType.SystemDefault;
                    for (int i = 0; i < versions.Length; i++)
                    {
                        // Matching is exact after lowercasing. Tokens are not trimmed, so "tls12 "
                        // with a trailing space matches no case and is ignored, as is any unknown
                        // token.
                        switch (versions[i])
                        {
                            case "ssl3":
                                protocolTypes |=
                                    SecurityProtocolType.Ssl3;
                                break;
                            case "tls":
                                protocolTypes |= SecurityProtocolType.Tls;
                                break;
                            case "tls11":
                                protocolTypes |= SecurityProtocolType.Tls11;
                                break;
                            case "tls12":
                                protocolTypes |= SecurityProtocolType.Tls12;
                                break;
                            case "tls13":
                                protocolTypes |= SecurityProtocolType.Tls13;
                                break;
                        }
                    }
                    ServicePointManager.SecurityProtocol = protocolTypes;
                }
            }
        }

        private void CheckAndSetSecurityProtocol()
        {
            try
            {
                // The value is read from the current user's hive. A missing key or value leaves
                // ServicePointManager.SecurityProtocol unchanged.
                using (var key = Registry.CurrentUser.OpenSubKey("METACLINIC\\Settings"))
                {
                    if (key != null)
                    {
                        var tlsVer = key.GetValue("TLSVer");
                        if (tlsVer != null)
                        {
                            SetSecurityProtocol(tlsVer.ToString());
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
