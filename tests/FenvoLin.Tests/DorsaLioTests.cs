/*
 * Checks the DorsaLio helpers. Crypt's string and file encryption each round-trip with the default
 * key, and the error list and the error table answer lookups for known and unknown entries.
 */
using System.IO;
using DorsaLio;
using Xunit;

namespace FenvoLin.Tests
{
    public class DorsaLioTests
    {
        [Fact]
        public void Crypt_StringRoundTripAndBadInput()
        {
            var c = new Crypt();
            string enc = c.CodificaStringa("Glicemia 120 mg/dl");
            Assert.NotEqual("Glicemia 120 mg/dl", enc);
            Assert.Equal("Glicemia 120 mg/dl", c.DecodificaStringa(enc));
            // Text that is not Base64 comes back as the string ERR instead of an exception.
            Assert.Equal("ERR", c.DecodificaStringa("not base64!"));
            c.Chiave = "ZZZZZZZZZZZZZZZZ";
            // Decoding with another key does not throw; it just fails to give the plain text back.
            Assert.NotEqual("Glicemia 120 mg/dl", c.DecodificaStringa(enc));
        }

        [Fact]
        public void Crypt_FileRoundTripOverSeveralBlocks()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, "a.txt"), enc = Path.Combine(dir, "a.enc"), dec = Path.Combine(dir, "a.dec");
            // 3004 characters, long enough to span several blocks, with a distinct tail so a lost
            // end would show.
            string text = new string('x', 3000) + "fine";
            File.WriteAllText(src, text);
            var c = new Crypt();
            c.CodificaFile(src, enc);
            Assert.NotEqual(text, File.ReadAllText(enc));
            c.DecodificaFile(enc, dec);
            Assert.Equal(text, File.ReadAllText(dec));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Errori_ListAndLookup()
        {
            var errs = new cErrori();
            errs.Add(new cErrore(1, "uno"));
            errs.Add(new cErrore(2, "due", "Load"));
            Assert.Equal(2, errs.NumeroErrori);
            // GetErrore takes a zero-based position: 1 is the second entry, the one added with
            // Load, and 2 is past the end, so it gives null.
            Assert.Equal("Load", errs.GetErrore(1).Dove);
            Assert.Null(errs.GetErrore(2));
            int n = 0;
            // The list enumerates its entries, and their numbers 1 and 2 add up to 3.
            foreach (cErrore e in errs) n += e.NumError;
            Assert.Equal(3, n);
            errs.CancellaErrori();
            Assert.Equal(0, errs.NumeroErrori);

            var lista = new ListaErrori();
            // -9999 is the generic entry. A number with no entry gives an empty description, and
            // GetErrore maps it to -9999 while keeping the place passed in.
            Assert.Equal("Errore Generico.", lista.GetDescrizione(-9999));
            Assert.Equal("", lista.GetDescrizione(5));
            cErrore unknown = lista.GetErrore(5, "Salva");
            Assert.Equal(-9999, unknown.NumError);
            Assert.Equal("Salva", unknown.Dove);
        }
    }
}
