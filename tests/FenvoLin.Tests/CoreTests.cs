/*
 * Tests that pin the results of shared helpers: statistics over lists of doubles, bit operations
 * on an int, password and encrypted-column helpers, database type mapping, a JSON contract
 * resolver that drops chosen properties, and dashboard tile states. Each Fact uses static members
 * or its own fresh objects, so none depends on another or on run order. Where two assertions sit
 * on either side of a limit, they fix which side the limit falls on.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SymeNix.Core.BaseClasses;
using SymeNix.Core.Utilities;
using Xunit;

namespace FenvoLin.Tests
{
    public class CoreTests
    {
        [Fact]
        public void Calcoli_DeviationAndPercentile()
        {
            // Population deviation: the mean is 5, the squared deviations sum to 32, 32/8 = 4 and
            // its root is 2. The third argument compares to 6 decimal places.
            Assert.Equal(2.0, Calcoli.CalcolaDeviazioneStandard(new List<double> { 2, 4, 4, 4, 5, 5, 7, 9 }).Value, 6);
            // Sorted, the list is 1,2,3,4: 0.5 gives 2.5, halfway between the middle two values,
            // and 0 and 1 give the least and the greatest.
            Assert.Equal(2.5, Calcoli.CalcolaPercentile(new List<double> { 4, 1, 3, 2 }, 0.5).Value, 6);
            Assert.Equal(1.0, Calcoli.CalcolaPercentile(new List<double> { 4, 1, 3, 2 }, 0).Value, 6);
            Assert.Equal(4.0, Calcoli.CalcolaPercentile(new List<double> { 4, 1, 3, 2 }, 1).Value, 6);
            // A list with no number left once NaN is dropped, or an empty list, gives null.
            Assert.Null(Calcoli.CalcolaDeviazioneStandard(new List<double> { double.NaN }));
            Assert.Null(Calcoli.CalcolaPercentile(new List<double>(), 0.5));
        }

        [Fact]
        public void Calcoli_LeaveNaNOut()
        {
            // NaN is left out first: {1,3} has mean 2 and deviation 1, and {1,2,3} has median 2.
            Assert.Equal(1.0, Calcoli.CalcolaDeviazioneStandard(new List<double> { 1, 3, double.NaN }).Value, 6);
            Assert.Equal(2.0, Calcoli.CalcolaPercentile(new List<double> { 1, 2, 3, double.NaN }, 0.5).Value, 6);
        }

        [Fact]
        public void BitUtil_BitsAndLowWord()
        {
            int v = 0;
            BitUtil.SetBit(ref v, 3);
            // Bit 31 is the int's sign bit, and only positions 0 to 31 are accepted.
            BitUtil.SetBit(ref v, 31);
            Assert.True(BitUtil.IsBitSet(v, 3));
            Assert.True(BitUtil.IsBitSet(v, 31));
            BitUtil.UnsetBit(ref v, 3);
            Assert.False(BitUtil.IsBitSet(v, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => BitUtil.IsBitSet(v, 32));
            Assert.Throws<ArgumentOutOfRangeException>(() => BitUtil.SetBit(ref v, -1));

            int w = 0x12345678;
            // Only the low 16 bits change: 0x12345678 keeps 0x1234 and takes 0xABCD, and the
            // result is both returned and written through ref.
            Assert.Equal(0x1234ABCD, BitUtil.setLowWord(ref w, 0xABCD));
            Assert.Equal(0x1234ABCD, w);
            Assert.Equal(0xABCD, BitUtil.getLowWord(w, 0));
        }

        [Fact]
        public void Cryptography_RoundTripHashesAndSqlText()
        {
            string enc = Cryptography.EncryptData("segreto");
            Assert.NotEqual("segreto", enc);
            Assert.Equal("segreto", Cryptography.DecryptData(enc));
            Assert.Equal("2BB55716C50F5EA36B72593E691495A358154FF7F9628F40D2967FAF59F99F55", Cryptography.CodificaPasswordNew(" secret "));
            // A password made only of blanks gives an empty string, not a hash.
            Assert.Equal("", Cryptography.CodificaPasswordNew("  "));
            Assert.Equal(DorsaLio.Generale.CodificaPassword("abc"), Cryptography.CodificaPasswordOld("abc"));
            // These helpers return SQL Server text, not values, and the decrypt form uses the
            // row's IdAna, hashed with SHA1, as the authenticator.
            Assert.Equal("CONVERT(varchar(50),DecryptByKey(Nome, 1 ,HashBytes('SHA1', CONVERT(varbinary, IdAna))))", Cryptography.GetDecryptedDbField("Nome", "varchar(50)"));
            Assert.Contains("Convert(Varbinary(128),@Nome)", Cryptography.GetEncriptedDbField("Nome"));
        }

        [Fact]
        public void DatabaseTypesConverter_Maps()
        {
            Assert.Equal(System.Data.SqlDbType.Int, DatabaseTypesConverter.GetSqlDbTypeFromDbString("int"));
            // Unknown names fall back to VarChar, and so does null for Oracle. Names are trimmed
            // and matched regardless of case.
            Assert.Equal(System.Data.SqlDbType.VarChar, DatabaseTypesConverter.GetSqlDbTypeFromDbString("sconosciuto"));
            Assert.Equal(System.Data.OracleClient.OracleType.VarChar, DatabaseTypesConverter.GetOracleDbTypeDbString(null));
            Assert.Equal(System.Data.OracleClient.OracleType.DateTime, DatabaseTypesConverter.GetOracleDbTypeDbString(" date "));
            Assert.Equal(typeof(int?), DatabaseTypesConverter.GetClrTypeFromDbString("int", true));
            Assert.Equal(typeof(string), DatabaseTypesConverter.GetClrTypeFromDbString("varchar", true));
            Assert.Equal(typeof(DateTime), DatabaseTypesConverter.GetClrTypeFromDbString("DATE", false));
            // binary maps to VarBinary and image maps to Binary, yet both give byte[] as the CLR
            // type.
            Assert.Equal(System.Data.SqlDbType.VarBinary, DatabaseTypesConverter.GetSqlDbTypeFromDbString("binary"));
            Assert.Equal(System.Data.SqlDbType.Binary, DatabaseTypesConverter.GetSqlDbTypeFromDbString("image"));
            Assert.Equal(typeof(byte[]), DatabaseTypesConverter.GetClrTypeFromDbString("binary", true));
            Assert.Equal(typeof(byte[]), DatabaseTypesConverter.GetClrTypeFromDbString("image", false));
        }

        class Base { public int A { get; set; } }
        class Derived : Base { public int B { get; set; } public int C { get; set; } }

        [Fact]
        public void IgnorableSerializerContractResolver_IgnoresListedProperties()
        {
            var r = new IgnorableSerializerContractResolver();
            r.Ignore(typeof(Derived), "B");
            // A name ignored on Base also holds for Derived, so only C is written.
            r.Ignore(typeof(Base), "A");
            string json = JsonConvert.SerializeObject(new Derived { A = 1, B = 2, C = 3 }, new JsonSerializerSettings { ContractResolver = r });
            Assert.Equal("{\"C\":3}", json);
            // A type listed with no property names hides all of its properties.
            r.Ignore(typeof(string));
            Assert.True(r.IsIgnored(typeof(string), "Length"));
            Assert.False(r.IsIgnored(typeof(int), "X"));
        }

        [Fact]
        public void DashboardUtil_TileStates()
        {
            // A value equal to the target is positive, 3 against 4 is still neutral and 2.9 is
            // negative. A null first argument gives no status.
            Assert.Equal(TileStatus.POSITIVE, DashboardUtil.GetStatoBGMeasurements(4, 4));
            Assert.Equal(TileStatus.NEUTRAL, DashboardUtil.GetStatoBGMeasurements(4, 3));
            Assert.Equal(TileStatus.NEGATIVE, DashboardUtil.GetStatoBGMeasurements(4, 2.9));
            Assert.Equal(TileStatus.NOSTATUS, DashboardUtil.GetStatoBGMeasurements(null, 2));
            Assert.Equal(TileStatus.NEGATIVE, DashboardUtil.GetStatoHypo(1, 2, 0));
            Assert.Equal(TileStatus.POSITIVE, DashboardUtil.GetStatoHypo(0, 2, 2));
            Assert.Equal(TileStatus.NEUTRAL, DashboardUtil.GetStatoHyper(0, 2, 4));
            Assert.Equal(TileStatus.NEGATIVE, DashboardUtil.GetStatoHyper(0, 2, 4.1));
            Assert.Equal(TileStatus.NEGATIVE, DashboardUtil.GetStatoAverageInsulin(10, TileStatus.NEUTRAL, TileStatus.NEUTRAL));
            Assert.Equal(TileStatus.NEUTRAL, DashboardUtil.GetStatoAverageInsulin(10, TileStatus.POSITIVE, TileStatus.NEUTRAL));
            Assert.Equal(TileStatus.NOSTATUS, DashboardUtil.GetStatoAverageInsulin(0, TileStatus.POSITIVE, TileStatus.POSITIVE));
            // 120 lies inside 70 to 180, 200 lies only inside 50 to 250, and 300 lies outside
            // both.
            Assert.Equal(TileStatus.POSITIVE, DashboardUtil.GetStatoAverageBG(120, 70, 180, 50, 250));
            Assert.Equal(TileStatus.NEUTRAL, DashboardUtil.GetStatoAverageBG(200, 70, 180, 50, 250));
            Assert.Equal(TileStatus.NEGATIVE, DashboardUtil.GetStatoAverageBG(300, 70, 180, 50, 250));
            Assert.Equal(2.5, DashboardUtil.CalcolaBGMeasurements(5, new DateTime(2024, 1, 2), new DateTime(2024, 1, 1)));
            Assert.Equal(5.0, DashboardUtil.CalcolaBGMeasurements(5, new DateTime(2024, 1, 1), new DateTime(2024, 1, 9)));
            Assert.Null(DashboardUtil.CalcolaBGMeasurements(0, DateTime.Today, DateTime.Today));
            // A same-day span counts as one day, and a month is 30.4375 = 365.25/12 days, so the
            // product is 1.
            Assert.Equal(1.0, DashboardUtil.GetMonthsNumber(new DateTime(2024, 1, 1), new DateTime(2024, 1, 1)) * 30.4375, 6);
        }
    }
}
