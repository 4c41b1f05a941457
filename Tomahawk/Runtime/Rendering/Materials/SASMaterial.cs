using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// Manages the textures for a SAS material on a model.
    /// </summary>
	public class SASMaterial
{/// <summary>
 /// Defines the name of a material and its textures
 /// </summary>
		public struct MaterialDefinition
		{
			/// <summary>
			/// The meshpart the material should be assigned to
			/// </summary>
			[XmlAttribute("meshpart")]
			public string MeshPartName;
			/// <summary>
			/// The SAS material name that the textures will be assigned to
			/// </summary>
			[XmlAttribute("material")]
			public string MaterialName;
			/// <summary>
			/// Path to the diffuse texture
			/// </summary>
			[XmlElement("Diffuse")]
			public string DiffuseMapName;
			/// <summary>
			/// Path to the normal texture
			/// </summary>
			[XmlElement("Normal")]
			public string NormalMapName;
			/// <summary>
			/// Path to the specular texture
			/// </summary>
			[XmlElement("Specular")]
			public string SpecularMapName;
			/// <summary>
			/// Path to the environment texture
			/// </summary>
			[XmlElement("Environment")]
			public string EnvironmentMapName;
			/// <summary>
			/// Path to the lightmap texture
			/// </summary>
			[XmlElement("Illumination")]
			public string LightMapName;
		}

		/// <summary>
		/// Every texture starts null. The properties set it without checks, and null is accepted.
		/// </summary>
		protected Texture diffuseMap;
		public Texture DiffuseMap
		{
			get { return diffuseMap; }
			set { diffuseMap = value; }
		}

		protected Texture normalMap;
		public Texture NormalMap
		{
			get { return normalMap; }
			set { normalMap = value; }
		}

		protected Texture specularMap;
		public Texture SpecularMap
		{
			get { return specularMap; }
			set { specularMap = value; }
		}

		protected Texture environmentMap;
		public Texture EnvironmentMap
		{
			get { return environmentMap; }
			set { environmentMap = value; }
		}

		protected Texture lightMap;
		public Texture LightMap
		{
			get { return lightMap; }
			set { lightMap = value; }
		}

		/// <summary>
		/// Fixed at construction. Only a getter is exposed, so subclasses change it through the
		/// protected field.
		/// </summary>
		protected SASEffect effect;
		public SASEffect Effect
		{
			get { return effect; }
		}

		/// <summary>
		/// The effect is stored as given, without a null check.
		/// </summary>
		public SASMaterial(SASEffect effect)
	{
			this.effect = effect;
		}
	}
}
