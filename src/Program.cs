/*
 * Starts the Windows Forms application with one CyAnalyzer window, passing it the first
 * command-line argument or an empty string.
 */
using System;
using System.Windows.Forms;


namespace FenraNex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {  
            // Both settings must run before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // Any argument after the first is ignored.
            if(args.Length > 0)
            {
                Application.Run(new CyAnalyzer(args[0]));           
            }
            else
            {
                Application.Run(new CyAnalyzer(string.Empty));
            }
           
        }
    }
}
