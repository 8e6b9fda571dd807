/*
 * Holds a queue of EventDelegate jobs and runs them on demand. It either runs them all at once in
 * list order, or uses a coroutine that runs one job, removes it and waits the given seconds before
 * the next, starting from the end of the list. Awake publishes the component through a static
 * field, so the last Batcher to wake is the one other code reaches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Batcher : MonoBehaviour
{
    public static Batcher instance;
    public List<EventDelegate> jobList = new List<EventDelegate>();

    void Awake()
    {
        instance = this;
    }

    public void doBatchJob(float interval = 0.0f)
    {
        // An empty list returns at once, so no coroutine is started.
        if (jobList.Count.Equals(0))
        {
            return;
        }

        if (interval.Equals(0.0f))
        {
            doBatchJobWithNoInterval();
        }
        else
        {
            StartCoroutine(doBatchJobWithInterval(interval, jobList.Count));    
        }
    }

    void doBatchJobWithNoInterval()
    {
        for (int i = 0; i < jobList.Count; i++)
        {
            jobList[i].Execute();
            jobList.Remove(jobList[i]);
            // Removing the current job shifts the rest down, and stepping back keeps index 0 next.
            // With jobs A and B, A runs and is removed, then B runs from index 0.
            i--;
        }
    }

    IEnumerator doBatchJobWithInterval(float interval, int countOfJob)
    {
        WaitForSeconds waitInterval = new WaitForSeconds(interval);

        // Counting down from the list size taken at the call runs the last job first: with three
        // jobs, indices 2, 1, 0 run with a wait after each.
        while (countOfJob > 0)
        {
            countOfJob --;
            jobList[countOfJob].Execute();
            jobList.RemoveAt(countOfJob);
            yield return waitInterval;
        }
    }
}
