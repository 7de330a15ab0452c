using System;
using System.Windows.Forms;

namespace NorveNor.SharePoint.Applications
{
    /// <summary>
    /// Starts one of the tools.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Runs the tool named by the first argument; given none, says which names it takes.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Type tool = args.Length == 0 ? null : Type.GetType("NorveNor.SharePoint.Applications.Forms." + args[0]);
            if (tool == null || !typeof(Form).IsAssignableFrom(tool))
            {
                Console.WriteLine("Usage: NorveNor.SharePoint.Applications.exe QuickListCreator|QuickWebPartPusher|RecursiveSiteDeletion|WebPartExporter");
                return 1;
            }

            Application.EnableVisualStyles();
            Application.Run((Form)Activator.CreateInstance(tool));
            return 0;
        }
    }
}
