/*
 * Exercises SerialBoost with a small shape hierarchy: a Drawing holds a list of Shape whose
 * elements can be Circle or its subclass Ring. The serializers in BoostSerializers give each type
 * names, a factory and inner routines that read fields in the order they were written; Ring
 * defines no inner routines of its own. The tests cover the XML round trip, finding a file by a
 * backslash path without an extension, and loading particle and material collections through an
 * XNA ContentManager. A package round trip with a null element runs with parallelization turned
 * off.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Tests.SerialBoostSamples;
using Tomahawk.Resources.Materials;
using Tomahawk.Resources.Particles;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Xunit;

namespace Tests.SerialBoostSamples
{
    /// <summary>
    /// Shape is abstract, so each list element is either a concrete subclass or null.
    /// </summary>
    public abstract class Shape { public string Name; }
    public class Circle : Shape { public float Radius; }
    public class Ring : Circle { }
    /// <summary>
    /// Shapes starts as an empty list, and deserialization adds elements to it rather than creating
    /// a new list.
    /// </summary>
    public class Drawing { public SerializableList<Shape> Shapes = new SerializableList<Shape>(); }
}

namespace BoostSerializers
{
    /// <summary>
    /// Writes Name and then Radius; DeserializeInner reads them back in the same order, as a string
    /// and then a single.
    /// </summary>
    public class Tests_SerialBoostSamples_Circle : BoostSerializer
    {
        public override string TypeName { get { return "Tests.SerialBoostSamples.Circle"; } }
        public override string ShortTypeName { get { return "Circle"; } }
        public override object CreateInstance() { return new Circle(); }
        /// <summary>
        /// Serialize writes no header of its own and goes straight to the fields.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) { SerializeInner(obj2Serialize, writer); }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            writer.Write(((Circle)obj2Serialize).Name);
            writer.Write(((Circle)obj2Serialize).Radius);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            ((Circle)targetObj).Name = reader.ReadString();
            ((Circle)targetObj).Radius = reader.ReadSingle();
        }
    }

    // No inner routines: the fields are written by the Circle serializer.
    public class Tests_SerialBoostSamples_Ring : BoostSerializer
    {
        public override string TypeName { get { return "Tests.SerialBoostSamples.Ring"; } }
        public override string ShortTypeName { get { return "Ring"; } }
        public override object CreateInstance() { return new Ring(); }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) { SerializeInner(obj2Serialize, writer); }
    }

    public class Tests_SerialBoostSamples_Drawing : BoostSerializer
    {
        public override string TypeName { get { return "Tests.SerialBoostSamples.Drawing"; } }
        public override string ShortTypeName { get { return "Drawing"; } }
        public override object CreateInstance() { return new Drawing(); }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) { SerializeInner(obj2Serialize, writer); }
        /// <summary>
        /// Writes the element count as an Int32, then each element as an object field, which lets a
        /// Ring element come back as a Ring.
        /// </summary>
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            var obj = (Drawing)obj2Serialize;
            writer.Write(obj.Shapes.Count);
            foreach (Shape shape in obj.Shapes)
                SerializeObjectField<Shape>(writer, shape);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            var obj = (Drawing)targetObj;
            // Reads the count and then that many object fields; a count of zero or less adds
            // nothing.
            for (int count = reader.ReadInt32(); count > 0; count--)
                obj.Shapes.Add(DeserializeObjectField<Shape>(reader));
        }
        /// <summary>
        /// Writes the whole drawing as one object field, the form the package test reads back.
        /// </summary>
        public void WritePackage(Stream stream, Drawing drawing) { SerializeObjectField(new EndianBinaryWriter(stream), drawing); }
    }
}

namespace Tests
{
    public class SerializationTests
    {
        internal static Drawing MakeDrawing()
        {
            var drawing = new Drawing();
            drawing.Shapes.Add(new Circle { Name = "c", Radius = 2.5f });
            drawing.Shapes.Add(new Ring { Name = "r", Radius = -1f });
            return drawing;
        }

        [Fact]
        public void XmlRoundTripKeepsDerivedListElements()
        {
            MemoryStream stream = SerialBoost.Instance.Serialize(MakeDrawing());
            // GetBuffer can return more bytes than were written, so only the first Length bytes
            // are decoded.
            string text = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
            Assert.Contains("<?xml", text);
            Assert.Contains("<Drawing ", text);

            var back = (Drawing)SerialBoost.Instance.Deserialize(typeof(Drawing), stream);
            // The first element comes back as a Circle with its radius, and the second as a Ring,
            // not just as Shape.
            Assert.Equal(2.5f, ((Circle)back.Shapes[0]).Radius);
            Assert.IsType<Ring>(back.Shapes[1]);
        }

        [Fact]
        public void DeserializeFindsFileByBackslashPathWithoutExtension()
        {
            // A new folder with a GUID name under the temp path keeps runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            using (FileStream file = File.Create(Path.Combine(folder, "sample.xml")))
                SerialBoost.Instance.Serialize(MakeDrawing()).CopyTo(file);

            // The path uses backslashes and leaves out .xml, yet the file written as sample.xml is
            // still found.
            var back = (Drawing)SerialBoost.Instance.Deserialize(typeof(Drawing), folder.Replace('/', '\\') + "\\sample");
            Assert.Equal("r", back.Shapes[1].Name);
            // A name with no file behind it raises FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => SerialBoost.Instance.Deserialize(typeof(Drawing), folder + "/missing"));
        }

        [Fact]
        public void ContentManagerReadsParticleAndMaterialCollections()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // The .xnb files here contain XML text, and the assets are loaded by name without an
            // extension.
            File.WriteAllText(Path.Combine(folder, "fx.xnb"),
                "<ParticleSettingsCollection Name=\"fx\"><Collection Name=\"Smoke\"><Duration>3</Duration></Collection></ParticleSettingsCollection>");
            File.WriteAllText(Path.Combine(folder, "mats.xnb"),
                "<SASEffectCollection><Collection Name=\"stone\"><Effect>HLSL\\Stone</Effect>" +
                "<Parameter Name=\"Shine\" Type=\"Float\"><Float>0.5</Float></Parameter></Collection></SASEffectCollection>");
            var content = new ContentManager(new GameServiceContainer(), folder);

            var particles = content.Load<ParticleSettingsCollection>("fx");
            // The collection written as Smoke is read as smoke, and the template written as stone
            // is read as Stone, so these lookups ignore case.
            Assert.Equal(3f, particles.ParticleSettings["smoke"].Duration);

            SASEffectTemplate stone = content.Load<SASEffectCollection>("mats").EffectTemplates["Stone"];
            // The effect name keeps its backslash exactly as written.
            Assert.Equal("HLSL\\Stone", stone.effectName);
            Assert.Equal(0.5f, stone.parameters[0].floatValue);
        }
    }

    /// <summary>
    /// UsePackages is process-wide, so this runs apart from the tests that read XML.
    /// </summary>
    [CollectionDefinition("SerialBoostPackages", DisableParallelization = true)]
    public class SerialBoostPackagesCollection { }

    [Collection("SerialBoostPackages")]
    public class SerialBoostPackageTests
    {
        [Fact]
        public void PackageRoundTripsNullAndDerivedObjectFields()
        {
            Drawing drawing = SerializationTests.MakeDrawing();
            // A null at index 0 moves the circle and ring to indices 1 and 2 and checks that a
            // null object field reads back as null.
            drawing.Shapes.Insert(0, null);
            var stream = new MemoryStream();
            new BoostSerializers.Tests_SerialBoostSamples_Drawing().WritePackage(stream, drawing);
            stream.Position = 0;

            // The flag is switched on only for the read and reset in finally, as in
            // PackageRoundTrip.
            SerialBoost.Instance.UsePackages = true;
            try
            {
                var back = (Drawing)SerialBoost.Instance.Deserialize(typeof(Drawing), stream);
                Assert.Null(back.Shapes[0]);
                Assert.Equal(2.5f, ((Circle)back.Shapes[1]).Radius);
                Assert.IsType<Ring>(back.Shapes[2]);
                Assert.Equal(-1f, ((Ring)back.Shapes[2]).Radius);
            }
            finally
            {
                SerialBoost.Instance.UsePackages = false;
            }
        }
    }
}
