namespace Carrier
{
    public static class Const
    {
        public const string CARRIER_CA = "CA";
        public const string CARRIER_CZ = "CZ";
        public const string CARRIER_MU = "MU";
    }
}
