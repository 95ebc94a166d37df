/*
 * Keeps the menu difficulty in a static field. When the dropdown changes, it maps the choice to
 * AutoSpawn's budget formula and to the reward divisor used by MoveToWayPoint.
 */
using UnityEngine;
using UnityEngine.UI;

// класс, который определят уровень сложности в зависимости от выбора в меню.
// два параметра - уровень сложности текущего режима
// кэф мобов

public class ComplexityLevel : MonoBehaviour {
    public static int Complexity = 0;

    public Dropdown dropdown;
    public void Start() {
       dropdown.value = Complexity;
	}
	public void Changed() {
        Complexity = dropdown.value;
        // kf divides a killed mob's reward of fullHp·Speed: a 100 HP, Speed 2 mob pays 10 at kf 20
        // and 8 at kf 25, so higher choices give less money as well as harder waves.
        switch (Complexity) {
            case 0:
                AutoSpawn.HardLevel = 0;
                MoveToWayPoint.kf = 20;
                break;
            case 1:
                AutoSpawn.HardLevel = 1;
                MoveToWayPoint.kf = 20;
                break;
            case 2:
                AutoSpawn.HardLevel = 1;
                MoveToWayPoint.kf = 25;
                break;
            case 3:
                AutoSpawn.HardLevel = 2;
                MoveToWayPoint.kf = 25;
                break;
            case 4:
                AutoSpawn.HardLevel = 2;
                MoveToWayPoint.kf = 30;
                break;
            default:
                Debug.Log(Complexity + " out of range");
                break;
        }
        Debug.Log("move to way point kf: " + MoveToWayPoint.kf);
    }
}
