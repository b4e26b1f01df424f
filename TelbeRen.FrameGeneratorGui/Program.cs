using System;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;

namespace TelbeRen.FrameGeneratorGui
{
    /// <summary>
    /// Main program container.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point: starts the GUI for the one product group there is.
        /// </summary>
        /// <param name="args">Start parameters.</param>
        [STAThread]
        public static void Main(string[] args)
        {
            Start(ProductGroupE.M8000, args);
        }

        /// <summary>
        /// Start the GUI. Returns first on exit.
        /// </summary>
        /// <param name="productGroup">The instrument type.</param>
        /// <param name="args">Start parameters.</param>
        public static void Start(ProductGroupE productGroup, string[] args)
        {
            // Runs first so that all later parsing and formatting on this thread uses invariant
            // number and date formats, whatever the user's regional settings are.
            VFCulture.SetCultureInvariantOnCurrentThread();
            Services.RegisterUserInteraction(new VisualUserInteraction()); //allow dialog boxes to be viewed to end user
            // This is registered before the form is created, so exceptions thrown while the form
            // is being built are reported too.
            AppDomain.CurrentDomain.UnhandledException += ApplicationDomain_UnhandledException; //setup so that unhandled exceptions can be shown to end user
            Application.EnableVisualStyles();
            // Must be called before any window is created, otherwise Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            // These are set before the MainForm is constructed, so its constructor can read them.
            ProgramInformation.ProductGroup = productGroup;
            ProgramInformation.ProgramType = ProgramTypeE.Generator;

            mainForm = new MainForm();
            // The guard stays alive for exactly as long as the message loop runs and is disposed
            // when the main form closes.
            using (var guard = new ApplicationGuard(true, true))
            {
                Application.Run(mainForm);
            }
        }

        private static MainForm mainForm;

        /// <summary>
        /// Handle any unhandled exceptions.
        /// </summary>
        /// <param name="sender">The instance that caused the event.</param>
        /// <param name="e">Event parameters.</param>
        private static void ApplicationDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The owner is null because the handler may run on any thread and with no usable
            // window. When IsTerminating is true, the process ends once this dialog closes.
            ErrorDialog.ShowError(null, "Critical Error",
                "An unknown error occurred. " + //
                "Please contact TelbeRen with the details below (press Ctrl+C to copy to clipboard)." + //
                (e.IsTerminating ? " The Application will terminate now." : ""), (Exception)e.ExceptionObject);
        }
    }
}
