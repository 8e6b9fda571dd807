// Stands in for Vectrosity's VectorLine: keeps a line's points (the caller's list, by reference as in Vectrosity),
// settings and how often it was drawn; draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity {
	public class VectorLine {
		/// <summary>Stands for the shared canvas Vectrosity draws on; only its layer is kept.</summary>
		public class Canvas {
			public GameObject gameObject;
			public Canvas rootCanvas { get { return this; } }
		}

		static Canvas mCanvas;
		public static Camera canvasCamera;

		public string name;
		public List<Vector2> points2;
		public Texture2D texture;
		public float lineWidth;
		public float textureScale;
		public int layer;
		public int drawCount;

		public VectorLine(string name, List<Vector2> points, Texture2D texture, float width) {
			this.name = name;
			points2 = points;
			this.texture = texture;
			lineWidth = width;
		}

		/// <summary>Made on first use and kept across scene loads, as in Vectrosity.</summary>
		public static Canvas canvas {
			get {
				if (mCanvas == null) {
					mCanvas = new Canvas();
					mCanvas.gameObject = new GameObject("VectorCanvas");
					Object.DontDestroyOnLoad(mCanvas.gameObject);
				}
				return mCanvas;
			}
		}

		public static void SetCanvasCamera(Camera cam) { canvasCamera = cam; }

		public void Draw() { drawCount++; }

		public static void Destroy(ref VectorLine line) { line = null; }
	}
}
