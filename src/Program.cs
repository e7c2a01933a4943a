/*
 * Main loads the session from CommercialguruComSg.json, or a default one when the file is absent,
 * and runs the main form on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmCommercialguruComSg(LoadSession("CommercialguruComSg.json")));
        }

        public static AppSession LoadSession(string file)
        {
            // The path is relative, so it resolves against the current directory; the tests rely
            // on this.
            if (!File.Exists(file))
                return new AppSession("CommercialguruComSg", "commercialguru.com.sg", new AppSettings());
            return JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file));
        }
    }
}
