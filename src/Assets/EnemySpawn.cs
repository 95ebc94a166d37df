using UnityEngine;

public class EnemySpawn : MonoBehaviour {

    private int click;
    public WaveCreator[] creator;
    public AutoSpawn autoSpawn;
    public SelfDestroy destroy;
    private bool check;
    public MenuAgent menu;
	// Use this for initialization
	void Start () {
		
	}

    // активация спавна мобов при нажатии на экран 3 раза
    // уничтожение кнопки ускорения времени
    void Update ()
    {
       
        // From the third click or tap, all creators and AutoSpawn start. check keeps it to once.
        if(click >= 3 && check == false)
        {
            for (int i = 0; i < creator.Length; i++)
            {
                if(creator[i])
                    creator[i].WaveSpawn();
            }
            if (autoSpawn)
                autoSpawn.LetsStart();
            check = true;
            if(menu)
                menu.StarWait();
            // destroy must be assigned.
            destroy.Destroy();
        }
	}

    // учет нажатий для ускорения
    public void Click()
    {
        click++;
    }
    private void OnMouseDown()
    {
        click++;
    }
}
