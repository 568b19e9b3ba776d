/*
 * Reads command-line arguments of the form option or option=value into an ApplicationArguments
 * object. The options come from ApplicationArgument attributes on its public properties, collected
 * by reflection on each call. Bool properties accept a bare flag, true or false, and all other
 * properties take the value as a string. Unknown options and unparsable values are skipped,
 * leaving the default.
 */
namespace Lorvalor.Client.Setup.Model.ApplicationArguments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Parser for passed application arguments!
    /// 
    /// It finds ApplicationArgument attributes on each
    /// property of ApplicationArguments class (unless
    /// model of the app is changed).
    /// 
    /// It uses this attributes to find each option of each
    /// property.
    /// </summary>
    internal static class ApplicationArgumentsParser
    {
        /// <summary>
        /// Parses application arguments!
        /// Failures are ignored!
        /// </summary>
        /// <param name="args">Application arguments!</param>
        /// <returns>Object with known arguments set!</returns>
        public static ApplicationArguments Parse(string[] args)
        {
            var map = new Dictionary<ApplicationArgumentAttribute, PropertyInfo>();
            foreach (PropertyInfo property in typeof(ApplicationArguments).GetProperties())
            {
                foreach (ApplicationArgumentAttribute attr in property.GetCustomAttributes(typeof(ApplicationArgumentAttribute), true))
                {
                    map[attr] = property;
                }
            }

            var result = new ApplicationArguments();
            // Arguments are applied in order, so a repeated option keeps its last parseable value.
            foreach (string arg in args)
            {
                // Text after a second '=' is dropped: "--type=a=b" gives "a".
                string[] split = arg.Split('=');
                string key = split[0];
                string valueString = split.Length > 1 ? split[1] : null;
                if (valueString != null)
                {
                    // Whitespace and then surrounding single or double quotes are stripped, so
                    // --type="Name" gives Name. "--type=" gives an empty string, not null.
                    valueString = valueString.Trim().Trim('\"', '\'');
                }

                // Matching is exact and case-sensitive, so -S or --TYPE are ignored.
                PropertyInfo property = map.FirstOrDefault(a => a.Key.Option == key).Value;
                if (property == null)
                {
                    // ignored!
                    continue;
                }

                // Any property that is not bool, whatever its type, goes through SetString.
                if (property.PropertyType == typeof(bool))
                {
                    SetBool(property, result, valueString);
                }
                else
                {
                    SetString(property, result, valueString);
                }
            }

            return result;
        }

        private static void SetBool(PropertyInfo property, ApplicationArguments result, string valueString)
        {
            try
            {
                bool? value = null;
                // A bare flag such as -s, or -s= with nothing after it, means true. The words true
                // and false are matched case-insensitively, and anything else, for example -s=yes,
                // leaves the property unchanged.
                if (string.IsNullOrEmpty(valueString))
                {
                    value = true;
                }
                else if (valueString.ToLowerInvariant() == "true")
                {
                    value = true;
                }
                else if (valueString.ToLowerInvariant() == "false")
                {
                    value = false;
                }

                if (!value.HasValue)
                {
                    // value is still null -> unparsable!
                    throw new ArgumentException("valueString");
                }

                property.SetValue(result, value, new object[0]);
            }
            catch
            {
                // ignored
            }
        }

        private static void SetString(PropertyInfo property, ApplicationArguments result, string valueString)
        {
            try
            {
                // With no '=' the value is null, so a bare --type sets WindowType to null.
                property.SetValue(result, valueString, new object[0]);
            }
            catch
            {
                // ignored, for now
            }
        }
    }
}
