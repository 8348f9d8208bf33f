/*
 * Pairs a boolean outcome with an error message but carries no numeric code.
 */
namespace Router
{
    public struct RetWithErrMsg
    {
        public bool blRet;
        public string strErrMsg;
    }
}
