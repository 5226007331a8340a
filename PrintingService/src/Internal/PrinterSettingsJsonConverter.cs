/*
 * Lets System.Text.Json round-trip polymorphic printer settings by looking up the JSON object's
 * PrinterType string in the printer type registry to find the concrete settings class. Reading
 * buffers the object into a JsonDocument and checks the type name. It then deserializes that
 * document as the concrete type, using a copy of the options with this converter removed. Writing
 * serializes the value as the type registered for its PrinterType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using PrintingService.Abstractions;
using PrintingService.Drivers;

namespace PrintingService.Internal
{
    public class PrinterSettingsJsonConverter : JsonConverter<PrinterSettings>
    {
        private readonly IPrinterTypeRegistry _PrinterTypeRegistry;

        public PrinterSettingsJsonConverter(IPrinterTypeRegistry printerTypeRegistry)
        {
            _PrinterTypeRegistry = printerTypeRegistry;
        }

        public override bool CanConvert(Type typeToConvert)
        {
            return typeof(PrinterSettings).IsAssignableFrom(typeToConvert);
        }

        public override PrinterSettings Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Validate expected start of object.
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            using JsonDocument document = JsonDocument.ParseValue(ref reader);

            document.RootElement.TryGetProperty("PrinterType", out JsonElement jTypeName);

            var typeName = jTypeName.GetString();

            if (string.IsNullOrEmpty(typeName))
            {
                throw new JsonException();
            }

            // The registry maps type names to settings classes; a name missing from that map makes
            // the dictionary indexer throw KeyNotFoundException.
            Type realType = _PrinterTypeRegistry.GetPrinterSettingsTypes()[typeName];

            // Deserializing with the original options would call this converter again
            // and loop forever. So copy options minus original converter.
            var newOptions = new JsonSerializerOptions(options);
            newOptions.Converters.Remove(newOptions.GetConverter(typeof(PrinterSettings)));

            return (PrinterSettings)JsonSerializer.Deserialize(document, realType, newOptions);
        }

        public override void Write(Utf8JsonWriter writer, PrinterSettings value, JsonSerializerOptions options)
        {
            if (value == null) { throw new JsonException("Value cannot be null"); }

            var realType = _PrinterTypeRegistry.GetPrinterSettingsTypes()[value.PrinterType];

            // Serializing as the concrete registered type writes that subclass's own properties,
            // not only those declared on PrinterSettings.
            JsonSerializer.Serialize(writer, value, realType);
        }
    }
}
