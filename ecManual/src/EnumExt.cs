/*
 * Maps enum members to the text of their Description attribute by reflection, falling back to the
 * member name when the attribute is absent.
 */
namespace ARM
{
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public static class EnumExt
    {
        public static List<string> GetEnumDescriptions<T>() where T : Enum
        {
            // An enum's public static fields are exactly its named members, so each member yields
            // its description or its name.
            return typeof(T)
                .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Select(f =>
                {
                    var desc = f.GetCustomAttribute<DescriptionAttribute>();
                    return desc?.Description ?? f.Name;
                })
                .ToList();
        }

        public static string GetDescription(this Enum value)
        {
            var attr = (DescriptionAttribute)Attribute.GetCustomAttribute(
                value.GetType().GetField(value.ToString()),
                typeof(DescriptionAttribute)
            );

            // A member without the attribute is returned under its ToString name.
            return attr?.Description ?? value.ToString();
        }

        public static Dictionary<T, string> GetDescriptionsMap<T>() where T : Enum
        {
            var map = new Dictionary<T, string>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                var attr = (DescriptionAttribute)Attribute.GetCustomAttribute(
                    typeof(T).GetField(value.ToString()),
                    typeof(DescriptionAttribute)
                );
                // Indexer assignment, unlike Add, lets aliased members with the same underlying
                // value overwrite one another instead of throwing.
                map[value] = attr?.Description ?? value.ToString();
            }
            return map;
        }
    }
}
