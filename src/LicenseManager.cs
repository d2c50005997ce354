using Licensing;

/// <summary>
/// Asks the licence service whether this computer holds an activated licence.
/// </summary>
public sealed class LicenseManager
{
    /// <summary>
    /// The service's last answer.
    /// </summary>
    public LicenseAnswer cq;

    /// <summary>
    /// Asks the service about this computer and passes its message on.
    /// </summary>
    public bool ct(string machineId, ref bool isValid, ref string message)
    {
        return Keep(LicenseService.Check(machineId), ref isValid, ref message);
    }

    /// <summary>
    /// Whether a licence status is the one asked about.
    /// </summary>
    public bool ct(int status, int wanted)
    {
        return status == wanted;
    }

    /// <summary>
    /// The details of the last answer, with the features that the licence unlocks.
    /// </summary>
    public LicenseAnswer xr()
    {
        return cq;
    }

    /// <summary>
    /// Hands a key for this computer to the service and passes its message on.
    /// </summary>
    public bool Activate(string machineId, string key, ref string message)
    {
        bool isValid = false;
        return Keep(LicenseService.Activate(machineId, key), ref isValid, ref message);
    }

    private bool Keep(LicenseAnswer answer, ref bool isValid, ref string message)
    {
        cq = answer;
        isValid = answer.GetStatus() == LicenseStatus.Activated;
        message = answer.Message;
        return isValid;
    }
}
