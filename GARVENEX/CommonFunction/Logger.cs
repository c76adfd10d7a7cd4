/*
 * Static logging facade over a single log4net logger. The static constructor creates the logger
 * and loads log4net settings from the application configuration before any method can log. Each
 * level method may expand string.Format arguments, then passes the message to FormatMessage, which
 * prefixes it with the calling class and method taken from the stack. An exception, when given, is
 * passed to log4net with the message.
 */
namespace GARVENEX.CommonFunction
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using log4net;
    using log4net.Config;

    public class Logger
    {
        private static readonly ILog log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Logger()
        {
            // GetCurrentMethod is this constructor, so DeclaringType is Logger and every entry is
            // logged under that one logger name.
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            XmlConfigurator.Configure();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatMessage(string message)
        {
            // Frame 0 is FormatMessage, frame 1 is the public level method, and frame 2 is its
            // caller. NoInlining keeps that depth fixed, and calling this through any extra
            // wrapper would name the wrong method.
            StackTrace ss = new StackTrace();
            StackFrame sf = ss.GetFrame(2);
            return string.Format("{0}.{1}():{2}", sf.GetMethod().DeclaringType.Name, sf.GetMethod().Name, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string info)
        {
            log.Error(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string info, params object[] args)
        {
            // string.Format throws FormatException when the placeholders refer to more arguments
            // than were given. The single-argument overloads do no formatting, so braces in their
            // text are safe.
            info = string.Format(info, args);
            log.Error(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string info, Exception ex)
        {
            log.Error(FormatMessage(info), ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warm(string info)
        {
            // Warm writes at log4net's Warn level.
            log.Warn(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warm(string info, params object[] args)
        {
            info = string.Format(info, args);
            log.Warn(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warm(string info, Exception ex)
        {
            log.Warn(FormatMessage(info), ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string info)
        {
            log.Info(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string info, params object[] args)
        {
            log.Info(FormatMessage(string.Format(info, args)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(string info, Exception ex)
        {
            log.Info(FormatMessage(info), ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string info)
        {
            log.Debug(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string info, params object[] args)
        {
            log.Debug(FormatMessage(string.Format(info, args)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string info, Exception ex)
        {
            log.Debug(FormatMessage(info), ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string info)
        {
            log.Fatal(FormatMessage(info));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string info, params object[] args)
        {
            log.Fatal(FormatMessage(string.Format(info, args)));
        }
    }
}
