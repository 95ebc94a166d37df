using UnityEngine;

public class Base : Field {
    public float HP;
    public NoMoneyReact react;
    public AudioClip sound_eror;
    public Transform camera;
   
	// Use this for initialization
	void Awake () {
        
    }

    // Создание новой пушки с начальным уровнем
    public override bool GunCreate()
    {
        // GunPref is indexed by update before it increments, so each upgrade takes the next
        // prefab.
        CurGun = Instantiate(GunPref[update], gameObject.transform.position + new Vector3(0f, -0.5f, 0f), Quaternion.identity);
        update++;
        return true;
    }

    // обновление пушки на клетке, увеличение жизни базы
    public override void GunUpdate()
    {
        // Upgrades stop at update 4. Each paid one adds 100 HP, and the instrument is closed
        // either way.
        if (update < 4 && MoneySistem.Buy(cost[update]))
        {
            GunDestroy();
            free = false;
            GunCreate();
            HP += 100;
        }
        DestroyInstrument();
    }

    // начальная пушка базы и начальное здоровье
    void Start()
    {
        update = 1;
        HP = 100;
        GunUpdate();
        // When the first purchase succeeds, this cancels its +100, leaving the base at 100 HP.
        HP -= 100;
        free = false;
    }

    // вход зоны при соприкосновении с мобом, вычитание урона моба из жизни базы
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("mob"))
        {
            if (sound_eror)
                AudioSource.PlayClipAtPoint(sound_eror, camera.transform.position);
              
            HP -= other.GetComponent<MoveToWayPoint>().damage;
            // Destroy also counts the mob in ui.killMob.
            other.GetComponent<MoveToWayPoint>().Destroy();
            react.MiganieHP();
        }
    }
}
