/*
 * Fills a gun's info window from a GunMover's prefab levels. The text array holds three blocks of
 * GunPref.Length entries: price steps, then damage per level, then reload time per level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Information : MonoBehaviour
{
    public Text[] text;
    public Text TextAboutGun;
    public GameObject window_2;

    public void ReWrite(GunMover mover)
    {
        window_2.SetActive(true);
        int i = 0;
        for (int n = 0; i < mover.GunPref.Length; i++, n++)
        {
            // Each price entry is that level's CostController value minus the previous level's, so
            // values 100, 150 and 230 show as 100, 50 and 80.
            text[i].text = "" + CostController.CostOnParametr(mover.GunPref[n].GetComponent<Gun>().ReloadTime, mover.GunPref[n].GetComponent<Gun>().Damage, mover.GunPref[n].GetComponent<Gun>().Effect);
            if (n > 0)
            {
                text[i].text = "" + (int.Parse(text[i].text) - CostController.CostOnParametr(mover.GunPref[n - 1].GetComponent<Gun>().ReloadTime, mover.GunPref[n - 1].GetComponent<Gun>().Damage, mover.GunPref[n - 1].GetComponent<Gun>().Effect));
            }
        }
        // i carries on from the first loop, so these two loops write the second and third blocks.
        for (int n = 0; n < mover.GunPref.Length; n++)
        {
            text[i].text = "" + mover.GunPref[n].GetComponent<Gun>().Damage;
            i++;
        }
        for (int n = 0; n < mover.GunPref.Length; n++)
        {
            text[i].text = "" + mover.GunPref[n].GetComponent<Gun>().ReloadTime;
            i++;
        }
        TextAboutGun.text = mover.TextAbotGun;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
