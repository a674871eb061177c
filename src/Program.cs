using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

namespace MODOEUPDTDC
{
    static class Program
    {
        /// <summary>
        /// Opens the delivery note screen in view mode, or in add mode with the argument add.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            LoadSettings();
            Application.EnableVisualStyles();
            var frm = new OEUpdtDC();
            if (args.Length > 0 && args[0] == "add")
                frm.AddMode = 1;
            Application.Run(frm);
        }

        /// <summary>Reads the branch, company and database settings of App.config.</summary>
        internal static void LoadSettings()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            DLLModule.sBranCode = settings["sBranCode"];
            DLLModule.sCompName = settings["sCompName"];
            DLLModule.sCompaddr = settings["sCompaddr"];
            DLLModule.sComptelno = settings["sComptelno"];
            DLLModule.sCompemailid = settings["sCompemailid"];
            DLLModule.sCompgstno = settings["sCompgstno"];
            DLLModule.sCompntnno = settings["sCompntnno"];
            DBFunctions.dsnCompType = settings["dsnCompType"];
            DBFunctions.dsnCompStr = settings["dsnCompStr"];
        }
    }
}
