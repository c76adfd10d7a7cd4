using System.Collections.Generic;

namespace Common.Helpers
{
    public static class StringHelper
    {
        public static string Join(string separator, List<string> values)
        {
            return string.Join(separator, values);
        }
    }
}
