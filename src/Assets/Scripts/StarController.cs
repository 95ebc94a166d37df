/*
 * Loads each level's star count from PlayerPrefs keys Star1 to Star10 into a static array and
 * lights star images, three per level.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarController : MonoBehaviour
{
    public static int[] star =new int[10];
    public int[] copy;
    public Image[] image;
    public Sprite sprite;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < star.Length; i++)
        {
            star[i] = Encryption.UnCryptInt(PlayerPrefs.GetString("Star" + (i + 1)));
            // Any value outside 0 to 3 counts as zero stars.
            if (star[i] > 3|| star[i]<0)
                star[i] = 0;
        }

        for (int i = 0; i < image.Length/3; i++)
        {
            int starSum = star[i];
            // Level i uses images 3i to 3i+2; with star[2] = 2, images 6 and 7 get the sprite.
            for (int z = 0, sum = i * 3; z < 3; z++,sum++)
            {
                if (starSum > 0)
                {
                    image[sum].sprite = sprite;
                    starSum--;
                }
            }
        }
    }

    /// <summary>
    /// Keeps only the best result; this changes the static array, not PlayerPrefs.
    /// </summary>
    public static void Save(int index, int sum)
    {
        if (star[index] < sum)
        {
            star[index] = sum;
        }
    }

    // Update is called once per frame
    void Update()
    {
        copy = star;
    }
}
