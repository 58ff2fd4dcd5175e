// The JsonFx members that src/ calls, as the call sites imply them: a list of signatures, not an
// implementation. In stubs/ each member does what the library does for its callers, or holds its value;
// none throws for want of a body. Members marked NON-STOCK belong to the project's own copy of the library.
using System;
using System.IO;
using System.Text;
namespace JsonFx.Json
{
    public class JsonReaderSettings
    {
        public bool AllowNullValueTypes { get; set; }
    }
    public class JsonDataReader
    {
        public JsonDataReader(JsonReaderSettings settings) { }
        public object Deserialize(TextReader input, Type type) { return default; }
    }
    public class JsonWriter : IDisposable
    {
        public JsonWriter(StringBuilder output) { }
        public virtual void Write(object value) { }
        public void Dispose() { }
    }
}

