using Tomahawk.Serialization.SerialBoost;

namespace RotoGame.Storage.Puzzle
{
    /// <summary>
    /// The rules of a challenge: the brick types, colours and moves it forbids, the colours it
    /// requires, and its limit of turns.
    /// </summary>
    public class Rule
    {
        public class RestrictedBrickType
        {
            public Challenge.BrickTypes brickType;
        }

        public class RestrictedBrickColor
        {
            public Challenge.BrickColors brickColor;
        }

        public class RestrictedMovement
        {
            public Challenge.Movements movement;
        }

        public class RequiredBrickColor
        {
            public Challenge.BrickColors brickColor;
        }

        public SerializableList<RestrictedBrickType> RestrictedBrickTypes;
        public SerializableList<RestrictedBrickColor> RestrictedBrickColors;
        public SerializableList<RestrictedMovement> RestrictedMovements;
        public SerializableList<RequiredBrickColor> RequiredBrickColors;
        public Challenge.TurnsLimitType LimitType;
        public int Limit;
    }
}
