/*
 * Bundles an outcome: a success flag, error message text and numeric error code.
 */
namespace Router
{
    public struct ResultInfor
    {
        public bool IsSucceed;
        public string ErrMessage;
        public int ErrCode;
    }
}
