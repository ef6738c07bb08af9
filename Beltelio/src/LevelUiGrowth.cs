/*
 * Runs the HP and attack growth buttons during a level. StartLevel stores the data and fills both
 * buttons. Each frame, key 1 or a click on the HP button starts the HP purchase, and key 2 or a
 * click on the attack button starts the attack purchase. When a purchase coroutine ends, both
 * buttons are set again.
 */
using Firebase.Analytics;
using Beltelio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelUiGrowth : MonoBehaviour
{
    [SerializeField]
    LevelUiHpGrowthButton hp;
    [SerializeField]
    LevelUiAttackGrowthButton attack;
    Data data;

    public void StartLevel(Data data)
    {
        this.data = data;
        Refresh();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1) || hp.justClicked)
        {
            StartCoroutine(CoShowHpReward());
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) || attack.justClicked)
        {
            StartCoroutine(CoShowAttackReward());
        }
    }

    private IEnumerator CoShowHpReward()
    {
        yield return hp.CoShowReward();

        // Both buttons are refreshed, not only the one used, because coins spent on one can change
        // whether the other is still affordable.
        Refresh();
    }

    private IEnumerator CoShowAttackReward()
    {
        yield return attack.CoShowReward();

        Refresh();
    }

    private void Refresh()
    {
        hp.Set(data);
        attack.Set(data);
    }
}
