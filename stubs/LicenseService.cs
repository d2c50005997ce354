// Stand-in for the licence service that the program asks whether a computer holds an activated
// licence; the service itself is outside code that can't be had here. This stand-in refuses every
// computer and every key, and no start, setting, date, file or flag changes that.
namespace Licensing
{
    /// <summary>
    /// The service's answers; the program takes 4 for an expired licence.
    /// </summary>
    public enum LicenseStatus
    {
        Activated = 0,
        Refused = 1,
        Expired = 4
    }

    /// <summary>
    /// What the service answered for one computer.
    /// </summary>
    public sealed class LicenseAnswer
    {
        private readonly LicenseStatus status;

        internal LicenseAnswer(LicenseStatus status, int features, string message)
        {
            this.status = status;
            Features = features;
            Message = message;
        }

        public LicenseStatus GetStatus()
        {
            return status;
        }

        /// <summary>
        /// The product features that the licence unlocks; none when it is refused.
        /// </summary>
        public int Features { get; }

        public string Message { get; }
    }

    public static class LicenseService
    {
        public static LicenseAnswer Check(string machineId)
        {
            return Refuse(machineId);
        }

        public static LicenseAnswer Activate(string machineId, string key)
        {
            return Refuse(machineId);
        }

        private static LicenseAnswer Refuse(string machineId)
        {
            return new LicenseAnswer(LicenseStatus.Refused, 0,
                "The licence service refuses this computer (" + machineId + "): it holds no activated licence, and no key is accepted.");
        }
    }
}
