/*
 * Restores the player's chosen gun layout into the selection window when the scene starts. The
 * static GunPlace array maps each gun's number minus one to a window slot, with -1 meaning
 * unplaced. Start enables the window's cursor so ChangeGun will act, and Play seats the guns, lets
 * OnExit rebuild the saved tables and closes the page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunPositionHolder : MonoBehaviour
{
    public GameObject[] Guns;
    /// <summary>
    /// Static, so the reset below runs only on the first Start in a session, and later scenes keep
    /// the saved layout.
    /// </summary>
    static bool choise;
    public static int[] GunPlace = new int[5];

    public int[] GunPlaces; //ПЕРЕДАЕТ МАССИВ НАЗАД

    public WindowWithGun window; //ПЕРЕДАЕТ ИНФУ ОКНУ
    public GameObject page; //ОФФ ОН

    // Start is called before the first frame update
    void Start()
    {
        if (!choise)
        {
            Zanul();
            choise = true;
        }

        page.SetActive(true);
        window.cursor = true;
        StartCoroutine(Play());
        // Arrays are references, so GunPlaces shows the same static array, not a copy.
        GunPlaces = GunPlace;
    }


    public static void Zanul() // ЗАНУЛ
    {
        for (int i = 0; i < GunPlace.Length; i++)
        {
            GunPlace[i] = -1;
        }
    }


    IEnumerator Play()
    {
        yield return new WaitForSeconds(0.03f);
        int sum = 0;
        for (int i = 0; i < GunPlace.Length; i++)
        {
            if (GunPlace[i] != -1)
            {
                // Placed guns fill window points in index order: if only GunPlace[1] and
                // GunPlace[3] are set, Guns[1] goes to point 0 and Guns[3] to point 1.
                Guns[i].transform.position = window.PointTransform[sum].position;
                window.ChangeGun(Guns[i], sum);                
                sum++;
            }
        }
        if (sum == 0)
        {
            // With nothing saved, the first three guns default to slots 0, 1 and 2.
            for (int i = 0; i < 3; i++)
            {
                Guns[i].transform.position = window.PointTransform[i].position;
                window.ChangeGun(Guns[i], i);
                
                GunPlace[i] = i;
            }
        }
        window.cursor = false;
        window.OnExit();

        page.SetActive(false);
       
    }

    public static void GunsMover()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
