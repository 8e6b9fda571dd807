using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Small helpers shared by the game scripts: 2D facing, world rects, colours and weighted picks.
/// </summary>
public static class TanUtil {

	/// <summary>
	/// Colour from 0..255 channel values, e.g. (255, 206, 0, 255) is opaque yellow.
	/// </summary>
	public static Color getColorBaseFloat(float r, float g, float b, float a) {
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	/// <summary>
	/// Turns trans about z so that its head (local up) points away from target and its local down
	/// faces it, as Move does with headToTarget.
	/// </summary>
	public static void headTo2D(Transform trans, Vector2 target) {
		faceTo2D(trans, vector2(trans.position) - target);
	}

	/// <summary>
	/// Turns trans about z so that its local up points at target.
	/// </summary>
	public static void tailTo2D(Transform trans, Vector2 target) {
		faceTo2D(trans, tailTo2DVector(trans, target));
	}

	/// <summary>
	/// The direction from trans to target, the up that tailTo2D gives.
	/// </summary>
	public static Vector2 tailTo2DVector(Transform trans, Vector2 target) {
		Vector3 direction = new Vector3(target.x - trans.position.x, target.y - trans.position.y, 0);
		return direction.normalized;
	}

	static void faceTo2D(Transform trans, Vector2 up) {
		float angle = (float)(System.Math.Atan2(-up.x, up.y) * 180.0 / System.Math.PI);
		trans.rotation = Quaternion.Euler(0, 0, angle);
	}

	public static Vector2 vector2(Vector3 v) {
		return new Vector2(v.x, v.y);
	}

	/// <summary>
	/// The main camera's view in world units, shrunk on each side by its padding.
	/// </summary>
	public static Rect getWorldBoundary(float topPadding, float bottomPadding, float rightPadding, float leftPadding) {
		Camera cam = Camera.main;
		Vector3 min = cam.ScreenToWorldPoint(new Vector3(0, 0, 0));
		Vector3 max = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		float x = min.x + leftPadding;
		float y = min.y + bottomPadding;
		return new Rect(x, y, max.x - rightPadding - x, max.y - topPadding - y);
	}

	/// <summary>
	/// The rect scaled about its centre, e.g. 1.1 makes it 10% wider and higher.
	/// </summary>
	public static Rect scaleRect(float scaleX, float scaleY, Rect rect) {
		Rect scaled = new Rect(0, 0, rect.width * scaleX, rect.height * scaleY);
		scaled.center = rect.center;
		return scaled;
	}

	/// <summary>
	/// The point clamped into the rect; z is kept.
	/// </summary>
	public static Vector3 getInBoundaryVector(Vector3 pos, Rect boundary) {
		pos.x = System.Math.Min(System.Math.Max(pos.x, boundary.xMin), boundary.xMax);
		pos.y = System.Math.Min(System.Math.Max(pos.y, boundary.yMin), boundary.yMax);
		return pos;
	}

	/// <summary>
	/// The candidate nearest to pos in x and y; the first one wins a tie.
	/// </summary>
	public static Vector3 getNearestPos(Vector3 pos, Vector3[] candidates) {
		Vector3 nearest = candidates[0];
		for (int i = 1; i < candidates.Length; i++) {
			if (Vector2.Distance(pos, candidates[i]) < Vector2.Distance(pos, nearest)) {
				nearest = candidates[i];
			}
		}
		return nearest;
	}

	/// <summary>
	/// Weighted pick: index i comes with probability weights[i] / sum of weights, e.g. {85, 10, 5}
	/// gives 0 in 85% of calls.
	/// </summary>
	public static int indexOfGacha(float[] weights) {
		float total = 0;
		for (int i = 0; i < weights.Length; i++) {
			total += weights[i];
		}

		float pick = UnityEngine.Random.Range(0f, total);
		for (int i = 0; i < weights.Length; i++) {
			if (pick < weights[i]) {
				return i;
			}
			pick -= weights[i];
		}
		return weights.Length - 1;
	}

	/// <summary>
	/// True with a chance of percent out of 100: 0 never, 100 always.
	/// </summary>
	public static bool isGacha(float percent) {
		return UnityEngine.Random.Range(0f, 100f) < percent;
	}

	/// <summary>
	/// Shuffles the array in place and returns it.
	/// </summary>
	public static T[] shuffle<T>(T[] array) {
		for (int i = array.Length - 1; i > 0; i--) {
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = array[i];
			array[i] = array[j];
			array[j] = temp;
		}
		return array;
	}

	public static void setActive(GameObject[] objects, bool isActive) {
		for (int i = 0; i < objects.Length; i++) {
			objects[i].SetActive(isActive);
		}
	}

	/// <summary>
	/// The button stops taking taps.
	/// </summary>
	public static void setUIButtonDisable(UIButton button) {
		button.isEnabled = false;
	}

	/// <summary>
	/// Each character once, in order of first appearance, e.g. "banana" gives "ban".
	/// </summary>
	public static string RemoveDuplicates(string text) {
		HashSet<char> seen = new HashSet<char>();
		StringBuilder unique = new StringBuilder();
		for (int i = 0; i < text.Length; i++) {
			if (seen.Add(text[i])) {
				unique.Append(text[i]);
			}
		}
		return unique.ToString();
	}
}
