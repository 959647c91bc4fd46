// Stand-in for the line-drawing package's VectorLine: a named set of points with a colour,
// material and width, and a GameObject (vectorObject) that stands for the drawn line.
// Nothing is rendered, so Draw3D has nothing to do. The scripts import its namespace.
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public string name;
		public Vector3[] points;
		public Color color;
		public Material material;
		public float width;
		public GameObject vectorObject;

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width)
		{
			this.name = name;
			this.points = points;
			this.color = color;
			this.material = material;
			this.width = width;
			vectorObject = new GameObject(name);
		}

		// A line through the points drawn on the screen plane.
		public static VectorLine SetLine(Color color, params Vector3[] points)
		{
			return new VectorLine("Line", points, color, null, 1f);
		}

		// A line through the points drawn in the world.
		public static VectorLine SetLine3D(Color color, params Vector3[] points)
		{
			return new VectorLine("Line", points, color, null, 1f);
		}

		// Puts the points on a ring of the given radius round origin, square to up; the last point
		// closes the ring onto the first.
		public void MakeCircle(Vector3 origin, Vector3 up, float radius)
		{
			up = up.normalized;
			Vector3 side = Vector3.Cross(up, Mathf.Abs(up.y) < 0.9f ? Vector3.up : Vector3.right).normalized;
			Vector3 other = Vector3.Cross(up, side);
			int segments = points.Length - 1;
			for (int i = 0; i < points.Length; i++)
			{
				float angle = segments > 0 ? 2f * Mathf.PI * i / segments : 0f;
				points[i] = origin + (side * Mathf.Cos(angle) + other * Mathf.Sin(angle)) * radius;
			}
		}

		public void Draw3D()
		{
		}
	}
}
