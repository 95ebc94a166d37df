/*
 * Manages the gun loadout window: guns snap into PointTransform slots, and OnExit copies the
 * chosen guns' prefabs, sprites and number-to-slot map into static tables. In a later scene, Start
 * pushes those tables into the GunCreator shop buttons, so the selection carries across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowWithGun : MonoBehaviour
{
    public Transform[] PointTransform;
    public GunCreator[] creators;
    /// <summary>
    /// One row per slot and one column per upgrade level of that slot's gun.
    /// </summary>
    static GameObject[,] Pref = new GameObject[3,4];
    public bool cursor;
    public GameObject[] Guns = new GameObject[3];
    static Sprite[] sprite = new Sprite[3];
    static Vector3[] Size = new Vector3[3];
    // Start is called before the first frame update
    void Start()
    {
        // A null Pref[0,0] means nothing has been saved yet; the loop also expects at least three
        // creators.
        if (creators.Length > 0 && Pref[0, 0])
        {
            for (int i = 0; i < Pref.GetLength(0); i++)
            {
                for (int z = 0; z < Pref.GetLength(1); z++)
                {
                    creators[i].Gun[z] = Pref[i, z];
                }
                creators[i].GunSprite = sprite[i];
                creators[i].ChangeImage();
                creators[i].image.SetNativeSize();
                creators[i].image.transform.localScale = Size[i];
            }
        }
    }

    public void OnExit()
    {
        // GunPlace is rebuilt from scratch, so guns that are no longer in any slot end up at -1.
        GunPositionHolder.Zanul();

        for (int i = 0; i < Guns.Length; i++)
        {
            if (Guns[i] == null)
                continue;
            for (int z = 0; z < Guns[i].GetComponent<GunMover>().GunPref.Length; z++)
            {
                Pref[i,z] = Guns[i].GetComponent<GunMover>().GunPref[z];
            }

            sprite[i]=Guns[i].GetComponent<GunMover>().gunSprite;

            // GunMover.number is one-based, so gun 1 is stored at GunPlace[0].
            GunPositionHolder.GunPlace[Guns[i].GetComponent<GunMover>().number - 1] = i;
        }
    }

    public bool ChangeGun(GameObject obj, int place)
    {
        // Acts only while cursor is set; otherwise it moves nothing and returns false.
        if (cursor)
        {
            float dist = 250;
            int short_replace = 0;
            // A negative place asks for the nearest point within 250 units; if no point is that
            // close, the gun goes to slot 0.
            if (place < 0)
            {

                for (int i = 0; i < PointTransform.Length; i++)
                {
                    if ((PointTransform[i].transform.position - obj.transform.position).magnitude < dist)
                    {
                        dist = (PointTransform[i].transform.position - obj.transform.position).magnitude;
                        short_replace = i;
                    }
                }
            }
            else
            {
                short_replace = place;
            }
            obj.transform.position = PointTransform[short_replace].transform.position;
            Size[short_replace] = obj.GetComponent<GunMover>().Size / 4.5f;
            // A different gun already in the slot is sent home; dropping the same gun again keeps
            // it there.
            if (Guns[short_replace]!=null&&Guns[short_replace].GetComponent<GunMover>().number != obj.GetComponent<GunMover>().number)
            {
                Guns[short_replace].GetComponent<GunMover>().GoHome();
            }
            Guns[short_replace] = obj;
            GunPositionHolder.GunPlace[obj.GetComponent<GunMover>().number - 1] = short_replace;
            return true;
            
        }
        return false;
        
    }
}
