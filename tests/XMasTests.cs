/*
 * Tests the animation blend tree by building small graphs as XML text and loading them with
 * skeleton data and a driving object. Each test advances time with Update, then checks node
 * weights, end events or skin matrices. Every graph starts from node 1, which feeds node 2, and
 * each node gets a GUID built from a small integer so that Item destinations can point at it.
 * Skeleton data comes either from in-memory clips built by Skeleton or from a binary file written
 * by WriteSkin and read through a ContentManager. Tests change the Drive object's properties
 * between Update calls to steer the nodes that name them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using XMas;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The animation blend tree: graphs read from their XML file, weights, clips and skinning.
    /// </summary>
    public class XMasTests
    {
        /// <summary>Object whose properties drive the nodes named by ReflexionProperty.</summary>
        public class Drive
        {
            /// <summary>
            /// Read by the CrossFade and RangeCrossFade graphs through ReflexionProperty='Blend';
            /// tests change it between updates to steer the weight.
            /// </summary>
            public float Blend { get; set; }
            /// <summary>
            /// Read by the BlendList graph as the index of the child to play.
            /// </summary>
            public int Index { get; set; }
        }

        private static string Id(int n)
        {
            // Builds a GUID from n with every other part zero, so Id(2) gives
            // "00000002-0000-0000-0000-000000000000", the same ID written out in CrossFade.
            return new Guid(n, 0, 0, new byte[8]).ToString();
        }

        private static string Item(int destination, string extra = "")
        {
            // extra is spliced in as raw attributes, such as BlendInTime or RangeValue, which the
            // parent node reads for each child.
            return "<Item Text='' Destination='" + Id(destination) + "' " + extra + "/>";
        }

        internal static string Anim(int id, string name, string extra = "Loop='true'")
        {
            // Name and AnimName both take the clip name, so Weight can find the node by the clip
            // it plays; extra defaults to a looping clip.
            return "<Node Type='AnimNode_Animation' ID='" + Id(id) + "' Name='" + name + "' AnimName='" + name + "' " + extra + "/>";
        }

        /// <summary>Writes a graph whose start node feeds node 2 into a temporary file.</summary>
        internal static string WriteGraph(string nodes)
        {
            // The caller owns the temporary file and must delete it, as Load does.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<XMAnimationSystem ScaleFactor='1'>"
                + "<Node Type='AnimNode_Start' ID='" + Id(1) + "'>" + Item(2) + "</Node>" + nodes + "</XMAnimationSystem>");
            return path;
        }

        /// <summary>Writes a graph whose start node feeds node 2 and loads it.</summary>
        private static XMAnimationSystem Load(string nodes, CSkeletonData data, object reflexion)
        {
            string path = WriteGraph(nodes);
            try
            {
                return XMAnimationSystem.LoadFromFile(path, data, reflexion);
            }
            finally
            {
                // Runs whether loading succeeds or throws, so no temporary file is left behind.
                File.Delete(path);
            }
        }

        /// <summary>Clips of two bones (bone 1 child of bone 0) that hold one pose each.</summary>
        private static CSkeletonData Skeleton(params (string name, Quaternion root, Vector3 rootPos)[] clips)
        {
            CSkeletonData data = new CSkeletonData();
            data.list_animations = new Dictionary<string, CSkeletonData.CAnimationData>();
            foreach (var clip in clips)
            {
                CSkeletonData.CFramesData frame = new CSkeletonData.CFramesData();
                // Bone 0 takes the clip's pose, while bone 1 keeps no turn and sits 1 up, so the
                // clip shows how bone 0's rotation carries a child.
                frame.list_rotations = new List<Quaternion> { clip.root, Quaternion.Identity };
                frame.list_translations = new List<Vector3> { clip.rootPos, new Vector3(0, 1, 0) };
                CSkeletonData.CAnimationData anim = new CSkeletonData.CAnimationData();
                anim.frame_rate = 10;
                // The same frame three times at 10 a second, so every moment of the clip holds one
                // pose.
                anim.list_frames = new List<CSkeletonData.CFramesData> { frame, frame, frame };
                data.list_animations.Add(clip.name, anim);
            }
            data.list_nodes = new List<CSkeletonData.CSkeletonNode> { new CSkeletonData.CSkeletonNode(), new CSkeletonData.CSkeletonNode() };
            data.list_nodes[0].parent = -1;
            data.list_nodes[1].parent = 0;
            data.list_inverse_bind_pose = new List<Matrix>();
            return data;
        }

        /// <summary>
        /// Skinning data in the layout the content reader reads: clips "a" (the root 4 along X) and
        /// "b" (the root at rest), two frames each at 10 a second, over two bones (bone 1 child of
        /// bone 0, 1 up from it) whose inverse bind poses take bone 1's offset back off.
        /// </summary>
        internal static void WriteSkin(string path)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                // Clip count first, then for each clip its name, frame rate and frame count.
                writer.Write(2);
                foreach (var (name, x) in new[] { ("a", 4f), ("b", 0f) })
                {
                    writer.Write(name); writer.Write(10f); writer.Write(2);
                    for (int f = 0; f < 2; f++)
                    {
                        // Bone count for the frame, then for each bone a quaternion (x, y, z, w)
                        // and a translation: bone 0 unturned at (x, 0, 0), bone 1 unturned at (0,
                        // 1, 0).
                        writer.Write(2);
                        foreach (float v in new[] { 0, 0, 0, 1, x, 0, 0, 0, 0, 0, 1, 0, 1, 0 }) writer.Write(v);
                    }
                }
                // Bone count and each bone's parent index: bone 0 is the root and bone 1 hangs
                // from bone 0.
                writer.Write(2); writer.Write(-1); writer.Write(0);
                // Inverse bind pose count, then 16 floats for each matrix; the last row's first
                // three values are the translation, so bone 1's matrix moves down 1.
                writer.Write(2);
                foreach (float ty in new[] { 0f, -1f })
                    foreach (float v in new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, ty, 0, 1 }) writer.Write(v);
            }
        }

        private static float Weight(XMAnimationSystem system, string name)
        {
            // Returns the weight that the first node with this Name received from its parent in
            // the last Update.
            return system.AnimNodeList.Find(n => n.Name == name).IncomeWeigth;
        }

        /// <summary>
        /// Node 2 weights its second input by how far it has moved toward Blend, rising at 1 a
        /// second and falling at 2; callers add its Items and the closing tag.
        /// </summary>
        private const string CrossFade = "<Node Type='AnimNode_CrossFade' ID='00000002-0000-0000-0000-000000000000' "
            + "ReflexionProperty='Blend' UpSpeed='1' DownSpeed='2'>";

        [Fact]
        public void SkinTransformsBlendTheWeightedClipsThroughTheBoneChain()
        {
            // Skinning data read by the content reader, as a model's Tag would be.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            WriteSkin(Path.Combine(folder, "skin.xnb"));
            // The ContentManager is rooted at the folder, so asset "skin" resolves to skin.xnb
            // there; the folder is removed once the data has been read.
            CSkeletonData data = new ContentManager(new GameServiceContainer(), folder).Load<CSkeletonData>("skin");
            Directory.Delete(folder, true);

            XMAnimationSystem system = Load(CrossFade + Item(3) + Item(4) + "</Node>" + Anim(3, "a") + Anim(4, "b"),
                data, new Drive { Blend = 1 });
            // The weight of b rises at UpSpeed toward Blend=1: 1 × 0.25 = 0.25, which leaves 0.75
            // for a.
            system.Update(TimeSpan.FromSeconds(0.25));

            Assert.Equal(0.75f, Weight(system, "a"), 5);
            Assert.Equal(0.25f, Weight(system, "b"), 5);
            Matrix[] skin = system.GetSkinTransforms();
            // Bone 0's translation blends 0.75 × 4 + 0.25 × 0 = 3 along X.
            Assert.Equal(new Vector3(3, 0, 0), skin[0].Translation);
            // Bone 1 sits 1 up from its parent; its inverse bind pose takes that back off.
            Assert.Equal(new Vector3(3, 0, 0), skin[1].Translation);
        }

        [Fact]
        public void CrossFadeMovesBetweenItsInputsAtItsSpeeds()
        {
            // Components x, y, z, w hold the sine and cosine of 45 degrees, which gives a 90
            // degree turn about Z.
            Quaternion quarterTurn = new Quaternion(0, 0, (float)Math.Sin(Math.PI / 4), (float)Math.Cos(Math.PI / 4));
            Drive drive = new Drive { Blend = 1 };
            XMAnimationSystem system = Load(CrossFade + Item(3) + Item(4) + "</Node>" + Anim(3, "a") + Anim(4, "b"),
                Skeleton(("a", Quaternion.Identity, Vector3.Zero), ("b", quarterTurn, Vector3.Zero)), drive);

            // Rising at 1 a second for 0.5 s brings b to 0.5.
            system.Update(TimeSpan.FromSeconds(0.5));
            Assert.Equal(0.5f, Weight(system, "b"), 5);
            // Halfway between no turn and a quarter turn about Z: bone 1 is carried round 45 degrees.
            Vector3 bone1 = system.GetSkinTransforms()[1].Translation;
            // Turning bone 1's offset (0, 1, 0) by 45 degrees gives (−√0.5, √0.5).
            Assert.Equal(-Math.Sqrt(0.5), bone1.X, 4);
            Assert.Equal(Math.Sqrt(0.5), bone1.Y, 4);

            drive.Blend = 0;
            // With Blend at 0 the weight falls at DownSpeed: 0.5 − 2 × 0.1 = 0.3.
            system.Update(TimeSpan.FromSeconds(0.1));
            Assert.Equal(0.3f, Weight(system, "b"), 5);
            // 0.3 − 2 × 1 would go negative; the weight stops at 0 and a takes the whole 1.
            system.Update(TimeSpan.FromSeconds(1));
            Assert.Equal(1f, Weight(system, "a"), 5);
            Assert.Equal(0f, Weight(system, "b"), 5);
        }

        [Fact]
        public void NonLoopingClipSendsItsEndEventOnce()
        {
            // No node reads a property, so the driving object is null.
            XMAnimationSystem system = Load(Anim(2, "a", "Loop='false' SendAnimEndEvent='true'"),
                Skeleton(("a", Quaternion.Identity, Vector3.Zero)), null);
            List<string> ends = new List<string>();
            // Each event is recorded as node name, clip name and loop flag.
            system.OnAnimEndEvent += (node, anim, loop) => ends.Add(node + "/" + anim + "/" + loop);

            system.Update(TimeSpan.FromSeconds(0.15));
            // At 0.15 s, a clip of three frames at 10 a second has not ended yet.
            Assert.Empty(ends);
            system.Update(TimeSpan.FromSeconds(0.1));
            system.Update(TimeSpan.FromSeconds(0.1));
            // By 0.35 s the clip has ended, and the extra update has added no second event.
            Assert.Equal(new[] { "a/a/False" }, ends);
        }

        [Fact]
        public void BlendListBlendsTheNewChildInOverItsBlendInTime()
        {
            Drive drive = new Drive();
            XMAnimationSystem system = Load("<Node Type='AnimNode_BlendList' ID='" + Id(2) + "' ReflexionProperty='Index'>"
                + Item(3, "BlendInTime='0'") + Item(4, "BlendInTime='0.4'") + "</Node>" + Anim(3, "a") + Anim(4, "b"),
                Skeleton(("a", Quaternion.Identity, Vector3.Zero), ("b", Quaternion.Identity, Vector3.Zero)), drive);

            system.Update(TimeSpan.FromSeconds(0.1));
            // Index 0 selects a, whose BlendInTime of 0 gives it full weight at once.
            Assert.Equal(1f, Weight(system, "a"), 5);
            drive.Index = 1;
            system.Update(TimeSpan.FromSeconds(0.1));
            // b blends in over 0.4 s, so after 0.1 s its weight is 0.1 / 0.4 = 0.25.
            Assert.Equal(0.25f, Weight(system, "b"), 5);
            system.Update(TimeSpan.FromSeconds(0.3));
            // After 0.4 s in all, b reaches full weight.
            Assert.Equal(1f, Weight(system, "b"), 5);
        }

        [Fact]
        public void RangeCrossFadeSharesWeightBetweenTheNeighbourValues()
        {
            XMAnimationSystem system = Load("<Node Type='AnimNode_RangeCrossFade' ID='" + Id(2) + "' ReflexionProperty='Blend'>"
                + Item(3, "RangeValue='0'") + Item(4, "RangeValue='2'") + Item(5, "RangeValue='6'") + "</Node>"
                + Anim(3, "a") + Anim(4, "b") + Anim(5, "c"),
                Skeleton(("a", Quaternion.Identity, Vector3.Zero)), new Drive { Blend = 3 });

            // Blend 3 lies between the range values 2 and 6, so c gets (3 − 2) / (6 − 2) = 0.25, b
            // gets the other 0.75, and a, outside that pair, gets 0. Only clip a is supplied, and
            // the test reads weights alone.
            system.Update(TimeSpan.FromSeconds(0.1));
            Assert.Equal(0f, Weight(system, "a"), 5);
            Assert.Equal(0.75f, Weight(system, "b"), 5);
            Assert.Equal(0.25f, Weight(system, "c"), 5);
        }

        [Fact]
        public void RandomPicksAnotherChildWhenThePlayingOneEnds()
        {
            XMAnimationSystem system = Load("<Node Type='AnimNode_Random' ID='" + Id(2) + "'>"
                + Item(3) + Item(4) + "</Node>" + Anim(3, "a") + Anim(4, "b"),
                Skeleton(("a", Quaternion.Identity, Vector3.Zero), ("b", Quaternion.Identity, Vector3.Zero)), null);

            system.Update(TimeSpan.FromSeconds(0.1));
            // Whichever child holds full weight is taken to be the one playing.
            string first = Weight(system, "a") == 1 ? "a" : "b";
            // These two updates run the playing clip out, so the node picks another child.
            system.Update(TimeSpan.FromSeconds(0.15));
            system.Update(TimeSpan.FromSeconds(0.01));
            // CanRepeat is off, so the clip that just ended cannot be picked again.
            Assert.Equal(0f, Weight(system, first), 5);
        }
    }
}
