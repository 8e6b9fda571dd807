/*
 * Starts phase 2 once the health ratio drops below 0.8 and phase 3 below 0.3, each only once.
 * needPhaseChangeAnim runs the same tests so the boss can give up its turn to the transition.
 */
using UnityEngine;

public class PhaseTrigger : MonoBehaviour 
{
    public InfiniteBossStatus status;
    public PhaseDescriptor phaseDescriptor;

    bool didSecondPhaseDir;
    bool didThirdPhaseDir;

    public void checkPhaseChange()
    {
        float ratio = status.getRatio();

        if (ratio < 0.8f && !didSecondPhaseDir)
        {
            didSecondPhaseDir = true;
            phaseDescriptor.changePhase(2);
        }

        // Both checks run in one call, so a hit that takes health from above 80% to below 30%
        // starts phase 2 and then phase 3 at once.
        if(ratio < 0.3f && !didThirdPhaseDir)
        {
            didThirdPhaseDir = true;
            phaseDescriptor.changePhase(3);
        }
    }

    public bool needPhaseChangeAnim()
    {
        float ratio = status.getRatio();
        if(ratio < 0.8f && !didSecondPhaseDir)
        {
            return true;
        }

        if(ratio < 0.3f && !didThirdPhaseDir)
        {
            return true;
        }

        return false;
    }
}
