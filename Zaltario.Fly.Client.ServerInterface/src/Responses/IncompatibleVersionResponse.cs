/*
 * Tells the client its version is not accepted: the incompatibility kind goes out as an int,
 * followed by the actual and the minimum required version. Deserialize casts that int back, so the
 * order of the VersionIncompatibilityType values is part of the wire format.
 */
namespace Zaltario.Fly.Server.Interface.Responses
{
    public class IncompatibleVersionResponse : Response
    {
        public VersionIncompatibilityType IncompatibilityType { get; set; }
        public int ActualVersion { get; set; }
        public int MinimumRequiredVersion { get; set; }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write((int)IncompatibilityType);
            writer.Write(ActualVersion);
            writer.Write(MinimumRequiredVersion);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            IncompatibilityType = (VersionIncompatibilityType)reader.ReadInt();
            ActualVersion = reader.ReadInt();
            MinimumRequiredVersion = reader.ReadInt();
        }
    }
}
