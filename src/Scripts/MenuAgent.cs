/*
 * Switches menu pages by index and runs a timed pause screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuAgent : MonoBehaviour
{
    public GameObject[] page; //ВСЕ ПОСТРАНИЦЫ
    public Image[] image;
    public GameObject[] text;


    public void PageOn(int a)
    {
        for (int i = 0; i < page.Length; i++)
        {
            page[i].SetActive(false);
        }
        page[a].SetActive(true);
    }

    public void PageDoubleOn(int a)
    {
        // Two page indices are packed as tens and units, so 23 shows pages 2 and 3.
        int b = a / 10;
        a -= b * 10;
        for (int i = 0; i < page.Length; i++)
        {
            page[i].SetActive(false);
        }
        page[a].SetActive(true);
        page[b].SetActive(true);
    }

    public void PageAllOf()
    {
        for (int i = 0; i < page.Length; i++)
        {
            page[i].SetActive(false);
        }
    }

    public void Stels(int i)
    {
        image[i].enabled = false;
        text[i].SetActive(false);
    }
  

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void StarWait()
    {
        StartCoroutine(Wait());
    }

    public void TimePlay()
    {
        Time.timeScale = 1;
    }

    IEnumerator Wait()
    {
        // WaitForSeconds counts scaled time, so the wait stalls while timeScale is 0; afterwards
        // the game pauses, gains 15 coins and opens page 4 until TimePlay resumes it.
        yield return new WaitForSeconds(8);
        Time.timeScale = 0;
        MoneySistem.Money += 15;
        PageOn(4);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
