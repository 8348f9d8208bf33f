namespace Router
{
    /// <summary>
    /// Manual wireless settings. WifiType is a raw int, while Authen and Crypto are enums, and
    /// their numbering schemes differ.
    /// </summary>
    struct WifiBasicData
    {
        /// <summary>
        /// No check keeps this within the listed 0 to 10 range.
        /// </summary>
        public int WifiType;       //0: AHS OPEN&OWE, 1: WEP, 2: Open System, 3. Shared Key, 4: OSEN, 5: PSK, 6: PSK2, 7: PSK + PSK2, 8: WPA1X, 9: WPA2X, 10: WPA + WPA2X
        public string SSID;         //2~32 chars
        public ENUM_AUTHIRIZATION Authen;          //0: Open System, 1: PSK, 2: WPA1X, 3: WPA2X, 4: 8021X
        public ENUM_WPA_Crypto Crypto;          //0: None, 1: TKIP, 2: AES, 3: TKIPandAES
        /// <summary>
        /// The lengths allowed for PSK are not enforced here.
        /// </summary>
        public string PSK;          //65 chars or 8 to 63 ASCII ch
    }

    enum ENUM_AUTHIRIZATION
    {
        OpenSystem = 0,
        PSK = 1,
        WPA1X = 2,
        WPA2X = 3,
        _8021X = 4,
    }

    enum ENUM_WPA_Crypto
    {
        None = 0,
        TKIP = 1,
        AES = 2,
        TKIPandAES = 3,
    }
}
