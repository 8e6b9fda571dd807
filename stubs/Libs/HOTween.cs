// Stands in for the HOTween tween library: src only imports its namespace (Holoville.HOTween) and calls nothing.
namespace Holoville.HOTween {
	public static class HOTween {
	}
}
