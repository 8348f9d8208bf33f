namespace Router
{
    /// <summary>
    /// One router the user has logged in to, as kept in the panel's list and in local settings.
    /// A class, so the list's elements are changed in place.
    /// </summary>
    public class RtBasicInfo
    {
        public string RtName;
        public string IP;
        public uint Port;
        public uint ProtocolType;
        public string UserName;
        public string PSW;
        public string ProductId;
        public string LabelMac;
        public string DDNS;
        public bool IsOnline;
        /// <summary>
        /// The logged-in session; null until a login succeeds.
        /// </summary>
        public SelnoNia.DUTUtil Util;
    }
}
