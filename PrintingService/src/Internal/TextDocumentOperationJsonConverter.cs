/*
 * Writes each text document operation as a wrapper object, with the runtime class name under
 * OperationType and the operation, serialized as that runtime type, under OperationValue.
 * CanConvert accepts TextDocumentOperation and any subclass of it.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using PrintingService.Abstractions;

namespace PrintingService.Internal
{
    public partial class TextDocumentOperationJsonConverter : JsonConverter<TextDocumentOperation>
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return typeof(TextDocumentOperation).IsAssignableFrom(typeToConvert);
        }

        public override void Write(Utf8JsonWriter writer, TextDocumentOperation value, JsonSerializerOptions options)
        {
            if (value == null) { throw new JsonException("Value cannot be null"); }

            writer.WriteStartObject();

            // Type.Name is the short class name, with no namespace.
            string opTypeName = value.GetType().Name;
            writer.WritePropertyName("OperationType");
            writer.WriteStringValue(opTypeName);

            writer.WritePropertyName("OperationValue");
            JsonSerializer.Serialize(writer, value, value.GetType());

            writer.WriteEndObject();
        }

    }
}
