/*
 * Spawns monsters from the first pool at four points, one just beyond each edge of a bounded area,
 * whenever a counter advanced by genMonster reaches genPerSec. Left and right points sit at x ±15
 * with a random y within ±18. Top and bottom points sit at y ±20 with a random x within ±13. Each
 * edge rerolls its random coordinate until the point is at least 3 units from the player.
 */
using UnityEngine;
using EZObjectPools;

public class SingleGenerator : MonoBehaviour
{
    private const float VALUE_BOUND_X = 13f;
    private const float VALUE_BOUND_Y = 18f;

    public float genPerSec;
    public EZObjectPool[] monsterPools;
    public Transform playerTrans;
    public TurnManager turnManager;
    private float countSec;

    private float[] probGenMonster = new float[] { 85, 5, 10 };

    public void genMonster()
    {
        // Each call adds 0.1, so with genPerSec 1 roughly the tenth call spawns a wave. The reset
        // then starts the next count from zero.
        countSec += 1/10f;
        if (countSec >= genPerSec)
        {
            gen();
            countSec = 0;
        }
    }

    private void gen()
    {
        left();
        right();
        top();
        bottom();
    }

    private void left()
    {
        float destinationX = -15f;
        float destinationY = Random.Range(-VALUE_BOUND_Y,VALUE_BOUND_Y);
        // Only Y is rerolled here; X stays fixed at the left edge.
        while (Vector2.Distance(playerTrans.position, new Vector2(destinationX, destinationY)) < 3f)
        {
            destinationY = Random.Range(-VALUE_BOUND_Y,VALUE_BOUND_Y);
        }
        GameObject monsterObject;
        // The monster is taken from the pool already placed at the chosen point with no rotation.
        monsterPools[0].TryGetNextObject(new Vector3(destinationX, destinationY, 0), Quaternion.identity, out monsterObject);
    }

    private void right()
    {
        float destinationX = 15f;
        float destinationY = Random.Range(-VALUE_BOUND_Y,VALUE_BOUND_Y);
        while (Vector2.Distance(playerTrans.position, new Vector2(destinationX, destinationY)) < 3f)
        {
            destinationY = Random.Range(-VALUE_BOUND_Y, VALUE_BOUND_Y);
        }
        GameObject monsterObject;
        monsterPools[0].TryGetNextObject(new Vector3(destinationX, destinationY, 0), Quaternion.identity, out monsterObject);
    }

    private void top()
    {
        float destinationX = Random.Range(-VALUE_BOUND_X,VALUE_BOUND_X);
        float destinationY = 20f;
        // On the top and bottom edges, X is the coordinate that gets rerolled.
        while (Vector2.Distance(playerTrans.position, new Vector2(destinationX, destinationY)) < 3f)
        {
            destinationX = Random.Range(-VALUE_BOUND_X, VALUE_BOUND_X);
        }
        GameObject monsterObject;
        monsterPools[0].TryGetNextObject(new Vector3(destinationX, destinationY, 0), Quaternion.identity, out monsterObject);
    }

    private void bottom()
    {
        float destinationX = Random.Range(-VALUE_BOUND_X, VALUE_BOUND_X);
        float destinationY = -20f;
        while (Vector2.Distance(playerTrans.position, new Vector2(destinationX, destinationY)) < 3f)
        {
            destinationX = Random.Range(-VALUE_BOUND_X, VALUE_BOUND_X);
        }
        GameObject monsterObject;
        monsterPools[0].TryGetNextObject(new Vector3(destinationX, destinationY, 0), Quaternion.identity, out monsterObject);
    }
}
