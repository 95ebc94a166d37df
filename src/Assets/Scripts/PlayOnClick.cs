/*
 * Plays one random clip from FromStart when the object starts, at the camera or, with
 * FonNotInCamera set, at this object, and plays the click clip on Click.
 */
using UnityEngine;

public class PlayOnClick : MonoBehaviour
{
    public AudioClip click;
    public AudioClip[] FromStart;
    public Transform camera;
    public bool FonNotInCamera;

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so rd is a valid index; the length
        // check guards an empty array.
        int rd = Random.Range(0, FromStart.Length);
        if (FromStart.Length > 0)        
                if (!FonNotInCamera)
                    AudioSource.PlayClipAtPoint(FromStart[rd], camera.position);
                else
                    AudioSource.PlayClipAtPoint(FromStart[rd], gameObject.transform.position);
        
    }

    public void Click()
    {
        if (click)
            AudioSource.PlayClipAtPoint(click, camera.position);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
