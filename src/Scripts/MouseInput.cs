/*
 * Turns left-mouse input into camera panning and clicks. A press starts a drag that pans the
 * camera every frame. On release, movement under 50 pixels from the press counts as a click, which
 * is raycast onto fields or spawners. While Hold is in effect, all of this is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseInput : MonoBehaviour
{
public Camera camera;
    bool drag, hold;
    Vector2 first,firstFull, second,drag_;
    public static float CameraSpeed= 0.12f;

    public Field field;

    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        if (slider)
        {
            slider.value = CameraSpeed / 0.3f;
        }
    }

    public void ChangeSpeed()
    {
        if (slider)
        {
            CameraSpeed = 0.3f * slider.value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (camera)
        {
            if (Input.GetMouseButtonDown(0) && !hold)
            {
                first = Input.mousePosition;
                // firstFull keeps the press point for the click test, while first moves every
                // frame.
                firstFull = first;
                drag = true;
                
            }
            

            if (Input.GetMouseButtonUp(0)&&!hold)
            {
                drag = false;
                second = Input.mousePosition;
                drag_ = second - firstFull;
                

                // A release within 50 pixels of the press, such as a 30-pixel wobble, is a click;
                // longer moves were pans.
                if (drag_.magnitude < 50)
                {
                    FieldCheck(second);
                }

            }

            if (drag && !hold)
            {
                second = Input.mousePosition;
                drag_ = second - first;
                // The delta is negated, so the camera moves against the drag.
                CameraDrag(-drag_);
                first = second;
                
            }
        }
    }

    public void Hold()
    {
        hold = true;
    }

    public void UnHold()
    {
        hold = false;
    }


    public void CameraDrag(Vector2 mover)
    {
        // The same 45-degree turn as CameraMover.MoveFromTouch, but using the slider-controlled
        // CameraSpeed.
        Vector2 change = mover + new Vector2(-mover.y, mover.x);

        camera.transform.position = Vector3.MoveTowards(camera.transform.position, camera.transform.position + new Vector3(change.x, 0, change.y), CameraSpeed);
    }


    public void FieldCheck(Vector2 mouse)
    {
        int layerMask = 1 << 8;
        layerMask = ~layerMask;

        RaycastHit hit;
        Ray ray = camera.ScreenPointToRay(mouse);

        if (Physics.Raycast(ray, out hit, 100, layerMask))
        {

            if (hit.rigidbody)
            {
                if (hit.rigidbody.CompareTag("Field"))
                {


                    hit.rigidbody.GetComponent<Field>().GetInstrument();
                }
                if (hit.rigidbody.CompareTag("Respawn"))
                {


                    hit.rigidbody.GetComponent<EnemySpawn>().Click();
                }
            }
        }
        else
        {
            // Clicking empty space closes any open field tools; Clear fires the static event
            // shared by all fields.
            field.Clear();
        }
    }
}
