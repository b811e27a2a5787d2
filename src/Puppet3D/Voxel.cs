/*
 * Plain data for one voxel: four bone indices, each -1 by default, with four weights, plus bounds,
 * six neighbour entries, an inside flag, a position and a scale.
 */
using UnityEngine;

namespace Puppet3D
{
	public class Voxel
	{
		public int Bone0 = -1;
		public int Bone1 = -1;
		public int Bone2 = -1;
		public int Bone3 = -1;
		public float Weight0;
		public float Weight1;
		public float Weight2;
		public float Weight3;
		public Bounds bounds;
		public Vector3[] NeighbourIndexes = new Vector3[6];
		public bool Inside = true;
		public Vector3 Pos = Vector3.zero;
		public Vector3 Scale = Vector3.one;
	}
}
