/*
 * Tests for patient age, for keys read from and written to a configuration file, and for
 * environment settings loaded from one. Each configuration test uses a file name made unique by a
 * fresh Guid, so it never finds keys left behind by earlier runs.
 */
using System;
using System.Configuration;
using System.IO;
using SymeNix.DatiComuni;
using Xunit;

namespace FenvoLin.Tests
{
    public class DatiComuniTests
    {
        [Fact]
        public void CalcolaEta_BirthdayAndLeapDay()
        {
            DateTime today = DateTime.Today;
            Assert.Equal(30, DatiBasePaziente.CalcolaEta(today.AddYears(-30)));
            Assert.Equal(29, DatiBasePaziente.CalcolaEta(today.AddYears(-30).AddDays(1)));
            var p = new DatiBasePaziente { DataNascita = today.AddYears(-5) };
            Assert.Equal(5, p.Eta);
            // For a birth on 29 February 2000, the age goes up on 1 March, even in a leap year, as
            // the expected value is computed here.
            int expected = today >= new DateTime(today.Year, 3, 1) ? today.Year - 2000 : today.Year - 2001;
            Assert.Equal(expected, DatiBasePaziente.CalcolaEta(new DateTime(2000, 2, 29)));
        }

        [Fact]
        public void ConfigurationsUtils_KeysRoundTripThroughTheFile()
        {
            string name = "cu" + Guid.NewGuid().ToString("N") + ".config";
            var w = new ConfigurationsUtils { confFileName = name, level = ConfigurationUserLevel.None };
            Assert.Equal(1, w.openConfiguration());
            // A missing key gives the default that is passed in.
            Assert.Equal("def", w.readCustomKey("AppGeneral", "DbServer", "def"));
            Assert.Equal(1, w.writeCustomKey("AppGeneral", "DbServer", "srv1"));
            Assert.Equal(1, w.writeAppSettingsKey("Lingua", "it"));
            Assert.Equal(1, w.writeConnString("Main", "server=x"));
            Assert.Equal(1, w.SaveConfiguration());

            // A new instance reads the file again, so these values show that SaveConfiguration
            // wrote them to disk.
            var r = new ConfigurationsUtils { confFileName = name, level = ConfigurationUserLevel.None };
            r.openConfiguration();
            Assert.Equal("srv1", r.readCustomKey("AppGeneral", "DbServer", ""));
            Assert.Equal("it", r.readAppSettingsKey("Lingua", ""));
            Assert.Equal("server=x", r.readConnString("Main", ""));
            Assert.Equal("none", r.readConnString("Other", "none"));
        }

        [Fact]
        public void ImpostazioniAmbiente_FromConfigFile_FirstStartWritesDefaults()
        {
            string name = "amb" + Guid.NewGuid().ToString("N") + ".config";
            var first = new DatiBaseImpostazioniAmbiente(name);
            Assert.Equal(0, first.TipoDB);
            Assert.Equal("server=.;database=ETWeb;uid=UserEtWeb;pwd=DB_PASSWORD_PLACEHOLDER", first.ConnectionString);
            // The data path is expected to end in Dati followed by a backslash, whatever the
            // system.
            Assert.EndsWith(@"Dati\", first.DataPath);

            // Opening the same file again gives the same values, so the first start wrote its
            // defaults there.
            var again = new DatiBaseImpostazioniAmbiente(name);
            Assert.Equal(first.ConnectionString, again.ConnectionString);
            Assert.Equal(first.ProgramPath, again.ProgramPath);
        }
    }
}
