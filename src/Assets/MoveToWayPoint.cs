using UnityEngine;
using UnityEngine.UI;

public class MoveToWayPoint : MonoBehaviour {

    // скорость моба
    public float Speed;
    // HP моба
    public float HP;
    // урон моба по базе
    public float damage;
    // звук моба
    public AudioClip sound;
    // путь моба
    public Transform[] Way;
    // ScrollBar который отображает полоску HP
    public Scrollbar scrollbar;
    public Canvas canvas;
    public Camera camera;
    // точка вывода информации о мобах
    public UIOutput ui;
    private int i;
    private const float minDist = 0.02f;
    // здоровье на старте
    private float fullHp;
    static public int kf = 20;
    private Vector3 offset = new Vector3(0f, 1f, 0f);
    
	void Start ()
    {
        // fullHp is captured at Start and is the reference for the health bar and the reward.
        fullHp = HP;
    }
	
    // перемещение к следующей точки пути
	void FixedUpdate ()
    {
        // The mob advances to the next waypoint within 0.02 of it, raised by offset, and stays on
        // the last one.
        if ((Vector3.Distance(this.gameObject.transform.position, Way[i].transform.position + offset) < minDist) && (i + 1 < Way.Length))
        {
            i++;
        }
        this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Way[i].position + offset, Speed * 0.01f);
        this.gameObject.transform.LookAt(Way[i].transform.position + offset);

        // смерть моба по здоровью
        if(HP <= 0)
        {
            // The reward uses the current, possibly slowed, Speed: HP 100, Speed 4, kf 20 pays 20.
            MoneySistem.Back((int)((fullHp * Speed) / kf));
            if (sound)
                AudioSource.PlayClipAtPoint(sound, camera.transform.position);
            Destroy();
        }
        // вывод полоски здоровья
        scrollbar.size = HP / fullHp;
        canvas.transform.LookAt(camera.transform);
    }


    // эффект получения урона от пушки
    public void Damage(float CurDmg, float effect)
    {
        HP -= CurDmg;
        // effect divides Speed on every hit: 1 leaves it unchanged, 2 halves it again each time.
        // It must be non-zero.
        Speed = (Speed / effect);
    }

    // уничтожение моба
    public void Destroy()
    {
        ui.killMob++;
        // Destroy(gameObject) takes effect at the end of the frame. Disabling stops FixedUpdate
        // from paying the reward and counting the kill twice before then.
        enabled = false;
        Destroy(gameObject);
    }
}
