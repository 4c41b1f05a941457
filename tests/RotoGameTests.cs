/*
 * Round-trips the game's stored types through the SerialBoost package format: a save game, a
 * puzzle challenge with nested restart-hint rules, a replay and a UI scene. PackageRoundTrip
 * writes a package by hand with a generated serializer and reads it back through
 * SerialBoost.Instance. UsePackages is switched on only for the read. The class sits in the
 * SerialBoostPackages collection with the other test that toggles that flag. MakeChallenge and
 * AssertChallenge build and check a single challenge tree.
 */
using System.IO;
using RotoGame.Logic.PuzzleGame.RestartHints;
using RotoGame.Logic.UI;
using RotoGame.Storage;
using RotoGame.Storage.Puzzle;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Xunit;

namespace Tests
{
    [Collection("SerialBoostPackages")]
    public class RotoGameTests
    {
        /// <summary>
        /// Writes the object as a package (object field framing, then the given serializer's
        /// output) and reads it back through SerialBoost in package mode.
        /// </summary>
        internal static T PackageRoundTrip<T>(BoostSerializer serializer, T obj)
        {
            var stream = new MemoryStream();
            var writer = new EndianBinaryWriter(stream);
            // The bool true and the serializer's full type name form the framing written ahead of
            // the body that Serialize writes next.
            writer.Write(true);
            writer.Write(serializer.TypeName);
            serializer.Serialize(obj, writer);
            // Rewound so that Deserialize reads the package from its start.
            stream.Position = 0;

            // Package mode is a setting on the shared instance, so it is switched on only around
            // the read and turned off in finally, even when deserialization throws.
            SerialBoost.Instance.UsePackages = true;
            try
            {
                return (T)SerialBoost.Instance.Deserialize(typeof(T), stream);
            }
            finally
            {
                SerialBoost.Instance.UsePackages = false;
            }
        }

        private static Challenge MakeChallenge()
        {
            // The area spans X 1 to 3 and Y 0 to 2; the enum values are cast from plain numbers,
            // and AssertChallenge checks the same numbers after the read.
            var area = new PiecesInArea { BoardArea = new PiecesInArea.Area { X1 = 1, X2 = 3, Y1 = 0, Y2 = 2 },
                Color = (Challenge.BrickColors)2, UseColor = true, MoreThan = 4, UseMoreThan = true };
            // RuleAnd nests the area rule and a BlackPiecesRemaining. The challenge's RuleOr then
            // holds that AND plus a second BlackPiecesRemaining with forceGenerateBS set, giving a
            // tree two levels deep.
            var and = new RuleAnd { Rules = new SerializableList<RestartHint> { area, new BlackPiecesRemaining() } };
            var challenge = new Challenge { ChallengeName = "c01", Title = "First", Version = 3, Hint = "turn twice",
                Puzzle = new Puzzle { Size = 4, Bricks = new SerializableList<Brick>() },
                Rules = new Rule { LimitType = (Challenge.TurnsLimitType)1, Limit = 12,
                    RestrictedMovements = new SerializableList<Rule.RestrictedMovement>
                        { new Rule.RestrictedMovement { movement = (Challenge.Movements)2 } } },
                RestartHint = new RuleOr { Rules = new SerializableList<RestartHint>
                    { and, new BlackPiecesRemaining { forceGenerateBS = true } } } };
            // One brick is added after construction, so the brick list is written with a single
            // element.
            challenge.Puzzle.Bricks.Add(new Brick { Color = (Challenge.BrickColors)5, Type = (Challenge.BrickTypes)1 });
            return challenge;
        }

        private static void AssertChallenge(Challenge back)
        {
            Assert.Equal("c01", back.ChallengeName);
            Assert.Equal(3, back.Version);
            Assert.Equal((Challenge.BrickColors)5, back.Puzzle.Bricks[0].Color);
            Assert.Equal((Challenge.BrickTypes)1, back.Puzzle.Bricks[0].Type);
            Assert.Equal(12, back.Rules.Limit);
            Assert.Equal((Challenge.Movements)2, back.Rules.RestrictedMovements[0].movement);

            // Assert.IsType returns the element as the derived type, so these checks also prove
            // that each rule comes back as its own class and not as the base RestartHint.
            var and = Assert.IsType<RuleAnd>(back.RestartHint.Rules[0]);
            var area = Assert.IsType<PiecesInArea>(and.Rules[0]);
            Assert.Equal(3, area.BoardArea.X2);
            Assert.Equal((Challenge.BrickColors)2, area.Color);
            Assert.True(area.UseMoreThan);
            Assert.Equal(4, area.MoreThan);
            Assert.IsType<BlackPiecesRemaining>(and.Rules[1]);
            Assert.True(Assert.IsType<BlackPiecesRemaining>(back.RestartHint.Rules[1]).forceGenerateBS);
        }

        [Fact]
        public void SaveGamePackageRoundTrips()
        {
            var save = new SaveGame { CurrentGameChapter = (SaveGame.GameChapters)2, Version = 7, CurrentMap = "castle",
                PuzzleResults = new SerializableList<PuzzleResult>
                    { new PuzzleResult { PuzzleId = "c01", TimeUsed = 42.5f, MovementsUsed = 9 } },
                MapStates = new SerializableList<MapState> { new MapState { MapName = "castle",
                    States = new SerializableList<MapObjectState> { new MapObjectState { Name = "door", Visited = true, Sprite = 3 } } } },
                UnlockedArtworks = new SerializableList<SaveGame.Artworks> { (SaveGame.Artworks)4 },
                UndoUsedInAdventure = true };

            // Each generated serializer is named after the full type name with the dots turned
            // into underscores, in the BoostSerializers namespace.
            SaveGame back = PackageRoundTrip(new BoostSerializers.RotoGame_Storage_SaveGame(), save);

            Assert.Equal((SaveGame.GameChapters)2, back.CurrentGameChapter);
            Assert.Equal("castle", back.CurrentMap);
            Assert.Equal(42.5f, back.PuzzleResults[0].TimeUsed);
            Assert.Equal(3, back.MapStates[0].States[0].Sprite);
            Assert.True(back.MapStates[0].States[0].Visited);
            Assert.Equal((SaveGame.Artworks)4, back.UnlockedArtworks[0]);
            // UnlockedMedals was never set and reads back as null, so an unset list is not
            // replaced with an empty one.
            Assert.Null(back.UnlockedMedals);
            Assert.Equal("", back.PendantReveal);
            Assert.True(back.UndoUsedInAdventure);
        }

        [Fact]
        public void PuzzlePackageRoundTripsWithRestartHintTree()
        {
            AssertChallenge(PackageRoundTrip(new BoostSerializers.RotoGame_Storage_Puzzle_Challenge(), MakeChallenge()));
        }

        [Fact]
        public void ReplayPackageRoundTrips()
        {
            var replay = new Replay { Author = "ana", ChallengeName = "c01", Movements = new SerializableList<ReplayMovement>
                { new ReplayMovement { TimeElapsed = 1.5f, Movement = (MovementType)3 }, new ReplayMovement { TimeElapsed = 2f } } };

            Replay back = PackageRoundTrip(new BoostSerializers.RotoGame_Storage_Replay(), replay);

            Assert.Equal("ana", back.Author);
            Assert.Equal(2, back.Movements.Count);
            Assert.Equal((MovementType)3, back.Movements[0].Movement);
            Assert.Equal(2f, back.Movements[1].TimeElapsed);
        }

        [Fact]
        public void SceneWithoutInnerRoutinesRoundTripsThroughSceneLayout()
        {
            var menu = new MainMenu { UIName = "main", CanvasLayer = CanvasManager.CanvasLayers.Canvas2 };
            // InputConfig is already held by the menu, so its members are set in place rather than
            // replaced.
            menu.InputConfig.Keyboard = true;
            menu.InputConfig.Player = XUIScene.PlayerInputFilter.Master;

            MainMenu back = PackageRoundTrip(new BoostSerializers.RotoGame_Logic_UI_MainMenu(), menu);

            Assert.Equal("main", back.UIName);
            Assert.Equal(CanvasManager.CanvasLayers.Canvas2, back.CanvasLayer);
            Assert.True(back.InputConfig.Keyboard);
            Assert.Equal(XUIScene.PlayerInputFilter.Master, back.InputConfig.Player);
            // No child controls were added, and the list must come back empty; Assert.Empty would
            // fail on null.
            Assert.Empty(back.ChildControls);
        }
    }
}
