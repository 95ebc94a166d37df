using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Класс механики drag&drop

public class GunMover : MonoBehaviour {
    
    public Information info;
    public WindowWithGun window;
    public Sprite gunSprite;
    public MenuAgent agent;
    public GameObject[] GunPref;
    public Vector3 Size;
    private Vector3 Home;
    private Vector3 offset = new Vector3(0f, 0f, 0f);
    // доступность пушки для перетаскивания
    public bool active = true;
    private bool hold = false;
    // цена
    public int cost;
    // номер для отображения на окне выбор пушки
    public int number;
    // текст описания пушки
    public string TextAbotGun;
    public Camera camera;
    // текст в окне выбор пушки
    public Text text;
    public GameObject image;

    // инициализируем начальную позицию, размер объекта
    void Start () {
        Home = gameObject.transform.position;
        // Size is read from the image's scale at start.
        Size = image.transform.localScale;
	}
	
    // вывод информации об объекте на основном игровом экране
    public void Information()
    {
        // hold suppresses info updates while dragging and for 0.3 s after release.
        if(!hold)
        info.ReWrite(this);
    }
    // возврат в начальную позицию
    public void GoHome()
    {
        gameObject.transform.position = Home;
    }

    // двигаем объект за пальцем
    public void Move()
    {
        if(active)
        {
          // Position is taken from Input.mousePosition in screen pixels.
          gameObject.transform.position = Input.mousePosition + offset;
          hold = true;
        }

    }

    // получаем цену пушки и выводим её
    void Update () {
        // Cost is redrawn every frame, so changes to it show at once.
        if (text)
            text.text = "" + cost;
	}


    // после того как палец убрали проверяем, если пушку можно вставить
    // то ставим пушку, иначе объект ставим в домашнюю позицию
    public void UnHold()
    {
        if (active)
        {
            // A rejected drop sends the gun back home. The timer then clears hold either way.
            if (!window.ChangeGun(this.gameObject, -1))
                GoHome();
            // 0.3 секунды запускается таймер
            StartCoroutine(Timer(0.3f));
        }
    }

    IEnumerator Timer(float time)
    {
        yield return new WaitForSeconds(time);
        hold = false;
    }
}
