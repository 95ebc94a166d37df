/*
 * Drag-and-drop bomb button. Move shows the bomb icon under the cursor and hides the surrounding
 * UI; UnHold restores the UI and raycasts from the drop point onto a Ground tile, where
 * Field.GunCreate spawns the bomb and charges for it. Each bomb placed doubles the price and
 * damage of the next one, and a reload period then blocks dragging while the button's fill shows
 * progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BombCreator : MonoBehaviour
{
    public float ReloadTime;
    public Image[] BombSprites;
    public GameObject[] UI;
    public Camera  camera;
    /// <summary>
    /// Static count of bombs placed, reset in Start so each scene begins at the base price and
    /// damage.
    /// </summary>
    static int time;
    /// <summary>
    /// The icon and the ray are both shifted 150 pixels below the cursor, so the drop lands where
    /// the icon is drawn.
    /// </summary>
    Vector3 offset = new Vector3(0, -150, 0);
    public GameObject[] Bomb;
    public Text text;
    public int[] cost;

    bool wind, reload;
    float CurTime;
    void Start()
    {
        time = 0;
    }

    public void UnHold()
    {
        if (!reload)
        {
            for (int i = 0; i < BombSprites.Length; i++)
            {
                BombSprites[i].enabled = false;
            }

            if (wind)
            {
                UI[0].SetActive(true);
                wind = false;
            }
            for (int i = 1; i < UI.Length; i++)
            {
                UI[i].SetActive(true);
            }

            // Mask of every layer except layer 8, which the ray passes through.
            int layerMask = 1 << 8 ;
            layerMask = ~layerMask;

            RaycastHit hit;
            Ray ray = camera.ScreenPointToRay(Input.mousePosition + offset);
            if (Physics.Raycast(ray, out hit, 100, layerMask))
            {
                if (hit.rigidbody && hit.rigidbody.CompareTag("Ground"))
                {

                    hit.rigidbody.GetComponent<Field>().GunPref = Bomb;
                       // The same cost array is handed over, so doubling cost[0] below also
                       // changes what the field charges next time.
                       hit.rigidbody.GetComponent<Field>().cost = cost;
                        if(hit.rigidbody.GetComponent<Field>().GunCreate())
                    
                    {
                        time++;

                     
                      

                            cost[0] = cost[0] * 2;
                            // Damage scales by 2 to the power time-1: the first bomb keeps its
                            // damage, the second doubles it, and the third quadruples it.
                            hit.rigidbody.GetComponent<Field>().CurGun.GetComponent<Bomb>().Damage *= 1 << (time - 1);
                        
                        StartCoroutine(Reload());
                    }
                }
            }
        }
        
        
    }

    void FixedUpdate()
    {
        // The countdown stops at 0.1, so the fill reaches 1 only when Reload finishes; with
        // ReloadTime 5 and CurTime 2.5, the fill is 0.5.
        if (CurTime > 0.1f)
        {
            CurTime -= Time.deltaTime;
        }

        if (reload)
        {
            gameObject.GetComponent<Image>().fillAmount = 1 - (CurTime / ReloadTime);
        }

        if (text)
        {
            text.text = cost[0] + "";
        }
    }

    IEnumerator Reload()
    {
        CurTime = ReloadTime;
        reload = true;
        yield return new WaitForSeconds(ReloadTime);
        reload = false;
        gameObject.GetComponent<Image>().fillAmount = 1f;
    }

    public void Move()
    {
        if (!reload)
        {
            for (int i = 0; i < BombSprites.Length; i++)
            {
                BombSprites[i].enabled = true;
            }

            BombSprites[0].transform.position = Input.mousePosition + offset;

            // wind records that UI[0] was visible, so UnHold restores only what this hid.
            if (UI[0].activeSelf)
            {
                UI[0].SetActive(false);

                wind = true;
            }
            for (int i = 1; i < UI.Length; i++)
            {
                UI[i].SetActive(false);
            }
        }

        
    }
}
