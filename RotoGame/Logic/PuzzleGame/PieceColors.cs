namespace RotoGame.Logic.PuzzleGame
{
    /// <summary>
    /// The colour a piece is drawn in, for each brick colour.
    /// </summary>
    public class PieceColors
    {
        public struct PieceColor
        {
            public byte R;
            public byte G;
            public byte B;
        }

        public PieceColor Black;
        public PieceColor Blue;
        public PieceColor Green;
        public PieceColor Metal;
        public PieceColor Magent;
        public PieceColor Multicolor;
        public PieceColor Orange;
        public PieceColor Red;
        public PieceColor Violet;
        public PieceColor Yellow;
    }
}
