/*
 * Static helpers that convert between enum members, their int values and their names. The lookups
 * scan the enum's declared members and fall back to the enum's zero value instead of throwing when
 * nothing matches.
 */
using System;

namespace DalbeRix
{
    [Serializable]
    public class PrireRaEnum
    {
        /// <summary>
        /// 获得指定的枚举类型的Int值
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <returns>int值</returns>
        public static int ReturnEnumIntValueByEnumType(Enum enumType)
        {
            // Goes through the member's underlying value, so a member declared as 3 returns 3.
            return Convert.ToInt32(enumType);
        }

        /// <summary>
        /// 根据int值获得枚举类型
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="enumValue">int值</param>
        /// <returns></returns>
        public static T ReturnEnumTypeByIntValue<T>(int enumValue)
        {
            // default(T) is the zero value, so an undeclared enumValue returns the member equal to
            // 0, or a bare 0 when no such member exists.
            T t = default(T);
            // The foreach casts each boxed member to int, which holds for enums whose underlying
            // type is int.
            foreach (int i in Enum.GetValues(typeof(T)))
            {
                if (i == enumValue)
                    t = (T)Enum.Parse(typeof(T), enumValue.ToString());
            }
            return t;
        }

        /// <summary>
        /// 根据int值获得枚举类型
        /// </summary>
        /// <param name="fullName">枚举类型全名</param>
        /// <param name="enumValue">int值</param>
        /// <returns></returns>
        public static object ReturnEnumTypeByIntValue(string fullName, int enumValue)
        {
            Type t=Type.GetType(fullName);
            // Activator.CreateInstance on an enum type gives its zero value, which is the fallback
            // when enumValue matches no member.
            object o = Activator.CreateInstance(t);
            foreach (int i in Enum.GetValues(t))
            {
                if (i == enumValue)
                    o = Enum.Parse(t, enumValue.ToString());
            }
            return o;
        }

        /// <summary>
        /// 根据枚举字符串得到枚举类型
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="enumName">枚举名称</param>
        /// <returns></returns>
        public static T ReturnEnumTypeByName<T>(string enumName)
        {
            T t = default(T);
            // Names match by exact, case-sensitive string equality; an unknown name returns
            // default(T).
            foreach (string s in Enum.GetNames(typeof(T)))
            {
                if (s == enumName)
                    t = (T)Enum.Parse(typeof(T), enumName);
            }
            return t;
        }
    }
}
