/*
 * Wraps Win32 calls to read and write INI keys and to find the Windows and user profile folders,
 * and turns passwords to and from a shifted-character form. The folder and INI helpers pass
 * pre-filled strings as buffers and trim the result to the length the API reports. They return an
 * empty string or -1 when an exception occurs, while the password helpers catch nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace SymeNix.DatiComuni
{
	/// <summary>
	/// Summary description for cGenerale.
	/// </summary>
	internal class cGenerale
	{
		private const int TOKEN_QUERY = 0X8;

        internal cGenerale()
		{
		}

        #region "API PROTOTYPES"
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetCurrentProcess();

        [DllImport("advapi32", CharSet = CharSet.Unicode)]
        private static extern int OpenProcessToken(int ProcessHandle, int DesiredAccess, ref int TokenHandle);

        [DllImport("userenv", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetUserProfileDirectory(int hToken, string lpProfileDir, ref int lpcchSize);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetWindowsDirectory(string lpBuffer, int nSize);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int CloseHandle(int hObject);
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnedString, int nSize, string lpFileName);

        #endregion

        /// <summary>
        /// Cuts a string at its first NUL character; empty input returns empty, and null comes back
        /// as null through the catch.
        /// </summary>
        private static string StripTerminator(string strStringa)
		{
			try
			{
				if(strStringa==string.Empty) return string.Empty;

				string strRes=strStringa;
				int intT= strRes.IndexOf('\0');
				if (intT >= 0) 
				{
					strRes = strStringa.Substring(0, intT);
				}
				return strRes ;
			}
			catch
			{
                return strStringa;
			}
		}
		internal static string LeggiIni(string strSezione, string strChiave,string strDefault,string strFileIni)
		{
            try
            {
                // The API copies at most 254 characters plus a terminator into this 255-character
                // buffer and returns the count copied, so longer values are cut off.
                string strReturn = new string('\0', 255);
                int nret = GetPrivateProfileString(strSezione, strChiave, strDefault, strReturn, 255, strFileIni);
                strReturn = strReturn.Substring(0, nret);
                return strReturn;
            }
            catch
            {
                return string.Empty;
            }

		}
		internal static int ScriviIni(string strSezione, string strChiave, string strValore, string strFileIni)
		{
			try
			{
                // Returns the API result, which is non-zero on success, or -1 when the call
                // throws.
                return WritePrivateProfileString(strSezione, strChiave, strValore, strFileIni);
            }
			catch
            {
                return -1;
            }
		}
		internal static string GetWindowsDir()
		{
			try
			{
                string strReturn = new string(' ', 145);
                int iReturn = GetWindowsDirectory(strReturn, strReturn.Length);
                // The API returns the length copied; if the folder name needs more than 145
                // characters, the larger size it returns makes Substring throw, and an empty
                // string comes back.
                return strReturn.Substring(0, iReturn);
            }
			catch
			{
				return string.Empty;
			}
		}
		
		internal static string GetUserProfileDir()
		{
			Int32 hToken = 0;
			Int32 cchSize = 255;

			string lpProfileDir = new string('\0',255);
			
			try
			{
				// A failure of the token or profile call returns an empty string, and the token
				// handle is closed before the profile result is checked.
				if(OpenProcessToken(GetCurrentProcess(),TOKEN_QUERY, ref hToken) == 0)
					return string.Empty;

				int esito = GetUserProfileDirectory(hToken,lpProfileDir, ref cchSize);
				CloseHandle(hToken);
				if(esito == 0)
					return string.Empty;
			
				lpProfileDir = StripTerminator(lpProfileDir);
				return lpProfileDir ;
			}
			catch
			{
				return string.Empty;
			}
		}
		
		internal static string CodificaPassword(string pwd)
		{
			string pass;
			char t;
			int ii,ctControllo;
			string passwordCripto="";
			// The input is upper-cased and trimmed, then the character at 1-based position ii is
			// shifted up by 5+ii, and any code outside 1..255 is written as 42; for example AB
			// gives G (65+6) and I (66+7).
			pass=pwd.ToUpper().Trim();
			
			for (ii=1;ii<=pwd.Trim().Length;ii++)
			{
				t=Convert.ToChar( pass.Substring(0,1));
				pass=pass.Substring(1,pass.Length-1);
				ctControllo=(Convert.ToInt32(t))+ 5 +ii ;
				if ((ctControllo <1) || (ctControllo  >255))
				{
					ctControllo = 42;
				}
				t=Convert.ToChar(ctControllo );
				passwordCripto +=t.ToString() ;
					
			}
			
			return passwordCripto;
		}
		internal static string DecodificaPassword(string pwd)
		{
			string pass;
			char t;
			int ii;
			string parolaChiara=  string.Empty ;

			pass=pwd;			
			for (ii=1;ii<=pwd.Length;ii++)
			{
				t=Convert.ToChar( pass.Substring(0,1));
				pass=pass.Substring(1,pass.Length-1);
				// Undoes the shift by subtracting 5+ii at each position and lower-cases the
				// result, so GI gives ab; a code smaller than 5+ii makes Convert.ToChar throw to
				// the caller.
				t=Convert.ToChar((Convert.ToInt32(t))- 5 - ii );
				parolaChiara +=t.ToString() ;
			}
			
			return parolaChiara.ToLower();
		}

    }
}
