using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

namespace XMas
{
	/// <summary>
	/// Bones and key frames of the skinning data, and how the content readers read them.
	/// </summary>
	public partial class CSkeletonData
	{
		/// <summary>
		/// Bones of the skeleton, each parent listed before its children.
		/// </summary>
		public List<CSkeletonNode> list_nodes;

		/// <summary>
		/// Inverse bind pose per bone; empty when the data has none and the key frames already
		/// give the skinning space.
		/// </summary>
		public List<Matrix> list_inverse_bind_pose;

		/// <summary>
		/// One key frame: the transform of each bone relative to its parent.
		/// </summary>
		public class CFramesData
		{
			public List<Quaternion> list_rotations;
			public List<Vector3> list_translations;
		}

		#region Reading
		// Each object is read in the order its class declares its data; lists are an Int32 count
		// followed by the items.

		internal static CSkeletonData ReadSkeletonData(BinaryReader input)
		{
			CSkeletonData data = new CSkeletonData();
			data.list_animations = new Dictionary<string, CAnimationData>();
			for (int count = input.ReadInt32(); count > 0; count--)
			{
				string name = input.ReadString();
				data.list_animations.Add(name, ReadAnimationData(input));
			}
			data.list_nodes = new List<CSkeletonNode>();
			for (int count = input.ReadInt32(); count > 0; count--)
			{
				data.list_nodes.Add(ReadSkeletonNode(input));
			}
			data.list_inverse_bind_pose = new List<Matrix>();
			for (int count = input.ReadInt32(); count > 0; count--)
			{
				data.list_inverse_bind_pose.Add(ReadMatrix(input));
			}
			return data;
		}

		internal static CAnimationData ReadAnimationData(BinaryReader input)
		{
			CAnimationData data = new CAnimationData();
			data.frame_rate = input.ReadSingle();
			data.list_frames = new List<CFramesData>();
			for (int count = input.ReadInt32(); count > 0; count--)
			{
				data.list_frames.Add(ReadFramesData(input));
			}
			return data;
		}

		internal static CFramesData ReadFramesData(BinaryReader input)
		{
			CFramesData data = new CFramesData();
			data.list_rotations = new List<Quaternion>();
			data.list_translations = new List<Vector3>();
			for (int count = input.ReadInt32(); count > 0; count--)
			{
				data.list_rotations.Add(new Quaternion(input.ReadSingle(), input.ReadSingle(), input.ReadSingle(), input.ReadSingle()));
				data.list_translations.Add(new Vector3(input.ReadSingle(), input.ReadSingle(), input.ReadSingle()));
			}
			return data;
		}

		internal static CSkeletonNode ReadSkeletonNode(BinaryReader input)
		{
			CSkeletonNode node = new CSkeletonNode();
			node.parent = input.ReadInt32();
			return node;
		}

		/// <summary>
		/// Reads 16 floats, row by row.
		/// </summary>
		private static Matrix ReadMatrix(BinaryReader input)
		{
			float[] m = new float[16];
			for (int i = 0; i < 16; i++)
			{
				m[i] = input.ReadSingle();
			}
			return new Matrix(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7],
				m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
		}
		#endregion
	}
}
