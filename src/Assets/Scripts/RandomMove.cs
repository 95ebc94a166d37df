using UnityEngine;

public class RandomMove : MonoBehaviour
{
    public Vector3 move;
    public float Speed;
    public float RotateSpeed;
    public bool OnlyRotate;

    // Start is called before the first frame update
    void Start()
    {
        // Integer bounds give each component -20..19, so move can be zero and the object then only
        // rotates.
        move = new Vector3(Random.Range(-20,20), Random.Range(-20, 20), 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!OnlyRotate)
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, gameObject.transform.position + move, Speed);

        gameObject.transform.Rotate(0, 0, RotateSpeed);
    }
}
