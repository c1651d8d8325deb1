using System;
using System.Configuration;

namespace Lanrenex
{
    /// <summary>
    /// The signed-in account and the server roots. RootLocal, RootHttp and RootFtp come from the
    /// program's settings; RootLocal always ends with a path separator.
    /// </summary>
    public class Account
    {
        public string Login = "";
        public string Password = "";
        public string RootLocal;
        public string RootHttp;
        public string RootFtp;
        public bool AdminMode = false;
        public bool User = false;

        public int crcBSP;
        public int crcUI;
        public int crcUpdater;
        public int publicCrcBSP;
        public int publicCrcUI;
        public int publicCrcUpdater;

        public Account()
        {
            RootLocal = GetSetting("RootLocal", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Union\\Data\\");
            if (!RootLocal.EndsWith("\\") && !RootLocal.EndsWith("/"))
                RootLocal += "\\";
            RootHttp = GetSetting("RootHttp", "");
            RootFtp = GetSetting("RootFtp", "");
        }

        public static string GetSetting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        public string GetLogin()
        {
            return Login;
        }

        public string GetPassword()
        {
            return Password;
        }

        public string GetRootLocal()
        {
            return RootLocal;
        }

        public string GetRootFtp()
        {
            return RootFtp;
        }

        public string GetRootHttp()
        {
            return RootHttp;
        }
    }
}
