/*
 * Loads skeleton and animation data through the XNA content pipeline. The pipeline picks each
 * ContentTypeReader by its type argument, and each reader passes its ContentReader to a static
 * CSkeletonData method that builds the object. The three attribute classes and the converter class
 * hold nothing, since their constructors keep no values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;

namespace XMas
{
	/// <summary>
	/// Summary description for CSkeletonData.
	/// </summary>
	public partial class CSkeletonData
	{
		/// <summary>
		/// Animations keyed by a string; the default comparer is case-sensitive, so a lookup must
		/// match a key's exact casing.
		/// </summary>
		public Dictionary<String, CAnimationData> list_animations;

		public class CSkeletonNode
		{
			public int parent;
            public CSkeletonNode()
            {
            }
		}

		public class CAnimationData
		{
            public float frame_rate;
            public List<CFramesData> list_frames;
		};


	}

    public class CategoryAttribute : Attribute
    {
        /// <summary>
        /// The category argument is discarded, so this attribute marks a member but cannot report a
        /// category at run time.
        /// </summary>
        public CategoryAttribute(string category)
        {

        }
    }

    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {

        }
    }

    public class BrowsableAttribute : Attribute
    {
        public BrowsableAttribute(bool browsable)
        {
        }
    }

    public class AnimationNameConverter
    {
        public AnimationNameConverter() { }
    }

    // The content readers of the skinning data stored in a model's Tag.
    public class CSkeletonDataReader : ContentTypeReader<CSkeletonData>
    {
        public CSkeletonDataReader()
        {
        }

        /// <summary>
        /// existingInstance is ignored; the result always comes from ReadSkeletonData, never from
        /// updating the instance passed in.
        /// </summary>
        protected override CSkeletonData Read(ContentReader input, CSkeletonData existingInstance)
        {
            return CSkeletonData.ReadSkeletonData(input);
        }
    }

    public class CAnimationDataReader : ContentTypeReader<CSkeletonData.CAnimationData>
    {
        public CAnimationDataReader()
        {
        }

        /// <summary>
        /// Same delegation as the skeleton reader; the animation, frame and node readers all ignore
        /// existingInstance.
        /// </summary>
        protected override CSkeletonData.CAnimationData Read(ContentReader input, CSkeletonData.CAnimationData existingInstance)
        {
            return CSkeletonData.ReadAnimationData(input);
        }
    }

    public class CFramesDataReader : ContentTypeReader<CSkeletonData.CFramesData>
    {
        public CFramesDataReader()
        {
        }

        protected override CSkeletonData.CFramesData Read(ContentReader input, CSkeletonData.CFramesData existingInstance)
        {
            return CSkeletonData.ReadFramesData(input);
        }
    }

    public class CSkeletonNodeReader : ContentTypeReader<CSkeletonData.CSkeletonNode>
    {
        public CSkeletonNodeReader()
        {
        }

        protected override CSkeletonData.CSkeletonNode Read(ContentReader input, CSkeletonData.CSkeletonNode existingInstance)
        {
            return CSkeletonData.ReadSkeletonNode(input);
        }
    }
}
