using System;
using System.Linq;
using System.Text.Json;
using PrintingService.Abstractions;

namespace PrintingService.Internal
{
    public partial class TextDocumentOperationJsonConverter
    {
        /// <summary>
        /// Reads what Write writes: the concrete operation is the TextDocumentOperation subclass
        /// named by "OperationType", read from "OperationValue".
        /// </summary>
        public override TextDocumentOperation Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            using JsonDocument document = JsonDocument.ParseValue(ref reader);

            var root = document.RootElement;
            var typeName = GetProperty(root, "OperationType", options)?.GetString();
            var realType = typeof(TextDocumentOperation).Assembly.GetTypes()
                .FirstOrDefault(t => t.Name == typeName && typeof(TextDocumentOperation).IsAssignableFrom(t) && !t.IsAbstract);
            if (realType == null)
            {
                throw new JsonException($"Unknown operation type: {typeName}");
            }

            // Reading with this converter in the options would call it again for the subclass, so
            // the value is read with a copy of the options without it.
            var newOptions = new JsonSerializerOptions(options);
            foreach (var converter in newOptions.Converters.OfType<TextDocumentOperationJsonConverter>().ToList())
                newOptions.Converters.Remove(converter);

            var value = GetProperty(root, "OperationValue", options);
            if (value == null)
            {
                return (TextDocumentOperation)Activator.CreateInstance(realType);
            }
            return (TextDocumentOperation)value.Value.Deserialize(realType, newOptions);
        }

        private static JsonElement? GetProperty(JsonElement element, string name, JsonSerializerOptions options)
        {
            foreach (var property in element.EnumerateObject())
            {
                if (string.Equals(property.Name, name, options.PropertyNameCaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                    return property.Value;
            }
            return null;
        }
    }
}
