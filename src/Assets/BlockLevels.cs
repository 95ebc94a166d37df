using UnityEngine;
using UnityEngine.UI;

public class BlockLevels : MonoBehaviour {
    public int[] StarToUnlock;
    
    // Use this for initialization
    void Start () {
        int AllStar = 0;

        for (int i = 0; i < StarController.star.Length; i++)
        {
            AllStar += StarController.star[i];
        }

        // button, text, Targets and StarToUnlock must be at least as long as button.
        for (int i = 0; i < button.Length; i++)
        {
            // если не хватает звезд блокируем кнопку уровня
            if(AllStar < StarToUnlock[i])
            {
                button[i].interactable = false;
                // This shows progress such as "7/10".
                text[i].text = AllStar + "/" + StarToUnlock[i];
            }
            else
            {
               Targets[i].SetActive(false);
            }
        }
 
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public Button[] button;
    public Text[] text;
    public GameObject[] Targets;
}
