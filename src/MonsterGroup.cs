/*
 * A pooled set of monsters spawned together. On enable, it shows the warning objects, puts each
 * monster back at its layout position from Awake and hides it. PatternGenerator later calls
 * onSpawnEnd to show the monsters, hide the warnings and start each monster moving.
 * deactiveAMonster counts down the living monsters and deactivates the group two seconds after the
 * last one.
 */
using UnityEngine;

public class MonsterGroup : MonoBehaviour
{
    public GameObject[] monsters;
    public Monster[] monsterScript;
    public GameObject[] warning;

    private int aliveMonsters;
    private Vector3[] savedPos;
    
    private void Awake()
    {
        // savedPos uses the same indices as monsters and is captured once, before any monster has
        // moved.
        aliveMonsters = monsters.Length;
        savedPos = new Vector3[aliveMonsters];
        savePos();
    }

    private void savePos()
    {
        for(int i=0; i<monsters.Length; i++)
        {
            savedPos[i] = monsters[i].transform.localPosition;
        }
    }

    private void OnEnable()
    {
        TanUtil.setActive(warning, true);
        aliveMonsters = monsters.Length;
        loadPos();
        setActiveFalseAllMonster();
    }

    private void loadPos()
    {
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i].transform.localPosition = savedPos[i];
        }
    }

    private void setActiveFalseAllMonster()
    {
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i].SetActive(false);
        }
    }

    private void setActiveTrueAllMonster()
    {
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i].SetActive(true);
        }
    }


    /// <summary>
    /// aliveMonsters is reset in OnEnable. With three monsters, the third call brings it to 0 and
    /// schedules returnToPool by its method name.
    /// </summary>
    public void deactiveAMonster()
    {
        aliveMonsters--;
        if(aliveMonsters <= 0)
        {
            Invoke("returnToPool", 2.0f);//몬스터 사라지는 애니메이션 딜레이 2초 ?
        }
    }

    private void returnToPool()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Loops over monsterScript separately from monsters, so each monster that should move needs an
    /// entry there too.
    /// </summary>
    public void onSpawnEnd()
    {
        setActiveTrueAllMonster();
        TanUtil.setActive(warning, false);
        for (int i=0; i<monsterScript.Length; i++)
        {
            monsterScript[i].onSpwanEnd();
        }
        
    }
}
