using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{
    public float timer;
    public bool OnTimer;
    // Start is called before the first frame update
    void Start()
    {
        if (OnTimer)
            StartCoroutine(Play());
    }


    IEnumerator Play()
    {
        yield return new WaitForSeconds(timer);
        // This is the member below, which destroys the whole GameObject, not just this component.
        Destroy();


    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void Off()
    {
        // Deactivating also stops a pending timer coroutine, so the object is not destroyed.
        gameObject.SetActive(false);
    }

    public void Destroy()
    {
        GameObject.Destroy(gameObject);
    }
}
