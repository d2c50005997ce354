using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;

public sealed class DesktopApp : Application
{
    private const int ExpiredLicenseStatus = 4;

    private const int ProductFeature = 1;

    public int StatusCode = 2147483647;

    private LicenseManager licenseManager = new LicenseManager();

    public DesktopApp()
    {
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
        bool isValidL = false;
        string machineId = MachineIdentity.GetMachineId();
        var licenseMessage = string.Empty;

        base.OnStartup(e);
        bool isLicensed = licenseManager.ct(machineId, ref isValidL, ref licenseMessage);
        if (licenseManager.ct((int)licenseManager.cq.GetStatus(), ExpiredLicenseStatus))
        {
            if (licenseManager.xr().Features != ProductFeature)
            {
                StatusCode = 9;
            }
            MessageBox.Show(licenseMessage);
        }
        if (!isLicensed)
        {
            this.StartupUri = new System.Uri(ResourceStrings.GetString(866960461), System.UriKind.Relative);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void InitializeComponent()
    {
        this.StartupUri = new System.Uri(ResourceStrings.GetString(866960548), System.UriKind.Relative);
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.STAThreadAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public static void Main()
    {
        DesktopApp app = new DesktopApp();
        app.InitializeComponent();
        app.Run();
    }
}
