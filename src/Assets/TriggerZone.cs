/*
 * Each frame, copies what CollideCheck holds into the gun's target or the bomb's target list.
 */
using UnityEngine;

public class TriggerZone : MonoBehaviour {

    public CollideCheck check;
    public Gun gun;
    public Bomb bomb;

	// Use this for initialization
	void Start () {
		
	}
	
	// установка цели пушки и бомбы
	void Update () {
		if(!bomb)
        {
            if (check.Count > 0)
            {
                // With Effect 1 the gun takes the earliest entry, otherwise the latest. Effect
                // divides a mob's Speed on hit, so 1 means no slowing.
                if (gun.Effect == 1)
                    gun.Target = check[0];
                else
                    gun.Target = check[check.Count - 1];
            }
            else
                gun.Target = null;
        }
        else
        {
            bomb.Targets = new GameObject[check.Count];
            for (int i = 0; i < check.Count; i++)
            {
                bomb.Targets[i] = check[i];
            };
        }
	}
}
