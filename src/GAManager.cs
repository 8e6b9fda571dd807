using UnityEngine;

public class GAManager : MonoBehaviour {
    public GoogleAnalyticsV3 analytics;

    private bool created;
    public static GAManager Instance { get; set; }

    void Awake() {
        if(!created) {
            created = true;
        }
        else {
            Destroy(gameObject);
        }

        // Assigned on every Awake, so the most recently woken instance becomes Instance.
        Instance = this;
    }

	// Use this for initialization
	void Start () {
        analytics.StartSession();
    }
}
