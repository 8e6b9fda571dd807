/*
 * Draws two-point textured lines with Vectrosity's VectorLine, optionally growing each one from
 * its start toward its end, and removes them in batches after a delay. drawLine creates a
 * VectorLine and adds a LineVector at the same index in a parallel list. Update then moves each
 * animEnd toward its end and redraws the line. destroyLine removes every line queued in garbage,
 * taking the matching index out of both lists so they stay aligned. Start must run before any line
 * is drawn so the Vectrosity canvas is bound to the main camera.
 */
using Vectrosity;
using System.Collections.Generic;
using UnityEngine;

public class DottedLineRenderer: MonoBehaviour
{
    const string DOTTED_LINE = "dotted_line";

    public Texture2D texture;
    public float textureScale = 1.0f;
    public float lineWidth = 1.0f;
    /// <summary>
    /// This is shared by all lines, and each drawLine call overwrites it, so the latest call
    /// decides whether every line animates.
    /// </summary>
    public bool playAnimation = true;
    public string layerName;
    public float animationSpeed = 25.0f;

    public struct LineVector
    {
        public Vector2 start;
        public Vector2 end;
        public Vector2 animEnd;
    }

    /// <summary>
    /// Index i here describes lines[i], so both lists must grow and shrink together.
    /// </summary>
    List<LineVector> lineVectors = new List<LineVector>();
    List<Vector2> currentLineVectors = new List<Vector2>();
    /// <summary>
    /// Every drawn line is queued here, whether or not it has an erase delay.
    /// </summary>
    List<VectorLine> garbage = new List<VectorLine>();

    const string DESTROY_LINE = "destroyLine";

    List<VectorLine> lines = new List<VectorLine>();

    void Start()
    {
        VectorLine.SetCanvasCamera(Camera.main);
        VectorLine.canvas.rootCanvas.gameObject.layer = LayerMask.NameToLayer(layerName);
    }

    void Update()
    {
        if (playAnimation)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                LineVector tempVec = new LineVector();
                tempVec.start = lineVectors[i].start;
                tempVec.end = lineVectors[i].end;
                // Lerp clamps t to 0..1, so each frame closes that fraction of the remaining gap;
                // at 60 fps and speed 25, t is about 0.42, and any t of 1 or more jumps straight
                // to end.
                tempVec.animEnd = Vector2.Lerp(lineVectors[i].animEnd, lineVectors[i].end, Time.deltaTime * animationSpeed);
                lineVectors[i] = tempVec;

                lines[i].points2[0] = lineVectors[i].start;
                lines[i].points2[1] = lineVectors[i].animEnd;
                lines[i].Draw();
            }
        }
    }

    public void drawLine(Vector2 start, Vector2 end, float eraseAfterSec = 0.0f, bool animation = true)
    {
        playAnimation = animation;

        currentLineVectors.Clear();

        currentLineVectors.Add(start);
        currentLineVectors.Add(end);
      
        lines.Add(new VectorLine(DOTTED_LINE, currentLineVectors, texture, lineWidth));

        lines[lines.Count - 1].layer = LayerMask.NameToLayer("Default");
        lines[lines.Count - 1].textureScale = textureScale;

        if (!animation)
        {
            lines[lines.Count - 1].Draw();
        }

        LineVector lineVector = new LineVector();
        lineVector.start = start;
        lineVector.end = end;
        // Starting animEnd at start makes an animated line grow from zero length.
        lineVector.animEnd = start;
        lineVectors.Add(lineVector);

        garbage.Add(lines[lines.Count - 1]);

        // A zero delay schedules nothing, but the line stays in garbage and is removed by the next
        // timed call's destroyLine.
        if (!eraseAfterSec.Equals(0f))
        {
            Invoke(DESTROY_LINE, eraseAfterSec);
        }
    }

    void destroyLine()
    {

        for (int i = 0; i < garbage.Count; i++)
        {
            VectorLine temp = garbage[i];
            // The index is looked up before Remove so both lists drop the same position.
            lineVectors.RemoveAt(lines.IndexOf(garbage[i]));
            lines.Remove(garbage[i]);
            VectorLine.Destroy(ref temp);
        }

        garbage.Clear();
    }
}
