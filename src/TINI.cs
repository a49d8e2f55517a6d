/*
 * Reads and writes single string values in an INI-format file through the kernel32 profile-string
 * functions, using the path given to the constructor or set later. No handle is held between
 * calls, so each read or write goes to the file directly, and Dispose only marks the object as
 * disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObdaNor
{
    public class TINI : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that later calls return at once; nothing else reads it.
        /// </summary>
        bool bDisposed;

        /// <summary>
        /// Connect API method
        /// source:http://msdn.microsoft.com/en-us/library/windows/desktop/ms724353(v=vs.85).aspx
        /// </summary>
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);  //write method

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        /// <summary>
        /// INI file path
        /// </summary>
        private string _FilePath = string.Empty;

        /// <summary>
        /// INI file path
        /// </summary>
        public string FilePath
        {
            set 
            { 
                if(_FilePath != value)
					_FilePath = value;	
            }									
            // A null path stored through the constructor is read back here as an empty string,
            // though the API calls use the raw field.
            get { return (_FilePath == null) ? string.Empty : _FilePath; }
        }//INI file path


        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="path">INI檔名(ex. D:\\w411.ini)</param>
        public TINI(string path)
        {
            _FilePath = path;
        }

        ~TINI()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool IsDisposing)
        {
            if (bDisposed)
                return;
            bDisposed = true;
        }

        public void setKeyValue(string IN_Section, string IN_Key, string IN_Value)
        {
            WritePrivateProfileString(IN_Section, IN_Key, IN_Value, _FilePath);
        }

        public string getKeyValue(string IN_Section, string IN_Key)
        {
            // With a 255-character buffer, longer values come back cut to 254 characters plus the
            // terminator.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(IN_Section, IN_Key, "", temp, 255, _FilePath);
            return temp.ToString();
        }

        public string getKeyValue(string Section, string Key, string DefaultValue)
        {
            StringBuilder temp = null;
            try
            {
                temp = new StringBuilder(255);
                GetPrivateProfileString(Section, Key, "", temp, 255, _FilePath);
                // A missing key and a key with an empty value both yield DefaultValue; for
                // example, "Port=" returns the default.
                return (temp.Length > 0) ? temp.ToString() : DefaultValue;
            }
            catch
            {
                // Any exception yields an empty string rather than DefaultValue.
                return string.Empty;
            }
        }



    }//Class

}//NameSpace
