/*
 * Sets a new MainPage as the root visual at startup. An unhandled exception with no debugger
 * attached is marked handled and reported to the hosting page as a JavaScript error, on a later
 * dispatcher pass.
 */
namespace Test
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached the exception stays unhandled, so the debugger can break on
            // it.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // Queued on the dispatcher, so the report runs after this handler has returned.
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes and line breaks would end or break the JavaScript string literal built
                // below, so they are rewritten first.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n");

                // Eval throws a script Error in the browser, so the failure surfaces in the page's
                // script error reporting.
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
