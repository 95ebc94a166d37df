using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public static int SceneIndex;
    public GameObject image;

    // Start is called before the first frame update
    void Start()
    {
        // timeScale carries across scenes, and MenuAgent.Wait sets it to 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SceneLoad(int SceneNum)
    {
        if (image)
        image.SetActive(true);

        SceneManager.LoadScene(SceneNum);
        // LoadScene finishes at the end of the frame, so this line still runs.
        SceneIndex = SceneNum;
    }
}
