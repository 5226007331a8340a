/*
 * Extends the cache-delta payload with a ConfigurationData object, written after every
 * GetCacheDeltaResponse field and read back with ReadObject at the same position.
 */
using Zaltario.Fly.Server.Interface.Types;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetConfigurationDataResponse : GetCacheDeltaResponse
    {
        public ConfigurationData ConfigurationData { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(ConfigurationData);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            ConfigurationData = reader.ReadObject<ConfigurationData>();
        }
    }
}
