// Stand-in for Unity's UI package (UnityEngine.UI) and scene namespace
// (UnityEngine.SceneManagement): a Text component and the mesh-effect surface of a UI graphic.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// The vertices of a UI graphic's mesh and its triangles, as a mesh effect sees them.
	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		readonly List<int> indices = new List<int>();

		public int currentVertCount => vertices.Count;
		public void AddVert(UIVertex v) => vertices.Add(v);
		public void AddTriangle(int a, int b, int c) => indices.AddRange(new[] { a, b, c });
		public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
		public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;

		/// The triangle list: one vertex for each index.
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in indices) stream.Add(vertices[i]);
		}
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive() => enabled && gameObject.activeInHierarchy;
		public abstract void ModifyMesh(VertexHelper vh);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
