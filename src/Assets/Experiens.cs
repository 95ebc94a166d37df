/*
 * Holds the player's experience in a static field, loaded once from PlayerPrefs through
 * Encryption, and each frame derives a level whose thresholds double from 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Experiens : MonoBehaviour {

    public static int experiens = 0;
    public Text ExperiensText;
    public Text LevelText;
    public Scrollbar scrollbar;
    // Загружаем опыт в начале программы
    void Start() {
        experiens = Encryption.UnCryptInt(PlayerPrefs.GetString("Experiens"));
    }

    //вывод опыта и уровня игрока в режиме реального времени
    void Update() {
        if (ExperiensText && LevelText && scrollbar) {
            int cur_stage = 100;
            int border_stage = 0;     // граница уровня
            int level = 0;                // текущий уровень игрока
            // Example: 250 passes 100 and 200, ending at level 2 with text "250/400" and a bar of
            // (250−200)/(400−200) = 0.25. Exactly 100 stays at level 0 with a full bar.
            while (experiens > cur_stage) {
                border_stage = cur_stage;
                cur_stage *= 2;
                level++;
            }

            ExperiensText.text = experiens + "/" + cur_stage;
            LevelText.text = "" + level;
            scrollbar.size = (float)(experiens - border_stage) / (cur_stage - border_stage);
        }
    }

    public static void ExperiensUp(int plus)
    {
        experiens += plus;
    }
    public static void ExperiensState(int state)
    {
        experiens += state;
    }
}
