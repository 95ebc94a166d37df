/*
 * Runs the timed enemy waves. LetsStart picks one of three budget formulas by HardLevel. Each
 * coroutine computes a budget, passes it to TenSecondInst, waits ten seconds and restarts itself
 * until the waves are used up. TenSecondInst picks a mob type from the budget and sets the count
 * to the budget divided by that prefab's HP times Speed. It then has a random WaveCreator spawn
 * those mobs across ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoSpawn : MonoBehaviour {

    /// <summary>
    /// Set from the menu by ComplexityLevel.Changed; the values 0, 1 and 2 select Creator_1,
    /// Creator_2 and Creator_3.
    /// </summary>
    public static int HardLevel = 1;
    public GameObject[] MobPref;
    public WaveCreator[] Base_;
    public int timeStart;
    public int timeOnLevel;
    public int cur_step = 1;
    private float Sum;
    private float last_sum;
    private int cur_wave = 1;
    private int waves;
    private const float kf = 0.2f;
    public void LetsStart()
    {
        waves = timeOnLevel / 10;
        // A timeStart of 30 raises cur_step from 1 to 4, so the budgets begin as if later in the
        // level.
        cur_step += timeStart / 10;
        switch (HardLevel)
        {
            case 0:
                StartCoroutine(Creator_1());
                break;
            case 1:
                StartCoroutine(Creator_2());
                break;
            case 2:
                StartCoroutine(Creator_3());
                break;
            default:
                Debug.Log("уровень сложности за пределом");
                break;
        }
    }

    IEnumerator Creator_1()
    {
        // The budget is the rise of 100·step² since the last wave: steps 1, 2 and 3 give 100, 300
        // and 500.
        Sum = cur_step * cur_step * 100;
        float last = Sum;
        Sum -= last_sum;
        last_sum = last;

        
       cur_step++;
        cur_wave++;
        TenSecondInst(Sum);
        yield return new WaitForSeconds(10f);
        // cur_wave rises before this check, so waves = 3 gives three runs.
        if(cur_wave <= waves)
            StartCoroutine(Creator_1());
        else
            UIOutput.allMob--;
    }
    IEnumerator Creator_2()
    {
        // last_sum holds the previous budget, not the previous square, so steps 1, 2 and 3 give
        // 100, 300 and 600.
        Sum = (cur_step * cur_step * 100) - last_sum;
        last_sum = Sum;

        cur_step++;
        cur_wave++;
        TenSecondInst(Sum);
        yield return new WaitForSeconds(10f);
        if (cur_wave <= waves)
            StartCoroutine(Creator_2());
        else
            UIOutput.allMob--;
    }
    IEnumerator Creator_3()
    {
        Sum = cur_step * cur_step * 100;
        cur_step++;
        cur_wave++;
        TenSecondInst(Sum);
        yield return new WaitForSeconds(10f);
        if (cur_wave <= waves)
            StartCoroutine(Creator_3());
        else
            UIOutput.allMob--;
    }
   public void TenSecondInst(float Summa)
    {
        int baseIndex = Random.Range(0, Base_.Length);
        int mobIndex = MobOpredelitel(Summa);
        // A budget of 300 with HP 50 and Speed 2 gives 3 mobs, one every 3.33 seconds.
        int mobCount = (int)(Summa / (MobPref[mobIndex].GetComponent<MoveToWayPoint>().HP * MobPref[mobIndex].GetComponent<MoveToWayPoint>().Speed));
        UIOutput.allMob += mobCount;
        float interval = 10f / mobCount;
        StartCoroutine(Base_[baseIndex].CreateMob(MobPref[mobIndex], mobCount, interval));
    }
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so Range(0, 2) yields 0 or 1. Budgets above
    /// 7200 can return index 10, and MobPref then needs 11 prefabs.
    /// </summary>
    public int MobOpredelitel(float Sum)
    {
        if (Sum <= 200f)
            return 0;
        if (Sum <= 800f)
            return Random.Range(0, 2);
        if (Sum <= 1000f)
            return Random.Range(1, 3);
        if (Sum <= 1200f)
            return 2;
        if (Sum <= 2000f)
            return Random.Range(2, 4);
        if (Sum <= 2500f)
            return Random.Range(3, 5);
        if (Sum <= 3000f)
            return Random.Range(4, 6);
        if (Sum <= 4200f)
            return Random.Range(5, 7);
        if (Sum <= 5000f)
            return Random.Range(6, 7);
        if (Sum <= 5800f)
            return Random.Range(7, 9);
        if (Sum <= 7200f)
            return Random.Range(8, 10);
        if (Sum <= 9100f)
            return Random.Range(9, 11);
        return 10;
    }
}
