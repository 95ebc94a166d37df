/*
 * An on-screen joystick that converts the pointer's position over its background into a vector for
 * CameraMover and moves the knob child to match. While the pointer is pressed, Update replays the
 * last pointer event every frame, so the camera keeps moving even when the finger is still.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

    private Image joystickBackGround;
    private Image joystick;
    private Vector2 inputVector;
    // мовер камеры
    public CameraMover moverCam;
   private PointerEventData last;
   private bool check;


    // Use this for initialization
    void Start () {
        joystickBackGround = GetComponent<Image>();
        joystick = transform.GetChild(0).GetComponent<Image>();	
	}
	
	// Update is called once per frame
	void Update () {
        if(check == true)
        OnDrag(last);
	}


    // при нажатии на экран
    public virtual void OnPointerDown(PointerEventData ped) {
        OnDrag(ped);
        check = true;
    }

    // при отпускании пальца
    public virtual void OnPointerUp(PointerEventData ped) {
        inputVector = Vector2.zero;
        joystick.rectTransform.anchoredPosition = Vector2.zero;
        check = false;
    }


    // передача траектории пальца
    public virtual void OnDrag(PointerEventData ped) {
        last = ped;
        Vector2 pos;
        //траектория координат
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(joystickBackGround.rectTransform, ped.position, ped.pressEventCamera, out pos)) {
            pos.x = (pos.x / joystickBackGround.rectTransform.sizeDelta.x);
            pos.y = (pos.y / joystickBackGround.rectTransform.sizeDelta.y);
            inputVector = new Vector2(pos.x , pos.y);
            moverCam.MoveFromJoyStick(inputVector);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
            //передвижение кружка в новые кординаты
            joystick.rectTransform.anchoredPosition = new Vector2(inputVector.x * (joystickBackGround.rectTransform.sizeDelta.x / 2), inputVector.y * (joystickBackGround.rectTransform.sizeDelta.y / 2));
            
        }
    }
}
