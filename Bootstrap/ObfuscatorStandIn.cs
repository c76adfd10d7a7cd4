// STAND-IN for the obfuscator's string and hash helpers that the shipped build carried.
// It holds none of the hidden strings and decodes nothing: every id gives back a marker that no
// screen, page or file contains, so a lookup that needs a hidden string finds nothing (see README).
using System;

namespace btFy13pd5uf4WC4h18
{
    internal static class kgbOBx7BanbFa22Hp9
    {
        internal static string ol99ukmDA(int id)
        {
            return StandIn.Marker(id);
        }

        internal static byte[] L4h818p6n(byte[] data)
        {
            return data;
        }
    }

    internal static class StandIn
    {
        internal static string Marker(int id)
        {
            return "\uE000" + id + "\uE000";
        }
    }
}

internal static class EnvironmentC
{
    internal static class Strings
    {
        internal static string Get(int id)
        {
            return btFy13pd5uf4WC4h18.StandIn.Marker(id);
        }
    }
}

internal static class Strings
{
    internal static string Decrypt(int id)
    {
        return btFy13pd5uf4WC4h18.StandIn.Marker(id);
    }
}
