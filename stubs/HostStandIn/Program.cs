// Stand-in for the host program: starts its main window over the collection file
// named on the command line, after installing Localities.xod where the host's install puts it.
using System;
using System.IO;
using System.Windows.Forms;

namespace HostStandIn
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: HostStandIn.exe <collection file>");
                return 2;
            }
            CollectionApi.InstallLocalities();
            CollectionApi api = new CollectionApi(args[0]);
            Application.EnableVisualStyles();
            Application.Run(new MainForm(api));
            return 0;
        }
    }
}
