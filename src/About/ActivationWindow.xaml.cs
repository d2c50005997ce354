using System.Windows;

namespace About
{
    /// <summary>
    /// Interaction logic for ActivationWindow.xaml
    /// </summary>
    public sealed partial class ActivationWindow : Window
    {
        private LicenseManager licenseManager = new LicenseManager();

        public ActivationWindow()
        {
            InitializeComponent();
            Title = Messages.ResourceText067();
            MachineIdTextBox.Text = MachineIdentity.GetMachineId();
        }

        /// <summary>
        /// Hands the key to the licence service; the main window opens only when the service
        /// accepts it, and otherwise its message is shown.
        /// </summary>
        private void Activate_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Empty;
            if (licenseManager.Activate(MachineIdTextBox.Text, KeyTextBox.Text, ref message))
            {
                new MainWindow().Show();
                this.Close();
            }
            else
            {
                MessageTextBlock.Text = message;
            }
        }
    }
}
