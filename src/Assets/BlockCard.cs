/*
 * On scene start, sums the stars in StarController.star and locks each gun whose StarToOpen
 * threshold is not met, showing have/need text and a placeholder sprite. Unlocked guns have their
 * lock icon hidden. A static count of unlocked guns survives scene reloads, and the new-gun notice
 * appears whenever that count has risen.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockCard : MonoBehaviour {
    public int[] StarToOpen;
    private static int OpenGunBefore = 0;
    void Start()
    {
        int AllStar = 0;
        int CountGun = 0;
        for(int i = 0; i < StarController.star.Length; i++)
        {
            AllStar += StarController.star[i];
        }

        for(int i = 0; i < Gun.Length; i++)
        {
            // если звезд не хватает то блокируем пушки
            if(AllStar < StarToOpen[i])
            {
                Gun[i].GetComponent<GunMover>().active = false;
                // тект в вызове окна новой пушки
                text[i].text = AllStar + "/" + StarToOpen[i];
                // если задан спрайт неизвестной пушки
                if (unknown)
                {
                    images[i].sprite = unknown;
                    images[i].SetNativeSize();
                    images[i].gameObject.transform.localScale = images[i].gameObject.transform.localScale / 3;
                }
            }
            else
            {
                TargetIcon[i].SetActive(false);
                CountGun++;
            }
        }
        // OpenGunBefore starts at 0, so the first Start with any unlocked gun also shows the
        // notice.
        if (OpenGunBefore < CountGun && NewGunInform)
            NewGunInform.SetActive(true);
        OpenGunBefore = CountGun;
    }

	// Update is called once per frame
	void Update () {
		
	}
    public GameObject[] Gun;
    public Image[] images;
    public Text[] text;
    public GameObject[] TargetIcon;
    public Sprite unknown;
    public GameObject NewGunInform;
}
