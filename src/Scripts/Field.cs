/*
 * A build tile that holds one tower or receives bombs. update counts bought levels, from 0 for
 * empty to 4 at the top, and cost, supplied by GunCreator or BombCreator, gives the price per
 * level. GunCreate spawns the prefab for the current level, GunUpdate pays for and rebuilds the
 * next level, and GunDelete removes the tower with half the money back. A static event shared by
 * all fields closes any other field's tools before this one's open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Field : MonoBehaviour
{
    public GameObject[] GunPref;
    public int[] cost;
    public bool free = true;
    public GameObject[] Instrument;
    public GameObject StarPref;
    public Text text;

    public AudioClip sound;

    GameObject[] CurStar = new GameObject[3];

    /// <summary>
    /// Also the index of the next prefab and the next price.
    /// </summary>
    public int update;
    public GameObject CurGun;
    bool max;
    Vector3 offset = new Vector3(0, 1f, 0);
    Vector3 OriginScale=new Vector3(0,0,0);
    public delegate void OnTableCreate();
    private static event OnTableCreate TheEvent;
   
    private void Update()
    {
        
        if (text)
        {
            // Shows the next level's price, or the max label once all four levels are bought.
            if (update != 4)
            {
                text.text = "" + cost[update];
            }
            else
            {
                text.text = "макс.";
            }
        }
    }


    public virtual bool GunCreate()
    {
        
        if (free)
        {
            // Only the first build charges here, because GunUpdate has already paid for later
            // levels.
            if (update == 0 && !MoneySistem.Buy(cost[0]))
            {
                return false;
            }

            // Bombs spawn tilted above the tile and leave it free with update unchanged, so the
            // tile can take more bombs.
            if (GunPref[update].CompareTag("Bomb"))
            {
                CurGun = GameObject.Instantiate(GunPref[update], this.gameObject.transform.position + offset * Random.Range(2.3f,2.8f), 
                    Quaternion.Euler(Random.Range(-15,15), Random.Range(-15, 15), Random.Range(-15, 15)));
                CurGun.GetComponent<Bomb>().camera = Camera.main;
            }
            else
            {
                if (sound)
                {
                    AudioSource.PlayClipAtPoint(sound, gameObject.transform.position, VoiceController.effectVolume);
                }

                CurGun = GameObject.Instantiate(GunPref[update], this.gameObject.transform.position + offset,
                Quaternion.Euler(0, -45, 0));
                free = false;
                update++;
                if (StarPref)
                {
                    // A tower at level n shows n-1 stars spaced 0.4 apart, so level 3 gets two.
                    for (int i = 0; i < update - 1; i++)
                    {
                        CurStar[i] = GameObject.Instantiate(StarPref, gameObject.transform.position
                            + new Vector3(-0.4f + 0.4f * i, 0.6f, -0.4f),
                            Quaternion.identity);
                    }
                }
                
            }
            return true;
        }
        return false;
    }


    public void GunDelete()
    {
        GunDestroy();
      // Sums all paid levels before ChangeZone lowers update: prices 100 and 150 at level 2 refund
      // 125, rounded down by integer division.
      int SummCost=0;
        for (int i = 0; i < update;i++)
        {
            SummCost += cost[i];
        }
        ChangeZone(false);
        MoneySistem.Back(SummCost/2);
        update = 0;
    }

    public void GunDestroy()
    {
       
        if (CurGun)
        {
            GameObject.Destroy(CurGun);
        }

        // Matches the number of stars made in GunCreate.
        for (int i = 0; i < update-1; i++)
        {
            if (CurStar[i])
            {
                GameObject.Destroy(CurStar[i]);
            }
        }
        free = true;
        DestroyInstrument();

    }

    public virtual void GunUpdate()
    {
        // The order matters: the range marker grows while update still names the current level,
        // then the old tower is removed, and GunCreate builds the next one without charging
        // because update is above zero.
        if (update < 4 && MoneySistem.Buy(cost[update]))
        {
            
            ChangeZone(true);
            GunDestroy();
            GunCreate();
           

        }
        DestroyInstrument();
    }

    public void ChangeZone(bool rost)
    {
        // Remembers the range marker's scale at level 1, so selling can restore it.
        if (update ==  1)
           OriginScale = Instrument[2].transform.localScale;

        if (rost)
        {
            float kf;
            // Growing from level 1 adds 20 percent and later steps add 30 percent: scale 1 becomes
            // 1.2, then 1.56, then 2.028.
            switch (update)
            {
                case 1:
                    kf = 0.2f;
                    break;
                case 2:
                    kf = 0.3f;
                    break;
                case 3:
                    kf = 0.3f;
                    break;
                default:
                    kf = 0;
                    break;
            }

            if (!max)
            {

                

                Instrument[2].transform.localScale +=
                    new Vector3(Instrument[2].transform.localScale.x * kf,
                    Instrument[2].transform.localScale.y * kf,
                    Instrument[2].transform.localScale.z * kf);

                if (update == 4)
                {
                    max = true;
                }
            }
                
        }
        else
        {
            max = false;
            Instrument[2].transform.localScale = OriginScale;
            update--;
        }
    }

    public void DestroyInstrument()
    {
        for (int i = 0; i < Instrument.Length; i++)
        {
            if (Instrument[i])
                
                 Instrument[i].SetActive(false);
        }
        // Removing the handler stops the event from calling this field again once its tools are
        // hidden.
        TheEvent -= DestroyInstrument;
    }

    public void GetInstrument()
    {
        Clear();
        if (!free)
        {
            for (int i = 0; i < Instrument.Length; i++)
            {
                Instrument[i].SetActive(true);

            }

            TheEvent += DestroyInstrument;
        }
    }


    public void Clear()
    {

        // Calls every subscribed field's DestroyInstrument, closing any open tools.
        if (TheEvent != null)
            TheEvent();

    }

    private void OnMouseDown()
    {

        GetInstrument();
    }
}
