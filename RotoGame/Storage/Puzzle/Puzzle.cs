using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage.Puzzle
{
    /// <summary>
    /// The board of a challenge: its size and its bricks.
    /// </summary>
    public class Puzzle
    {
        public int Size;
        public SerializableList<Brick> Bricks;
    }

    /// <summary>
    /// A brick of the board, and the colour and type it turns into when it is a surprise brick.
    /// </summary>
    public class Brick
    {
        public Challenge.BrickColors Color;
        public Challenge.BrickTypes Type;
        public Challenge.BrickTypes SurpriseType;
        public Challenge.BrickColors SurpriseColor;
    }
}
