/*
 * Spawns mobs at SpawnPoint, lifted one unit, and gives each one the path, camera and UI it needs
 * to move and report. WaveSpawn runs a fixed wave of WaveSize copies of MobPrefab after a delay of
 * Zaderjka. CreateMob spawns a given prefab and count for AutoSpawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveCreator : MonoBehaviour {

    public int WaveSize;
    private int CurSize;
    public float Interval;
    public float Zaderjka;
    public Transform[] Way;
    public GameObject MobPrefab;
    
    public Transform SpawnPoint;
    public Camera camera;
    public UIOutput ui;
    private GameObject CurMob;
	// инициализация
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    // задержка между спавном волн
    public void WaveSpawn()
    {
        // Resetting CurSize lets the same creator run another full wave.
        CurSize = 0;
        StartCoroutine(Play());
    }
    IEnumerator Play()
    {
        yield return new WaitForSeconds(Zaderjka);
        StartCoroutine(Spawn());
    }


    // продолжительность сспавна мобов и их инициализация
    IEnumerator Spawn()
    {
        while (CurSize < WaveSize)
        {
            CurMob = Instantiate(MobPrefab, SpawnPoint.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            CurMob.GetComponent<MoveToWayPoint>().Way = Way;
            CurMob.GetComponent<MoveToWayPoint>().camera = camera;
            CurMob.GetComponent<MoveToWayPoint>().ui = ui;
            yield return new WaitForSeconds(Interval);
            CurSize++;
        }
    }
    // создание одного моба в определенном времени
    public IEnumerator CreateMob(GameObject NewMob, int size, float interval)
    {
        int cur = 0;
        // Each mob appears before the wait, so the first spawns at once. With size 3 and interval
        // 3.33, mobs appear at about 0, 3.33 and 6.67 seconds.
        while(cur < size)
        {
            CurMob = Instantiate(NewMob, SpawnPoint.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
            CurMob.GetComponent<MoveToWayPoint>().Way = Way;
            CurMob.GetComponent<MoveToWayPoint>().camera = camera;
            CurMob.GetComponent<MoveToWayPoint>().ui = ui;
            yield return new WaitForSeconds(interval); 
            cur++; 
        }
    }
}
