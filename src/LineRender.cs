/*
 * Draws one textured line between two points with Vectrosity. Awake puts the shared vector canvas
 * on the main camera and on the layer named by layerName. draw replaces any existing line, Update
 * redraws it each frame, and endDraw removes it.
 */
using UnityEngine;
using Vectrosity;
using System.Collections.Generic;

public class LineRender : MonoBehaviour 
{

	public Texture2D texture;
	public string layerName;
	public float textureScale = 1f;
	public float lineWidth = 1f;
	private VectorLine line;
	private List<Vector2> currentLineVectors = new List<Vector2>();
	private Vector2 start;
	private Vector2 end;

	private const string DOTTED_LINE = "dotted_line";

	void Awake()
	{
		VectorLine.SetCanvasCamera(Camera.main);
		// The layer is set on the shared static canvas, so it affects every vector line, not just
		// this one.
		VectorLine.canvas.rootCanvas.gameObject.layer = LayerMask.NameToLayer(layerName);
	}

	void Update () 
	{
		if(line != null) line.Draw();
	}

	public void draw(Vector2 start, Vector2 end)
	{
		// Destroying the old line first keeps at most one line alive per component.
		if(line != null) VectorLine.Destroy(ref line);
		currentLineVectors.Clear();
		currentLineVectors.Add(start);
		currentLineVectors.Add(end);
		// The line is built from the reused list, so start and end are its only two points.
		line = new VectorLine(DOTTED_LINE, currentLineVectors, texture, lineWidth);
		line.textureScale = this.textureScale;
	}

	public void endDraw()
	{
		if(line != null) VectorLine.Destroy(ref line);
		line = null;
	}
}
