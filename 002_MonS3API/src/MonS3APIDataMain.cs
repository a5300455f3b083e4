using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace MonS3API
{
    /// <summary>
    /// Hlavní třída, přes kterou se přistupuje k jednotlivým aplikacím nebo datům. 
    /// Začátek práce s balíkem MonS3.
    /// </summary>
    public class MonS3APIDataMain
    {
        #region Native Call
        /// <summary>
        /// StdCall delegates for the two exported entry points; the parameter width follows the
        /// process bitness.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate UInt32 TCall32(UInt32 p0);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate UInt64 TCall64(UInt64 p0);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void TFree32(UInt32 p0);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void TFree64(UInt64 p0);


        TCall32 Call32;
        TCall64 Call64;
        TFree32 Free32;
        TFree64 Free64;

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        //HANDLE __stdcall LoadLibrary(_In_ LPCTSTR lpLibFileName);
        [DllImport("Kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        //Возвращает адрес указанной функции
        //FARPROC __stdcall GetProcAddress(_In_ HMODULE hModule, _In_ LPCSTR lpProcName);
        // callFunc – имя функции
        [DllImport("Kernel32.dll")]
        static extern IntPtr GetProcAddress(IntPtr hModule, string callFunc);

        //Освобождает загруженную dll
        //BOOL __stdcall FreeLibrary(_In_ HMODULE hLibModule);
        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        /// <summary>
        /// Search order is common program files, their x86 counterpart, then program files and its
        /// x86 counterpart; the first existing DLL wins and an empty string means none was found.
        /// </summary>
        public string FindDLL(MonS3APIDLLType DLLType = MonS3APIDLLType.MonS3API)
        {
            string DllwinPath = string.Empty;

            if(string.IsNullOrEmpty(DllwinPath))
                DllwinPath = FindInVendorFolders(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), DLLType);

            if (string.IsNullOrEmpty(DllwinPath) && Environment.Is64BitOperatingSystem)
                DllwinPath = FindInVendorFolders(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), DLLType);

            if (string.IsNullOrEmpty(DllwinPath))
                DllwinPath = FindInProgramFolders(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DLLType);

            if (string.IsNullOrEmpty(DllwinPath) && Environment.Is64BitOperatingSystem)
                DllwinPath = FindInProgramFolders(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), DLLType);

            return DllwinPath;
        }

        /// <summary>
        /// Tries the "dorsania" folder before "LORVAZA" under the given root.
        /// </summary>
        string FindInVendorFolders(string TestPath, MonS3APIDLLType DLLType)
        {
            string ret = string.Empty;
            if (string.IsNullOrEmpty(TestPath))
                return ret;

            if (string.IsNullOrEmpty(ret))
                ret = FindInVendorFolder(Path.Combine(TestPath, "dorsania"), DLLType);

            if (string.IsNullOrEmpty(ret))
                ret = FindInVendorFolder(Path.Combine(TestPath, "LORVAZA"), DLLType);

            return ret;
        }

        /// <summary>
        /// A DLL directly in the root wins; otherwise the path from AppData64.ini is tried before
        /// AppData32.ini.
        /// </summary>
        string FindInVendorFolder(string TestPathRoot, MonS3APIDLLType DLLType)
        {
            string ret = string.Empty;
            if (string.IsNullOrEmpty(TestPathRoot))
                return ret;

            if (string.IsNullOrEmpty(ret))
                ret = GetExistingDLL(TestPathRoot, DLLType);

            if (string.IsNullOrEmpty(ret))
                ret = FindFromIni(Path.Combine(TestPathRoot, "MonSW", "AppData64.ini"), DLLType);

            if (string.IsNullOrEmpty(ret))
                ret = FindFromIni(Path.Combine(TestPathRoot, "MonSW", "AppData32.ini"), DLLType);

            return ret;
        }

        string FindFromIni(string iniPath, MonS3APIDLLType DLLType)
        {
            if (string.IsNullOrEmpty(iniPath) || !File.Exists(iniPath))
                return string.Empty;

            // The buffer and the size passed to the API must stay equal, or the read could overrun
            // the buffer.
            var temp = new StringBuilder(65535);
            GetPrivateProfileString("MonS3", "Path", String.Empty, temp, 65535, iniPath);

            return GetExistingDLL(temp.ToString(), DLLType);
        }

        string FindInProgramFolders(string TestPath, MonS3APIDLLType DLLType)
        {
            string ret = string.Empty;
            if (string.IsNullOrEmpty(TestPath))
                return ret;

            if (string.IsNullOrEmpty(ret))
                ret = GetExistingDLL(Path.Combine(TestPath, @"MonS3"), DLLType);

            if (string.IsNullOrEmpty(ret))
                ret = GetExistingDLL(Path.Combine(TestPath, @"PLACEHOLDER_SUBFOLDER"), DLLType);

            return ret;
        }

        /// <summary>
        /// Returns the full DLL path only when the file exists; the _64 or _32 name is chosen by
        /// the process bitness, not the OS.
        /// </summary>
        string GetExistingDLL(string TestPath, MonS3APIDLLType DLLType)
        {
            if (!string.IsNullOrEmpty(TestPath))
            {
                string DetectFile;
                if (DLLType == MonS3APIDLLType.MonS3API)
                {
                    if (Environment.Is64BitProcess)
                        DetectFile = Path.Combine(TestPath, "MonS3API_64.dll");
                    else
                        DetectFile = Path.Combine(TestPath, "MonS3API_32.dll");
                }
                else
                {
                    if (Environment.Is64BitProcess)
                        DetectFile = Path.Combine(TestPath, "MonS3Reader_64.dll");
                    else
                        DetectFile = Path.Combine(TestPath, "MonS3Reader_32.dll");
                }

                if (File.Exists(DetectFile))
                    return DetectFile;
            }

            return string.Empty;
        }

        /// <summary>
        /// Any library loaded before is released first, so one instance holds at most one DLL.
        /// </summary>
        public void LoadDLL(string FullFileName, string AppName, MonS3APIDLLType DLLType = MonS3APIDLLType.MonS3API)
        {
            UnLoadDLL();

            if (string.IsNullOrWhiteSpace(FullFileName) || !File.Exists(FullFileName))
                throw new MonS3APIException(MonS3APIExceptionType.FileNotFound, FullFileName);

            DLLHandle = LoadLibrary(FullFileName);
            if (DLLHandle == IntPtr.Zero)
                throw new MonS3APIException(MonS3APIExceptionType.LoadDll, FullFileName);

            try
            {
                IntPtr callPtr = GetProcAddress(DLLHandle, @"DAWinLib32");
                IntPtr freePtr = GetProcAddress(DLLHandle, @"DAWinLib641");
                if (callPtr == IntPtr.Zero || freePtr == IntPtr.Zero)
                    throw new MonS3APIException(MonS3APIExceptionType.LoadDll, FullFileName);

                try
                {
                    if (Environment.Is64BitProcess)
                    {
                        // In a 64-bit process both exports are bound to the 64-bit delegate types,
                        // in a 32-bit process to the 32-bit ones; _Call and _CallFree use the same
                        // bitness test.
                        Call64 = (TCall64)Marshal.GetDelegateForFunctionPointer(callPtr, typeof(TCall64));
                        Free64 = (TFree64)Marshal.GetDelegateForFunctionPointer(freePtr, typeof(TFree64));
                    }
                    else
                    {
                        Call32 = (TCall32)Marshal.GetDelegateForFunctionPointer(callPtr, typeof(TCall32));
                        Free32 = (TFree32)Marshal.GetDelegateForFunctionPointer(freePtr, typeof(TFree32));
                    }
                }
                catch (Exception)
                {
                    throw new MonS3APIException(MonS3APIExceptionType.LoadDll, FullFileName);
                }

                // Cleared so MainCreateInstance goes out without a main object GUID, and so the
                // catch below skips MainDeleteInstance when creation fails.
                MainObjectGUID = null;
                _MonS3APIParser parser = _CreateParser("MainCreateInstance", false);
                parser.AddCardinal(1);
                parser.AddStr(AppName);
                parser.AddStr(FullFileName);
                // FindDLL runs its own search here, which can return an empty string.
                parser.AddStr(FindDLL(DLLType));

                parser.Call();
                MainObjectGUID = parser.GetData();
            }
            catch
            {
                UnLoadDLL();
                throw;
            }
        }

        /// <summary>
        /// Safe to call repeatedly; with no handle it returns at once.
        /// </summary>
        public void UnLoadDLL()
        {
            if (DLLHandle == IntPtr.Zero)
                return;

            // The native main instance is deleted before the library is freed, while its code is
            // still mapped.
            if (MainObjectGUID != null)
            {
                _MonS3APIParser parser = _CreateParser("MainDeleteInstance", true);
                parser.Call();
            }
            FreeLibrary(DLLHandle);
            DLLHandle = IntPtr.Zero;

            Call32 = null;
            Free32 = null;
            Free64 = null;
            Call64 = null;
            MainObjectGUID = null;
        }

        /// <summary>
        /// Finalizer safety net for callers that never call UnLoadDLL.
        /// </summary>
        ~MonS3APIDataMain()
        {
            UnLoadDLL();
        }
        public string FindData()
        {
            _MonS3APIParser parser = _CreateParser("MainFindData", false);
            parser.Call();

            return parser.GetStr();
        }

        public void SetDataPath(string FullPath)
        {
            _MonS3APIParser parser = _CreateParser("MainSetDataPath", false);
            parser.AddStr(FullPath);
            parser.Call();
        }

        public MonS3APIDataProgram GetProgramInstance()
        {
            _MonS3APIParser parser = _CreateParser("MainGetProgramInstance", false);
            parser.Call();
            byte[] objectGUID = parser.GetData();

            return new MonS3APIDataProgram(this, objectGUID);
        }

        public MonS3APIDataAgenda GetAgendaInstance()
        {
            _MonS3APIParser parser = _CreateParser("MainGetAgendaInstance", false);
            parser.Call();
            byte[] objectGUID = parser.GetData();

            return new MonS3APIDataAgenda(this, objectGUID);

        }

        public MonS3APIDataDokumenty GetDokumentyInstance()
        {
            _MonS3APIParser parser = _CreateParser("MainGetDokumentyInstance", false);
            parser.Call();
            byte[] objectGUID = parser.GetData();

            return new MonS3APIDataDokumenty(this, objectGUID);

        }

        #region LibWorking

        #region properties

        public enum MonS3APIDLLType
        {
            MonS3API = 1,
            MonS3Reader = 2,
        }
        /// <summary>
        /// Zero means no library is loaded; _CreateParser throws DLLNotLoaded in that state unless
        /// errors are ignored.
        /// </summary>
        IntPtr DLLHandle = IntPtr.Zero;
        byte[] MainObjectGUID;
        #endregion

        _MonS3APIParser _CreateParser(string func, bool ignoreErrors)
        {
            return _CreateParser(func, null, ignoreErrors);
        }

        /// <summary>
        /// Every call carries the main object GUID and, for data objects, the object's own GUID.
        /// </summary>
        public _MonS3APIParser _CreateParser(string func, byte[] objectGUID, bool ignoreErrors = false)
        {
            if (DLLHandle == IntPtr.Zero && !ignoreErrors)
                throw new MonS3APIException(MonS3APIExceptionType.DLLNotLoaded, string.Empty);

            return new _MonS3APIParser(this, MainObjectGUID, objectGUID, func, ignoreErrors);
        }

        /// <summary>
        /// Passes a pointer to the request buffer and returns a pointer to the reply; _CallFree
        /// hands that reply back for release.
        /// </summary>
        public IntPtr _Call(IntPtr inp)
        {
            if (Environment.Is64BitProcess)
                return (IntPtr)(long)Call64((UInt64)inp.ToInt64());
            return (IntPtr)(int)Call32((UInt32)inp.ToInt32());
        }

        public void _CallFree(IntPtr inp)
        {
            if (Environment.Is64BitProcess)
                Free64((UInt64)inp.ToInt64());
            else
                Free32((UInt32)inp.ToInt32());
        }
        #endregion
    }
}
