/*
 * Attributes that take a resource key and turn it into localized description, display-name or
 * category text through CommonResource.ResourceManager.
 */
using System;
using System.Text;
using System.ComponentModel;
using ARM.Properties;

namespace ARM
{
    [global::System.AttributeUsage(AttributeTargets.All)]
    internal class LDescriptionAttribute : DescriptionAttribute
    {
        private static string Localize(string key)
        {
            // GetString resolves against the current UI culture and yields null for an unknown
            // key; the lookup runs when the attribute is constructed.
            return CommonResource.ResourceManager.GetString(key);
        }

        public LDescriptionAttribute(string key)
            : base(Localize(key))
        {
        }
    }

    [global::System.AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Class)]
    internal class LDisplayNameAttribute : DisplayNameAttribute
    {
        private static string Localize(string key)
        {
            return CommonResource.ResourceManager.GetString(key);
        }

        public LDisplayNameAttribute(string key)
            : base(Localize(key))
        {
        }
    }

    [global::System.AttributeUsage(AttributeTargets.All)]
    internal class LCategoryAttribute : CategoryAttribute
    {
        public LCategoryAttribute(string key)
            : base(key)
        {
        }

        /// <summary>
        /// Unlike the two attributes above, lookup waits until CategoryAttribute first reads
        /// Category, passing the key given to the constructor.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return CommonResource.ResourceManager.GetString(value);
        }
    }
}
