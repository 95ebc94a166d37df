using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float damage;
    public float speed;
    public float effect;
    public GameObject Target;
	// Use this for initialization
	void Start ()
    {
        
	}

    // перемещение пули в сторону цели
    void Update ()
    {
        
        if (Target)
        {
            // It moves speed*0.01 per frame, so flight time depends on frame rate.
            this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Target.transform.position, speed * 0.01f);
            this.gameObject.transform.LookAt(Target.transform);
        }
        else
            Destroy(this.gameObject);
    }


    //вход зоны при соприкосновении с мобом, уничтожение пули
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("mob"))
        {
            other.GetComponent<MoveToWayPoint>().Damage(damage, effect);
            Destroy(this.gameObject);
        }
    }
}
