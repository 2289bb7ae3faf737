using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace DorsaLio
{
	/// <summary>
	/// Summary description for Crypt.
	/// </summary>
	public class Crypt
	{
		public Crypt()
		{
		}

		/// <summary>
		/// 128 bit key as a 16 character ASCII string.
		/// </summary>
		private string m_chiave="AbCdEfGhIlMnOpQr";
		private string m_iv = "RqPoNmLiHgFeDcBa";
		public string Chiave
		{
			get 
			{
				return m_chiave;
			}
			set
			{
				m_chiave=value;
			}
		}
		
		public string IV
		{
			get 
			{
				return m_iv;
			}
			set
			{
				m_iv=value;
			}
		}
		public string CodificaStringa(string strStringa)
		{
			byte[] converted;
			
			// Get the bytes of the string
			converted = Encoding.UTF8.GetBytes(strStringa);
		
			RijndaelManaged rmCrypto = new RijndaelManaged();
			rmCrypto.KeySize=128;
			rmCrypto.BlockSize=128;
			rmCrypto.Key=System.Text.Encoding.ASCII.GetBytes(this.m_chiave);
			rmCrypto.IV=System.Text.Encoding.ASCII.GetBytes(this.m_iv);
			
			return Convert.ToBase64String(rmCrypto.CreateEncryptor().
				TransformFinalBlock(converted, 
				0, converted.Length));
		}

		public string DecodificaStringa(string strStringa)
		{
			
			RijndaelManaged rmCrypto = new RijndaelManaged();
			rmCrypto.KeySize=128;
			rmCrypto.BlockSize=128;
			rmCrypto.Key=System.Text.Encoding.ASCII.GetBytes(this.m_chiave);
			rmCrypto.IV=System.Text.Encoding.ASCII.GetBytes(this.m_iv);

			try
			{
				byte[] converted = Convert.FromBase64String(strStringa);
				byte[] cipher = rmCrypto.CreateDecryptor().TransformFinalBlock(converted, 0,
					converted.Length);
			
				return Encoding.UTF8.GetString(cipher);
			} 
			catch
			{
				return "ERR";
			}
		}


		public void CodificaFile(string strSorgente, string strDestinazione)
		{
			// Open file sorgente
			using (FileStream sorgente = new FileStream(strSorgente, FileMode.Open))
			// Create output destinazione
			using (FileStream destinazione = new FileStream(strDestinazione, FileMode.Create))
			{
				int letti = 0, intRead = 0;
				byte[] arrBuf = new byte[1024];
		
				RijndaelManaged rmCrypto = new RijndaelManaged();
				rmCrypto.KeySize=128;
				rmCrypto.BlockSize=128;
				rmCrypto.Key=System.Text.Encoding.ASCII.GetBytes(this.m_chiave);
				rmCrypto.IV=System.Text.Encoding.ASCII.GetBytes(this.m_iv);
			
				CryptoStream cs=new CryptoStream(destinazione, rmCrypto.CreateEncryptor(),CryptoStreamMode.Write);

				do
				{
					// Use the CryptoStream out instance to encrypt when writing
					letti=sorgente.Read(arrBuf, 0, 1024);
					cs.Write(arrBuf,0,letti);
					intRead+=letti; // Update the total bytes read
				}
				while(intRead< sorgente.Length);
			
				// Flush remaining data and close CryptoStream
				cs.Close();
				sorgente.Close();  // Close the streams
				destinazione.Close();
			}
		}


		
		public void DecodificaFile(string strSorgente, string strDestinazione)
		{
			// Open file sorgente
			using (FileStream sorgente = new FileStream(strSorgente, FileMode.Open))
			// Create output destinazione
			using (FileStream destinazione = new FileStream(strDestinazione, FileMode.Create))
			{
				int letti = 0, intRead = 0;
				byte[] arrBuf = new byte[1024];
		
				RijndaelManaged rmCrypto = new RijndaelManaged();
				rmCrypto.KeySize=128;
				rmCrypto.BlockSize=128;
				rmCrypto.Key=System.Text.Encoding.ASCII.GetBytes(this.m_chiave);
				rmCrypto.IV=System.Text.Encoding.ASCII.GetBytes(this.m_iv);
			
				CryptoStream cs=new CryptoStream(destinazione, rmCrypto.CreateDecryptor(),CryptoStreamMode.Write);

				do
				{
					// Use the CryptoStream out instance to decrypt when writing
					letti=sorgente.Read(arrBuf, 0, 1024);
					cs.Write(arrBuf,0,letti);
					intRead+=letti; // Update the total bytes read
				}
				while(intRead< sorgente.Length);
			
				// Flush remaining data and close CryptoStream
				cs.Close();
				sorgente.Close();  // Close the streams
				destinazione.Close();
			}
		}

	}
}
