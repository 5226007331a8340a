/*
 * Groups three dialog/enable flags, a default guest count and a positivity flag, and moves them
 * over the network as four booleans and one int.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class NumberOfGuestsConfig : ITcpSerializable
    {
        public bool IsNumberOfGuestsEnabled { get; set; }
        public bool ShowNumberOfGuestsDialogAtOpening { get; set; }
        public bool ShowNumberOfGuestsDialogAtPayment { get; set; }
        public int DefaultNumberOfGuests { get; set; }
        public bool MustBeLargerThanZero { get; set; }

        /// <summary>
        /// Declared before Serialize but reads in the same order. DefaultNumberOfGuests sits
        /// between the third and fourth boolean, and swapping its position on one side would
        /// misread every later field.
        /// </summary>
        public void Deserialize(NetworkReader reader)
        {
            IsNumberOfGuestsEnabled = reader.ReadBoolean();
            ShowNumberOfGuestsDialogAtOpening = reader.ReadBoolean();
            ShowNumberOfGuestsDialogAtPayment = reader.ReadBoolean();
            DefaultNumberOfGuests = reader.ReadInt();
            MustBeLargerThanZero = reader.ReadBoolean();
        }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write(IsNumberOfGuestsEnabled);
            writer.Write(ShowNumberOfGuestsDialogAtOpening);
            writer.Write(ShowNumberOfGuestsDialogAtPayment);
            writer.Write(DefaultNumberOfGuests);
            writer.Write(MustBeLargerThanZero);
        }
    }
}
