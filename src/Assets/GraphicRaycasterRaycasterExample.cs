using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

public class GraphicRaycasterRaycasterExample : MonoBehaviour
{
    GraphicRaycaster m_Raycaster;
    PointerEventData m_PointerEventData;
    EventSystem m_EventSystem;
    private int windowCheck = 0;
    public WindowWithGun window;

    void Start()
    {
        //Fetch the Raycaster from the GameObject (the Canvas)
        m_Raycaster = GetComponent<GraphicRaycaster>();
        //Fetch the Event System from the GameObject
        m_EventSystem = GetComponent<EventSystem>();
    }

    void Update()
    {
        //Check if the left Mouse button is clicked
        if (Input.GetKey(KeyCode.Mouse0))
        {
            //Set up the new Pointer Event
            m_PointerEventData = new PointerEventData(m_EventSystem);
            //Set the Pointer Event Position to that of the mouse position
            m_PointerEventData.position = Input.mousePosition;

            //Create a list of Raycast Results
            List<RaycastResult> results = new List<RaycastResult>();

            //Raycast using the Graphics Raycaster and mouse click position
            m_Raycaster.Raycast(m_PointerEventData, results);

            // cursor becomes true if any UI hit under the pointer is tagged "window", otherwise
            // false. It keeps its last value when the button is up.
            windowCheck = 0;
            //For every result returned, check whether the hit GameObject is tagged as a window
            foreach (RaycastResult result in results)
            {
                if (result.gameObject.CompareTag("window"))
                {
                    window.cursor = true;
                    windowCheck++;
                }
            }
            if (windowCheck == 0)
                window.cursor = false;           
        }
    }
}
