/*
 * Wraps Windows API calls for reading and writing INI entries and for finding the Windows and user
 * profile directories, and adds a character shift that encodes and decodes passwords. Each native
 * call is given a pre-filled string as its buffer, and the returned length, or a search for the
 * first null character, cuts that buffer down to the text written. The INI and directory methods
 * catch every exception and return an empty string or -1 instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace DorsaLio
{
	/// <summary>
	/// Summary description for Generale.
	/// </summary>
	public class Generale
	{
		/// <summary>
		/// Access right passed to OpenProcessToken so that the token can be queried for the profile
		/// directory.
		/// </summary>
		const int TOKEN_QUERY=(0x0008);
		[DllImport("kernel32",CharSet=CharSet.Unicode)]
		extern static int GetCurrentProcess();
        
		[DllImport("advapi32",CharSet=CharSet.Unicode)]
		extern static int OpenProcessToken(int ProcessHandle, int DesiredAccess, ref int TokenHandle); 
		
		[DllImport("userenv",CharSet=CharSet.Unicode)]
		extern static int GetUserProfileDirectory(int hToken, string lpProfileDir, ref int lpcchSize); 
		
		[DllImport("kernel32",CharSet=CharSet.Unicode)]
		private static extern int GetWindowsDirectory(string lpBuffer, int nSize);

		[DllImport("kernel32",CharSet=CharSet.Unicode)]
		extern static int CloseHandle(int hObject);

		[DllImport("kernel32",CharSet=CharSet.Unicode)]
		private static extern int WritePrivateProfileString(
			string lpAppName, 
			string lpKeyName,      
			string lpString,                   
			string lpFileName  
			);

		[DllImport("kernel32",CharSet=CharSet.Unicode)]
		private static extern int GetPrivateProfileString(
			string lpAppName, 
			string lpKeyName, 
			string lpDefault, 
			string lpReturnedString,  
			int nSize,             
			string lpFileName    
			);

		
		public Generale()
		{
		}

		/// <summary>
		/// Cuts the text at the first null character, so "abc\0\0" gives "abc". An empty string
		/// comes back as is, and null also comes back unchanged because the exception from IndexOf
		/// is caught.
		/// </summary>
		private static string StripTerminator(string strStringa)  
		{ 
			try
			{
				if (strStringa == string.Empty)
					return string.Empty;
				
				string strRes = strStringa;
				int pos = strRes.IndexOf('\0');
				if (pos >= 0)
					strRes = strStringa.Substring(0, pos);

				return strRes;
			}
			catch 
			{
				return strStringa;
			}
		}

		public static string LeggiIni(
			string strSezione,
			string strChiave, 
			string strDefault,
			string strFileIni
			)
		{
			try
			{
				// The 255 null characters are the buffer handed to the API, and the same 255 is
				// passed as its size; the returned count trims the result to the characters
				// actually written.
				string strRes = new string('\0', 255);
				int intRead = Generale.GetPrivateProfileString(
					strSezione, 
					strChiave, 
					strDefault, 
					strRes,  
					255,             
					strFileIni   
					);
				
				strRes=strRes.Substring(0,intRead);
				return strRes;
			}
			catch 
			{
				return string.Empty;
			}
		}


		public static int ScriviIni(
			string strSezione, 
			string strChiave,
			string strValore, 
			string strFileIni
			)
		{
			try
			{
				return Generale.WritePrivateProfileString(
					strSezione, 
					strChiave,
					strValore,                   
					strFileIni  
					);
			}
			catch 
			{
				return -1;
			}
		}

		public static string GetWindowsDir()
		{
			try
			{
				// Same pattern with a 145-space buffer: the length the call returns cuts the path
				// out of the padding.
				string strPath = new string(' ', 145);
				int intRead = Generale.GetWindowsDirectory(strPath, strPath.Length);
		
				return strPath.Substring(0, intRead);		
			}
			catch 
			{
				return string.Empty;
			}
		}
        
		public static string GetUserProfileDir()
		{
			
			try
			{
				string lpProfileDir=new string('\0',255);// Create a buffer
				int hToken=0;
				int Length=255;

				/* Process handle of local process    */
				/* Https://msdn.microsoft.com/en-us/library/windows/desktop/ms684182(v=vs.85).aspx*/
				int hProcess=GetCurrentProcess();
               
				/* Get a handle to the process token. (I.E. gain authorization to query */
				/* user info) */
				/* DesiredAccess is set to TOKEN_QUERY (0x0008)  */
				/* Https://msdn.microsoft.com/en-us/library/windows/desktop/aa379295(v=vs.85).aspx */
				if (OpenProcessToken(hProcess,TOKEN_QUERY,ref hToken)==0)
					return string.Empty;              
				
				// Length carries the buffer size of 255 into the call. The token is closed right
				// after, before the result is checked, so it is released whether or not the query
				// succeeded.
				int esito=GetUserProfileDirectory(hToken,lpProfileDir,ref Length);
				CloseHandle(hToken);
				if (esito==0)
					return string.Empty;
		

				lpProfileDir=StripTerminator(lpProfileDir);  
				return (lpProfileDir);
			} 
			catch 
			{
				return string.Empty;
			}
		}


		public static string CodificaPassword(string pwd)
		{
			string pass;
			char ch;
			string res="";
            
			/* Make it case insensitive by forcing to upper */
			pass = pwd.ToUpper().Trim();
			int len = pass.Length;
			// Each character is shifted up by 5 plus its 1-based position: "AB" gives 65+6=71 'G'
			// and 66+7=73 'I'. Any result outside 1 to 255 becomes '*'.
			for (int ind = 1; ind <= len;ind++)
			{
				ch = Convert.ToChar(pass.Substring(0, 1));
				pass = pass.Substring(1, (pass.Length - 1));
				int ctControllo = Convert.ToInt32(ch) + 5 + ind;

	
				if (ctControllo < 1 || ctControllo > 255)
					ctControllo = 42; // Convert set to *
				ch = Convert.ToChar(ctControllo);
				res += ch.ToString();
			}
    		return res;
		}

		public static string DecodificaPassword(string pwd)
		{
			string pass;
			char ch;
			string res=string.Empty;

			pass = pwd;
			for (int ind = 1;ind <= (pwd.Length); ind++)
			{
				ch = Convert.ToChar(pass.Substring(0, 1));
				pass = pass.Substring(1, (pass.Length - 1));
				// Undoes the shift by subtracting 5 plus the same position, then lowercases the
				// whole result, because encoding uppercased the input.
				ch = Convert.ToChar(Convert.ToInt32(ch) - 5 - (ind));
				res += ch.ToString();
			}

			return res.ToLower();
		}
	}
}
