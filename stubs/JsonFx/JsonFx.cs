// Stand-in of JsonFx.Json (JsonFx 1.x), handing on to Newtonsoft.Json: the members that JsonConvertor
// calls. The reader gives what JsonFx gave untyped JSON: objects as Hashtable, arrays as object[],
// whole numbers as int (long when too big), other numbers as double, true/false as bool; typed
// targets are built by Newtonsoft. The writer writes JSON as JsonFx did.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
    /// <summary>
    /// This stub keeps only AllowNullValueTypes, while JsonFx's reader settings class also carries
    /// other options, such as type hint names, that have no counterpart here.
    /// </summary>
    public class JsonReaderSettings
    {
        // When set, a JSON null read into a value type leaves its default instead of failing.
        public bool AllowNullValueTypes { get; set; }
    }

    public class JsonDataReader
    {
        private readonly JsonReaderSettings m_settings;

        public JsonDataReader(JsonReaderSettings settings)
        {
            m_settings = settings;
        }

        public object Deserialize(TextReader input, Type type)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Dates stay strings, as in JsonFx.
            settings.DateParseHandling = DateParseHandling.None;
            settings.Converters.Add(new UntypedConverter());
            if (m_settings != null && m_settings.AllowNullValueTypes)
            {
                settings.Converters.Add(new NullToDefaultConverter());
            }
            // Member names and skipped members follow Newtonsoft's rules and attributes, so JsonFx
            // attributes such as JsonName or JsonIgnore on the target types are not honoured here,
            // unlike JsonFx itself.
            JsonSerializer serializer = JsonSerializer.Create(settings);
            using (JsonTextReader reader = new JsonTextReader(input))
            {
                return serializer.Deserialize(reader, type);
            }
        }

        // Reads a JSON null into a value type as its default; other values are read as usual.
        private class NullToDefaultConverter : JsonConverter
        {
            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return objectType.IsValueType && Nullable.GetUnderlyingType(objectType) == null;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return Activator.CreateInstance(objectType);
                }
                return serializer.Deserialize(reader, typeof(Nullable<>).MakeGenericType(objectType));
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        // Reads JSON into object, Hashtable and object[] targets (at any depth) as JsonFx did.
        private class UntypedConverter : JsonConverter
        {
            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object) || objectType == typeof(Hashtable) || objectType == typeof(object[]);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                object value = ToPlain(JToken.ReadFrom(reader));
                if (value != null && !objectType.IsInstanceOfType(value))
                {
                    throw new JsonSerializationException("Cannot read " + value.GetType().Name + " as " + objectType.Name + ".");
                }
                return value;
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            private static object ToPlain(JToken token)
            {
                switch (token.Type)
                {
                    case JTokenType.Object:
                        Hashtable table = new Hashtable();
                        foreach (JProperty property in ((JObject)token).Properties())
                        {
                            table[property.Name] = ToPlain(property.Value);
                        }
                        return table;
                    case JTokenType.Array:
                        JArray array = (JArray)token;
                        object[] items = new object[array.Count];
                        for (int i = 0; i < items.Length; i++)
                        {
                            items[i] = ToPlain(array[i]);
                        }
                        return items;
                    case JTokenType.Integer:
                        object number = ((JValue)token).Value;
                        if (number is long)
                        {
                            long whole = (long)number;
                            if (whole >= int.MinValue && whole <= int.MaxValue)
                            {
                                return (int)whole;
                            }
                            return whole;
                        }
                        return Convert.ToDouble(number, CultureInfo.InvariantCulture);
                    case JTokenType.Float:
                        return Convert.ToDouble(((JValue)token).Value, CultureInfo.InvariantCulture);
                    case JTokenType.Null:
                    case JTokenType.Undefined:
                        return null;
                    default:
                        return ((JValue)token).Value;
                }
            }
        }
    }

    public class JsonWriter : IDisposable
    {
        private readonly StringBuilder m_output;

        public JsonWriter(StringBuilder output)
        {
            m_output = output;
        }

        public virtual void Write(object value)
        {
            if (value == null)
            {
                m_output.Append("null");
            }
            else if (value is string || value is char)
            {
                WriteString(value.ToString());
            }
            else if (value is bool)
            {
                m_output.Append((bool)value ? "true" : "false");
            }
            else if (value is Enum)
            {
                // JsonFx writes an enum by its name.
                WriteString(value.ToString());
            }
            else if (value is float || value is double)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d))
                {
                    m_output.Append("null");
                }
                else
                {
                    m_output.Append(((IFormattable)value).ToString("r", CultureInfo.InvariantCulture));
                }
            }
            else if (value is IConvertible && value.GetType().IsPrimitive || value is decimal)
            {
                m_output.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                // Keys are written as strings: the int keys 0, 1, 2 become "0", "1", "2".
                m_output.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    if (!first)
                    {
                        m_output.Append(',');
                    }
                    first = false;
                    WriteString(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    m_output.Append(':');
                    Write(entry.Value);
                }
                m_output.Append('}');
            }
            else if (value is IEnumerable)
            {
                m_output.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        m_output.Append(',');
                    }
                    first = false;
                    Write(item);
                }
                m_output.Append(']');
            }
            else
            {
                WriteObject(value);
            }
        }

        /// <summary>
        /// This Dispose has an empty body, while JsonFx's writer disposes the text writer it wraps;
        /// over a StringBuilder either way keeps the text already written.
        /// </summary>
        public void Dispose()
        {
        }

        // A plain object: its public fields and its public properties that can be read and set.
        private void WriteObject(object value)
        {
            // Every public field and every readable, settable public property is written under its
            // own name; JsonFx attributes that rename or skip a member are ignored here, unlike
            // JsonFx.
            m_output.Append('{');
            bool first = true;
            Type type = value.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetGetMethod() == null || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                WriteMember(property.Name, property.GetValue(value, null), ref first);
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                WriteMember(field.Name, field.GetValue(value), ref first);
            }
            m_output.Append('}');
        }

        private void WriteMember(string name, object value, ref bool first)
        {
            if (!first)
            {
                m_output.Append(',');
            }
            first = false;
            WriteString(name);
            m_output.Append(':');
            Write(value);
        }

        // Quotes and escapes text; control and non-ASCII characters are written as \uXXXX.
        private void WriteString(string text)
        {
            m_output.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"':
                        m_output.Append("\\\"");
                        break;
                    case '\\':
                        m_output.Append("\\\\");
                        break;
                    case '\b':
                        m_output.Append("\\b");
                        break;
                    case '\f':
                        m_output.Append("\\f");
                        break;
                    case '\n':
                        m_output.Append("\\n");
                        break;
                    case '\r':
                        m_output.Append("\\r");
                        break;
                    case '\t':
                        m_output.Append("\\t");
                        break;
                    default:
                        if (c < ' ' || c > '\u007e')
                        {
                            m_output.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            m_output.Append(c);
                        }
                        break;
                }
            }
            m_output.Append('"');
        }
    }
}
