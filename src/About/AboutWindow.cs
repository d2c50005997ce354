using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
namespace About
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public sealed partial class AboutWindow : Window
    {
        /// <summary>
        /// File name chosen by SelectLocalizedFile, resolved later relative to the assembly's
        /// folder.
        /// </summary>
        string settingFile;
        TextRange textRange;
        /// <summary>
        /// Assigned only in LoadSettings; the using block disposes the stream once loading
        /// finishes.
        /// </summary>
        System.IO.FileStream fileStream;

        public AboutWindow()
        {
            InitializeComponent();
            // Must run after InitializeComponent so LicenseRichTextBox exists, and before
            // LoadSettings, which reads the chosen file name.
            SelectLocalizedFile();
            LoadSettings(settingFile);

            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            VersionLabel.Content = Messages.ResourceText085() + version;
            // The year comes from the clock when the window is built, not when the assembly was
            // built.
            CopyrightLabel.Content = System.String.Format("Developed by Welraren © {0}", DateTime.Now.Year.ToString());
        }

        private void RTB_Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            
        }
            
        /// <summary>
        /// Open Any Link on Browser
        /// </summary>
        private void OpenLink(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process for the link's absolute URI; setting Handled stops the routed event
            // from going further.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        public void SelectLocalizedFile()
        {
            // Exact string match: "fr" matches only the neutral culture, so "fr-FR" falls through.
            // With no match, the English file is shown.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                settingFile = "setting1.rtf";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "fr")
            {
                settingFile = "setting2.rtf";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "da-DK")
            {
                settingFile = "setting3.rtf";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "es-US")
            {
                settingFile = "setting4.rtf";
            }
            else
            {
                // Any unmatched culture, such as "fr-FR" or "de-DE", gets the same file as en-US.
                settingFile = "setting1.rtf";
            }
        }


        private void LoadSettings(string settingFile)
        {
            try
            {
                // Looks beside the executing assembly, so the result does not depend on the
                // working directory.
                string fileName = System.IO.Path.Combine(
                   System.IO.Path.GetDirectoryName(
                       System.Reflection.Assembly.GetExecutingAssembly().Location),
                      settingFile);

                if (System.IO.File.Exists(fileName))
                {
                    // Spans the whole document, so Load replaces any existing content.
                    textRange = new TextRange(
                       LicenseRichTextBox.Document.ContentStart,
                       LicenseRichTextBox.Document.ContentEnd);
                    // The file is closed even when Load throws.
                    using (fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        textRange.Load(
                            fileStream,
                            System.Windows.DataFormats.Rtf);
                    }
                }
                else
                {
                    // A missing file leaves a message in the box and lets the constructor
                    // continue.
                    LicenseRichTextBox.AppendText("Settings File Not Found");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed RTF from Load, is appended as the full
                // exception text with its stack trace.
                LicenseRichTextBox.AppendText("An Error Occurred while Loading Settings File - " + ex.ToString());
            }

        }
    }
}
