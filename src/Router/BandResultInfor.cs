/*
 * Pairs a result record with four boolean flags, one each for bands 2G1, 5G1, 5G2 and 6G1.
 */
namespace Router
{
    public struct BandResultInfor
    {
        public ResultInfor resultInfor;
        public RtBandList rtbandlist;
    }

    public struct RtBandList
    {
        public bool Band2G1;
        public bool Band5G1;
        public bool Band5G2;
        public bool Band6G1;
    }
}
