/*
 * Keeps life in a UISlider value: increaseLife adds 0.04 and decreaseLife subtracts 0.0014 per
 * call. onLifeIsZero runs only when the value after a decrease exactly equals zero.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {
    public UISlider lifeBar;

    public EventDelegate onLifeIsZero;

    public float zero;

    public static LifeManager instance { get; set; }
    
    void Awake() {
        if (instance == null) {
            instance = GetComponent<LifeManager>();
        }
    }

    public void increaseLife() {
        lifeBar.value += LevelManager.lifeIncreaseAmount;
    }

    public void decreaseLife() {
        lifeBar.value -= LevelManager.lifeDecreaseAmount;

        if (lifeBar.value.Equals(zero)) {
            onLifeIsZero.Execute();
        }
    }
}
