/*
 * Reflection helpers that convert between enum values, their integers and their names. Lookups
 * that find no match give the enum's zero value instead of throwing.
 */
namespace GARVENEX.CommonFunction
{
    using System;
    using System.Runtime.CompilerServices;

    public class PrireRaEnum
    {
        /// <summary>
        /// 根据枚举类型来获取该枚举值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReturnEnumIntValueByEnumType(Enum enumType)
        {
            // Convert.ToInt32 throws OverflowException for a value outside the int range, e.g.
            // from a long-backed enum.
            return Convert.ToInt32(enumType);
        }

        /// <summary>
        /// 根据int值 来返回枚举类型
        /// </summary>
        /// <typeparam name="T">枚举</typeparam>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ReturnEnumTypeByIntValue<T>(int enumValue)
        {
            // default(T) is returned when no defined value equals enumValue. Each value is unboxed
            // as int, so an enum whose underlying type is not int throws InvalidCastException.
            T enumT = default(T);

            foreach (int value in Enum.GetValues(typeof(T)))
            {
                if (value == enumValue)
                {
                    enumT = (T)Enum.Parse(typeof(T), enumValue.ToString());
                }
            }

            return enumT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ReturnEnumTypeByIntValue(string fullName, int enumValue)
        {
            // Type.GetType returns null for a name it cannot resolve, and Activator.CreateInstance
            // then throws. For an enum type, CreateInstance yields the zero value, which is
            // returned when nothing matches.
            Type t = Type.GetType(fullName);

            object enumT = Activator.CreateInstance(t);

            foreach (int value in Enum.GetValues(t))
            {
                if (value == enumValue)
                {
                    enumT = Enum.Parse(t, enumValue.ToString());
                }
            }

            return enumT;
        }

        /// <summary>
        /// 返回枚举类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ReturnEnumTypeByName<T>(string enumName)
        {
            // The name comparison is exact and case-sensitive. An unmatched name gives default(T).
            T enumT = default(T);
            foreach (string strName in Enum.GetNames(typeof(T)))
            {
                if (strName == enumName)
                {
                    enumT = (T)Enum.Parse(typeof(T), enumName);
                }
            }

            return enumT;
        }
    }
}
