using System;
using System.ComponentModel;
using System.Globalization;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// Converts values between a data source field and a bound control property for
    /// DataRepeaterBinding: null values both ways, the Binding's format string, then the types'
    /// converters.
    /// </summary>
    internal static class Formatter
    {
        /// <summary>
        /// The value a field holds for "no value": null for a value type that cannot be null,
        /// otherwise DBNull (also when the type is not known).
        /// </summary>
        public static object GetDefaultDataSourceNullValue(Type type)
        {
            return (type != null && type.IsValueType && Nullable.GetUnderlyingType(type) == null) ? null : (object)DBNull.Value;
        }

        /// <summary>
        /// Field value to control value. A null field shows the Binding's NullValue; with a format
        /// string a formattable value becomes its formatted text.
        /// </summary>
        public static object FormatObject(object value, Type targetType, TypeConverter sourceConverter, TypeConverter targetConverter, string formatString, IFormatProvider formatInfo, object formattedNullValue, object dataSourceNullValue)
        {
            if (value == null || value is DBNull || value.Equals(dataSourceNullValue))
            {
                return formattedNullValue;
            }
            if (targetType == typeof(string) && !string.IsNullOrEmpty(formatString) && value is IFormattable)
            {
                return ((IFormattable)value).ToString(formatString, formatInfo);
            }
            return ConvertValue(value, targetType, value.GetType(), sourceConverter, targetConverter, formatInfo);
        }

        /// <summary>
        /// Control value to field value. The Binding's NullValue (and null) stores the data
        /// source's null value.
        /// </summary>
        public static object ParseObject(object value, Type targetType, Type sourceType, TypeConverter targetConverter, TypeConverter sourceConverter, IFormatProvider formatInfo, object formattedNullValue, object dataSourceNullValue)
        {
            if (value == null || value is DBNull || value.Equals(formattedNullValue))
            {
                return dataSourceNullValue;
            }
            return ConvertValue(value, targetType, sourceType, sourceConverter, targetConverter, formatInfo);
        }

        /// <summary>
        /// The value itself when it already has the target type, else the target type's converter,
        /// else the source type's converter, else IConvertible (which throws when none applies).
        /// </summary>
        private static object ConvertValue(object value, Type targetType, Type sourceType, TypeConverter sourceConverter, TypeConverter targetConverter, IFormatProvider formatInfo)
        {
            CultureInfo culture = formatInfo as CultureInfo ?? CultureInfo.CurrentCulture;
            if (targetType.IsInstanceOfType(value))
            {
                return value;
            }
            if (targetConverter != null && targetConverter.CanConvertFrom(sourceType))
            {
                return targetConverter.ConvertFrom(null, culture, value);
            }
            if (sourceConverter != null && sourceConverter.CanConvertTo(targetType))
            {
                return sourceConverter.ConvertTo(null, culture, value, targetType);
            }
            return Convert.ChangeType(value, targetType, culture);
        }
    }
}
