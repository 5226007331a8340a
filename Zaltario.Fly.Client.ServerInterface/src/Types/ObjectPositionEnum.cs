/*
 * Nine positions listed row by row over a grid, numbered 0 to 8.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum ObjectPositionEnum {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }
}
