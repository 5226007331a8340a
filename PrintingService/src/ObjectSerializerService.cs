using System.Text.Json;
using System.Text.Json.Serialization;
using PrintingService.Drivers;
using PrintingService.Internal;

namespace PrintingService
{
    /// <summary>
    /// JSON for documents and printer settings: property names in any case, enums as names or
    /// numbers, operations and settings by their type name.
    /// </summary>
    public class ObjectSerializerService : IObjectSerializerService
    {
        private readonly JsonSerializerOptions _Options;

        public ObjectSerializerService(IPrinterTypeRegistry printerTypeRegistry)
        {
            _Options = new JsonSerializerOptions();
            _Options.PropertyNameCaseInsensitive = true;
            _Options.Converters.Add(new JsonStringEnumConverter());
            _Options.Converters.Add(new TextDocumentOperationJsonConverter());
            _Options.Converters.Add(new PrinterSettingsJsonConverter(printerTypeRegistry));
        }

        public string Serialize<T>(T obj)
        {
            return JsonSerializer.Serialize(obj, _Options);
        }

        public T Deserialize<T>(string str)
        {
            return JsonSerializer.Deserialize<T>(str, _Options);
        }
    }
}
