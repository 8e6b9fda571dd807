// Stands in for NGUI's UIScrollView: src only holds a reference to it (SpringPanel moves the content).
using UnityEngine;

public class UIScrollView : MonoBehaviour {
}
