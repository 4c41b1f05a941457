/*
 * Checks that a model's mesh parts are drawn with the materials assigned to them, and that a
 * skeletal mesh passes the pose from its animation graph into its material. The constructor writes
 * a shared material collection and three effects before each test. Each test then writes a model,
 * creates an actor from XML and steps frames through RenderingTests. It captures the materials
 * prepared during one draw by hooking OnPrepareMaterial. Each test destroys its actor in a finally
 * block, so the actor does not remain for later tests in the Engine collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.Materials;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Meshes of declared models drawn with SAS materials, and skeletal meshes animated by their
    /// graph, on the started engine.
    /// </summary>
    [Collection("Engine")]
    public class MeshTests
    {
        /// <summary>
        /// Backslash-separated content path under which this class writes its assets; the skeletal
        /// test turns it into forward slashes when it writes the skin file to disk.
        /// </summary>
        private const string Folder = "Tomahawk.Content\\Tests\\Mesh\\";

        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one. It selects
        /// the default camera, whose view and projection the material test reads back, and rewrites
        /// the content. The collections are named Lit, Dull and Skinned, but the tests refer to
        /// them in lower case.
        /// </summary>
        public MeshTests(StartedEngine engine)
        {
            Engine.Instance.CameraManager.SetActiveCamera("default");
            RenderingTests.WriteContent(Folder + "Materials.xnb", "<SASEffectCollection Name=\"Materials\">" +
                "<Collection Name=\"Lit\"><Effect>Lit</Effect></Collection><Collection Name=\"Dull\"><Effect>Dull</Effect></Collection>" +
                "<Collection Name=\"Skinned\"><Effect>Skinned</Effect></Collection></SASEffectCollection>");
            // Lit and Dull get the same effect text apart from the technique name, each with a
            // WorldViewProjection Transform matrix, so the material test tells their prepared
            // materials apart by effect instance.
            foreach (string effect in new[] { "Lit", "Dull" })
                RenderingTests.WriteContent(Folder + effect + ".xnb", "<Effect><Technique Name=\"" + effect + "\"><Pass Name=\"P0\" /></Technique>" +
                    "<Parameter Name=\"Transform\" Semantic=\"WorldViewProjection\" Class=\"Matrix\" Type=\"Single\" Columns=\"4\" /></Effect>");
            // The skinned effect declares a Bones matrix array of two elements, which the skeletal
            // test expects to read back as two matrices.
            RenderingTests.WriteContent(Folder + "Skinned.xnb", "<Effect><Technique Name=\"Skinned\"><Pass Name=\"P0\" /></Technique>" +
                "<Parameter Name=\"Bones\" Class=\"Matrix\" Type=\"Single\" Columns=\"4\" Elements=\"2\" /></Effect>");
        }

        /// <summary>
        /// Draws one frame, recording the materials the mesh's commands prepare.
        /// </summary>
        private static List<SASMaterial> Draw(XMaterialMeshComponent mesh)
        {
            var prepared = new List<SASMaterial>();
            // The list keeps the order in which commands prepared materials, and the handler is
            // detached right after the one draw so that later frames and tests do not keep adding
            // to it.
            RenderMaterialDelegate record = delegate(IRenderable source, SASMaterial material) { prepared.Add(material); };
            mesh.MeshModel.OnPrepareMaterial += record;
            RenderingTests.Call("Draw", RenderingTests.Time);
            mesh.MeshModel.OnPrepareMaterial -= record;
            return prepared;
        }

        [Fact]
        public void MaterialMeshDrawsTheNamedPartsAtTheirBones()
        {
            // The Lid bone is identity with a translation of 2 on Y (its last row is 0 2 0 1) and
            // is parented to Root; Box has two parts and Lid has one.
            RenderingTests.WriteContent(Folder + "Crate.xnb", "<Model><Bone Name=\"Root\" />" +
                "<Bone Name=\"Lid\" Parent=\"Root\" Transform=\"1 0 0 0 0 1 0 0 0 0 1 0 0 2 0 1\" />" +
                "<Mesh Name=\"Box\" ParentBone=\"Root\"><Part PrimitiveCount=\"12\" /><Part PrimitiveCount=\"2\" /></Mesh>" +
                "<Mesh Name=\"Lid\" ParentBone=\"Lid\"><Part PrimitiveCount=\"2\" /></Mesh></Model>");
            // Box:1 gives the dull material to Box's part at index 1 and leaves index 0 without a
            // material; Lid names a whole mesh that has a single part.
            XMaterialMeshComponent mesh = RenderingTests.CreateActor("MeshCrate", "<Components xsi:type=\"XMaterialMeshComponent\">" +
                "<MeshName>" + Folder + "Crate</MeshName><Materials meshpart=\"Box:1\" material=\"" + Folder + "Materials@dull\" />" +
                "<Materials meshpart=\"Lid\" material=\"" + Folder + "Materials@lit\" /></Components>").GetComponent<XMaterialMeshComponent>();
            // A nonzero position makes the node's world matrix take part in the expected
            // transform, so a missing world factor would fail the comparison.
            mesh.SceneNode.Position = new Vector3(1, 2, 3);
            try
            {
                // Two frames run before the recorded draw, and the assertions compare against the
                // node's WorldMatrix as it stands after them.
                RenderingTests.Frame();
                RenderingTests.Frame();
                List<SASMaterial> prepared = Draw(mesh);

                // Box's first part has no material, so it is not drawn; each other part is drawn
                // with its own material at its bone's place in the model.
                SASEffect lit = Engine.Instance.MaterialManager.Load<SASEffect>(Folder + "Materials@lit", Engine.Instance.CurrentGameState.ContentManager).Effect;
                SASRenderEnvironment environment = Engine.Instance.RenderManager.Environment;
                Assert.Equal(2, prepared.Count);
                Assert.NotSame(prepared[0].Effect, prepared[1].Effect);
                foreach (SASMaterial material in prepared)
                {
                    Matrix transform;
                    material.Effect.Parameters["Transform"].GetMatrixValue(out transform);
                    Matrix bone = Matrix.Identity;
                    // Lid's bone sits 2 up on Y and Box hangs on Root at the origin, so the
                    // expected bone matrix is identity with M42 set to 2 for lit and 0 for dull.
                    bone.M42 = (material.Effect == lit) ? 2 : 0;
                    // XNA multiplies row vectors left to right: bone, then world, then view, then
                    // projection. For Lid at (1, 2, 3), with a world matrix that is only that
                    // translation, the translation before view is (1, 4, 3).
                    Assert.Equal(bone * mesh.SceneNode.WorldMatrix * environment.view * environment.projection, transform);
                }
            }
            finally
            {
                mesh.Owner.Destroy();
            }
        }

        [Fact]
        public void SkeletalMeshFeedsTheSkinTransformsOfItsGraphToTheBonesOfItsMaterial()
        {
            // The skin is written straight to a file, so the content path is rooted at the base
            // directory and given forward slashes.
            XMasTests.WriteSkin(Path.Combine(AppContext.BaseDirectory, Folder.Replace('\\', '/') + "Skin.xnb"));
            // The model's Tag names the skin asset with type XMas.CSkeletonData, linking the Body
            // mesh to its skeleton data.
            RenderingTests.WriteContent(Folder + "Body.xnb", "<Model><Bone Name=\"Root\" />" +
                "<Mesh Name=\"Body\" ParentBone=\"Root\"><Part PrimitiveCount=\"8\" /></Mesh>" +
                "<Tag Type=\"XMas.CSkeletonData\" Asset=\"" + Folder + "Skin\" /></Model>");
            // The graph holds one animation node a that does not loop and sends an end event.
            // WriteGraph returns the file path, which the finally block deletes.
            string graph = XMasTests.WriteGraph(XMasTests.Anim(2, "a", "Loop='false' SendAnimEndEvent='true'"));
            XSkeletalMeshComponent mesh = RenderingTests.CreateActor("MeshBody", "<Components xsi:type=\"XSkeletalMeshComponent\">" +
                "<MeshName>" + Folder + "Body</MeshName><Materials meshpart=\"Body\" material=\"" + Folder + "Materials@skinned\" />" +
                "<AnimGraphName>" + graph + "</AnimGraphName></Components>").GetComponent<XSkeletalMeshComponent>();
            var ends = new List<string>();
            // Each end event is logged as node/anim/loop, so one string captures all three values.
            mesh.OnAnimEndEvent += (node, anim, loop) => ends.Add(node + "/" + anim + "/" + loop);
            try
            {
                // Five frames run before the draw; by then the end event must have fired exactly
                // once, reporting loop as false.
                for (int i = 0; i < 5; i++)
                    RenderingTests.Frame();
                List<SASMaterial> prepared = Draw(mesh);

                // Clip "a" holds the root 4 along X; bone 1 rides on it, its bind offset taken off.
                Matrix[] bones;
                Assert.Single(prepared);
                prepared[0].Effect.Parameters["Bones"].GetMatrixArrayValue(out bones);
                // Only the translations are compared, so any rotation or scale in the skin
                // matrices does not affect the check.
                Assert.Equal(new[] { new Vector3(4, 0, 0), new Vector3(4, 0, 0) }, Array.ConvertAll(bones, b => b.Translation));
                Assert.Equal(new[] { "a/a/False" }, ends);
            }
            finally
            {
                mesh.Owner.Destroy();
                // Deleting the graph file inside finally removes it even when an assertion fails.
                File.Delete(graph);
            }
        }
    }
}
