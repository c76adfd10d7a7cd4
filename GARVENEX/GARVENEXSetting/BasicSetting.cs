/*
 * Holds client settings for the whole process in static fields that any code can read or assign.
 * Each property is a plain get and set over its own field, with no checks and no change
 * notification.
 */
namespace GARVENEX.GARVENEXSetting
{
    using System.Runtime.CompilerServices;

    public static class BasicSetting
    {
        /// <summary>
        /// Until assigned, the flags read false and the string settings read null.
        /// </summary>
        private static bool autoClientUpdate;
        private static string printerNo;
        private static string isBoloOne;
        private static string flightArea;
        private static bool showCommission;
        private static string officeNum;
        private static bool isUseFreePid;

        public static bool AutoClientUpdate
        {
            // NoInlining makes the JIT keep every accessor as a real method call instead of
            // copying the field access into the caller; every accessor below carries the same
            // attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                autoClientUpdate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                autoClientUpdate = value;
        }

        public static string FlightArea
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                flightArea;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                flightArea = value;
        }

        /// <summary>
        /// Typed as a string, not a bool; whatever text is assigned is returned unchanged.
        /// </summary>
        public static string IsBoloOne
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                isBoloOne;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                isBoloOne = value;
        }

        public static bool IsUseFreePid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                isUseFreePid;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                isUseFreePid = value;
        }

        public static string OfficeNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                officeNum;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                officeNum = value;
        }

        public static string PrinterNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                printerNo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                printerNo = value;
        }

        public static bool ShowCommission
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                showCommission;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                showCommission = value;
        }
    }
}
