/*
 * A bomb waits Interval seconds after it appears, then damages every target that TriggerZone last
 * copied into Targets. It plays a fixed sound and a random explosion sound, spawns the bang effect
 * and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour {

    // Список целей
    public GameObject[] Targets;

    public float Damage;
    public float Interval;
    public float effect;
    public Camera camera;
    public AudioClip[] sound;
    public GameObject bang;
    static int time = 0;

    // запуск корутина бомбы и обнуление времени использования бомбы
    void Start()
    {
        StartCoroutine(BombBang());
        time = 0;
    }

    void Update()
    {

    }

    // запуск Начала взрыва бомбы
    IEnumerator BombBang()
    {
        yield return new WaitForSeconds(Interval);
        Bang();
    }

    // начало взрыва бомбы, первый звук и случайный звук взрыва
    public void Bang()
    {
        AudioSource.PlayClipAtPoint(sound[0], camera.transform.position, VoiceController.effectVolume);
        // The integer bound is exclusive, so this picks from sound[1] up to the last clip, and the
        // array needs at least two clips.
        int randSound = Random.Range(1, sound.Length);
        AudioSource.PlayClipAtPoint(sound[randSound], camera.transform.position, VoiceController.effectVolume);
        for (int i = 0; i < Targets.Length; i++)
        {
            // Skips targets destroyed since the last copy; each hit deals a random float between
            // Damage − 1 and Damage + 1.
            if (Targets[i])
                Targets[i].GetComponent<MoveToWayPoint>().Damage(Random.Range(Damage - 1, Damage + 1), effect);
        }
        Instantiate(bang, this.gameObject.transform.position, Quaternion.identity);
            Destroy(this.gameObject);
    }
}
