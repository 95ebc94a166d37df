/*
 * Blinks a UI image between two colours. Update watches MoneySistem.nomoney and starts one blink
 * on images[0], with EnumStart keeping a second blink from stacking; when the blink ends the flag
 * is cleared. Subclasses can override Update and MiganieHP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoMoneyReact : MonoBehaviour
{
    public Image[] images;
    public Color Head, Free;
    bool check;
    bool EnumStart;


    public IEnumerator Play(float time, Image image)
    {
        for (int i = 0; i < 7; i++)
        {
            UnderPlay(image);
            yield return new WaitForSeconds(time);
        }

        // Seven toggles starting from Free leave the image on Free, so the colour is set back to
        // Head here.
        image.color = Head;
        MoneySistem.nomoney = false;
        EnumStart = false;

    }

    public void UnderPlay(Image image)
    {
        if (!check)
        {
            image.color = Free;
            check = true;
        }
        else
        {
            check = false;
            image.color = Head;
        }
    }



    // Start is called before the first frame update
    void Start()
    {
        
    }

    public virtual void MiganieHP()
    {
        StartCoroutine(Play(0.15f, images[1]));
    }


    // Update is called once per frame
    public virtual void Update()
    {
        if (MoneySistem.nomoney&&EnumStart==false)
        {
            EnumStart = true;
            StartCoroutine(Play(0.15f, images[0]));
        }
    }
}
