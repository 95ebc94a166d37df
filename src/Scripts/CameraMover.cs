/*
 * Moves and zooms the camera from UI controls. Between Down and Up, it slides the camera along x
 * in the direction of side, hiding open windows and restoring them on Up. Joystick and touch input
 * move it in the x-z plane, and CamSpeed is static and shared with the speed slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMover : MonoBehaviour
{

    public int side;
    public Camera  camera;
    public GameObject[] Window;
    public static float CamSpeed= 0.12f;
    public Slider slider;

    /// <summary>
    /// One flag per window, so Window may hold at most two entries.
    /// </summary>
    bool[] wind = new bool[2];


    Vector3 offset = new Vector3(1, 0, 0);

    bool down;
    // Start is called before the first frame update
    void Start()
    {
        if (slider)
        {
            // The slider spans speeds from 0 to 0.3, so 0.12 shows as 0.4.
            slider.value = CamSpeed / 0.3f;
        }
    }


   
    // Update is called once per frame
    void Update()
    {
        if (down)
        {
            for (int i = 0; i < Window.Length; i++)
            {
                if (Window[i].activeSelf)
                {
                    Window[i].SetActive(false);
                    wind[i] = true;
                }
            }
            camera.transform.position = Vector3.MoveTowards(camera.transform.position, camera.transform.position + offset * side, CamSpeed);
        }
    }

    public void Size(int kf)
    {
        camera.orthographicSize += kf;
    }

    public void ChangeSpeed()
    {
        CamSpeed = 0.3f * slider.value;
    }

    public void MoveFromJoyStick(Vector2 mover)
    {
        camera.transform.position = Vector3.MoveTowards(camera.transform.position, camera.transform.position + new Vector3(mover.x , 0, mover.y),CamSpeed);
    }

    public void MoveFromTouch(Vector2 mover)
    {
        // Adds the input rotated by 90 degrees, which turns it 45 degrees and scales it by about
        // 1.41: (1, 0) becomes (1, 1).
        Vector2 change = mover + new Vector2(-mover.y, mover.x);

        camera.transform.position = Vector3.MoveTowards(camera.transform.position, camera.transform.position + new Vector3(change.x, 0, change.y), 0.2f);
    }

    public void Down()
    {
        down = true;
    }

    public void Up()
    {
        down = false;


        for (int i = 0; i < Window.Length; i++)
        {
            if (wind[i])
            {
                Window[i].SetActive(true);
                wind[i] = false;
            }




        }
    }
}
