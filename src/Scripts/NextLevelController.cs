/*
 * Gates a level button on total stars: below ToOpen it disables the button and shows progress such
 * as 7/12, and otherwise it deactivates its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextLevelController : MonoBehaviour
{
    public Text text;
    public Button button;
    public int ToOpen;

    public void Unlock()
    {
        int sum = 0;
        for (int i = 0; i < StarController.star.Length; i++)
        {
            sum += StarController.star[i];
        }
        

        if (sum < ToOpen)
        {
            button.interactable = false;
            text.text = sum + "/" + ToOpen;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
