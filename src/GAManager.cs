using UnityEngine;

public class GAManager : MonoBehaviour {
    public GoogleAnalyticsV3 analytics;

    private static bool created;
    public static GAManager Instance { get; set; }

    void Awake() {
        if(!created) {
            created = true;
        }
        else {
            Destroy(gameObject);
            return;
        }

        // Assigned once, by the first instance, which the duplicates leave in place.
        Instance = this;
    }

	// Use this for initialization
	void Start () {
        analytics.StartSession();
    }
}
