/*
 * On the first turn change, it drops a shuriken warning at the candidate position nearest the
 * player and then unsubscribes. gen() adds 0.1 to a counter on each call and fires once the
 * counter reaches genPerSec.
 */
using UnityEngine;

public class BossModePattern : MonoBehaviour
{
    public float genPerSec;
    public PatternGenerator generator;
    public TurnManager turnManager;
    public Vector3[] candidatePos;
    public Transform playerTrans;

    float counterSec;

	void Awake()
    {
        turnManager.onTurnChange += onTurnChange;
    }

    public void onTurnChange(long turn) 
    {
        if (turn.Equals(1))
        {
            // Setting the counter to genPerSec first makes this gen() call fire at once.
            counterSec = genPerSec;
            gen();

            turnManager.onTurnChange -= onTurnChange;
        }
    }

    public void gen()
    {
        counterSec += 0.1f;
        if(counterSec >= genPerSec)
        {
            Vector3 pos = TanUtil.getNearestPos(playerTrans.position, candidatePos);
            generator.warnigShuriken(pos, turnManager.getTurn());
            counterSec = 0;
        }
    }
}
