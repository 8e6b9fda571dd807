/*
 * Keeps this object over a UI element by mapping the element's position from the UI camera to the
 * main camera every trackingInterval seconds. It uses a TimeTicker that it adds and wires in
 * Start.
 */
using UnityEngine;

public class UIPositionTracker : MonoBehaviour
{
    public Transform targetUI;
    public Camera UICamera;
    public float trackingInterval = 0.1f;
    public Vector3 interpolation = Vector3.zero;
    TimeTicker timeTicker;
    Transform thisTrans;
    Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;
        thisTrans = transform;
        timeTicker = gameObject.AddComponent<TimeTicker>();

        timeTicker.onTick = new UnityEngine.Events.UnityEvent[1];
        timeTicker.onTick[0] = new UnityEngine.Events.UnityEvent();
        timeTicker.onTick[0].AddListener(trackAndApplyPosition);
        // The interval is copied once, so changing trackingInterval after Start has no effect.
        timeTicker.TickInterval = trackingInterval;
        timeTicker.start();
    }

    public void trackAndApplyPosition()
    {
        // The screen point's z is its distance from the UI camera, and the main camera uses it as
        // depth for the world point. The interpolation offset is added afterwards.
        Vector3 pos = mainCamera.ScreenToWorldPoint(UICamera.WorldToScreenPoint(targetUI.position));
        thisTrans.position = new Vector3(pos.x + interpolation.x, pos.y + interpolation.y, pos.z + interpolation.z);
    }
}
