/*
 * Spawns decorative objects from randomly chosen pools, each placed at a random start point, given
 * a random X and Y scale, and tweened in a straight line to a random end point. Start spawns
 * numOfInitMake of them at once, and make can be called again later for more.
 */
using UnityEngine;

public class CherryBlossomMaker : MonoBehaviour {

    public EZObjectPools.EZObjectPool[] CherryBlossomPool;

    public float minFromXPosition;
    public float maxFromXPosition;

    public float minFromYPosition;
    public float maxFromYPosition;

    public float minToXPosition;
    public float maxToXPosition;

    public float minToYPosition;
    public float maxToYPosition;

    public float minScaleX;
    public float maxScaleX;

    public float minScaleY;
    public float maxScaleY;

    public float duration;

    public int numOfInitMake;

    void Start() {
        for (int i = 0; i < numOfInitMake; i++) {
            make();
        }
    }

    public void make() {
        // Integer Random.Range excludes its upper bound, so with three pools index is 0, 1 or 2;
        // the float calls below include both ends.
        int index = Random.Range(0, CherryBlossomPool.Length);

        float xFromRandom = Random.Range(minFromXPosition, maxFromXPosition);
        float yFromRandom = Random.Range(minFromYPosition, maxFromYPosition);
        float xToRandom = Random.Range(minToXPosition, maxToXPosition);
        float yToRandom = Random.Range(minToYPosition, maxToYPosition);

        float scaleXRandom = Random.Range(minScaleX, maxScaleX);
        float scaleYRandom = Random.Range(minScaleY, maxScaleY);

        Vector2 position = new Vector2(xFromRandom, yFromRandom);
        GameObject target;

        // When the chosen pool has nothing to hand out, nothing spawns this call and no other pool
        // is tried.
        if (!CherryBlossomPool[index].TryGetNextObject(position, Quaternion.identity, out target)) {
            return;
        }
        target.transform.localScale = new Vector3(scaleXRandom, scaleYRandom, 1);

        TweenPosition tweenPosition = target.GetComponent<TweenPosition>();
        tweenPosition.from = new Vector3(xFromRandom, yFromRandom, 0);
        tweenPosition.to = new Vector3(xToRandom, yToRandom, 0);

        // Resetting first makes a reused pooled object restart from the new from point rather than
        // from where its last run ended.
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();

        tweenPosition.duration = duration;
    }
}
