namespace GARVENEX.Common.Utility
{
    public static class Global
    {
        public const string DATE_FORMAT_SHORT = "yyyy-MM-dd";
    }
}
