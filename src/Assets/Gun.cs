/*
 * A turret that turns toward the Target set by TriggerZone and fires a Bullet at it, copying its
 * damage, effect and target into each bullet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour {

    // урон пушки
    public float Damage;
    // время перезарядки
    public float ReloadTime;
    // количество эффекта пушки
    public float Effect;
    // звук
    public AudioClip sound;
    //цель пушки
    public GameObject Target;
    // пуля
    public GameObject BulletPref;
    private GameObject CurBullet;
    public Transform ShotElement;
    private bool locker;

    // Use this for initialization
    void Start () {
       
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Target)
        {
            Vector3 dir = (Target.transform.position - this.transform.position).normalized;
            dir.y = 0;
            // Turns at most 2.3 degrees per frame and only about the vertical axis, since dir.y is
            // zeroed. Firing does not wait for the aim to finish.
            this.gameObject.transform.rotation = Quaternion.RotateTowards(gameObject.transform.rotation, Quaternion.LookRotation(dir), 2.3f);
            if (!locker)
                StartCoroutine(Fire());
        }
    }

    //выстрел пушки
    IEnumerator Fire()
    {
        // locker stays set for ReloadTime, so Update starts at most one shot per reload period.
        locker = true;
        if (sound)
            AudioSource.PlayClipAtPoint(sound, gameObject.transform.position, VoiceController.effectVolume);
        CurBullet =  Instantiate(BulletPref, ShotElement.position, Quaternion.identity);
        CurBullet.GetComponent<Bullet>().damage = Damage;
        CurBullet.GetComponent<Bullet>().Target = Target;
        CurBullet.GetComponent<Bullet>().effect = Effect;
        yield return new WaitForSeconds(ReloadTime);
        locker = false;
    }
}
