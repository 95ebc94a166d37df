/*
 * Runs the level's HUD and decides the level outcome. Each frame it copies the shared money value
 * and the base's HP into two texts, then checks for defeat (HP at or below zero) or victory (kills
 * equal to the enemy total summed in Awake). The evento flag lets only the first outcome fire.
 * Victory grants experience, stars by remaining HP, saves progress to PlayerPrefs and unlocks the
 * next level. Pause and TimeSpeed toggle Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOutput : MonoBehaviour
{


   public int Money;
	
	public AudioClip win;

	public AudioClip lose;
	
	public Text text1;

	public Text text2;

	public Base basa;

	public NextLevelController nextLevelController;

	public int killMob;

	
	public GameObject[] Fon;
	
	public Image[] Stars;
	
	public Sprite CurStar;

	public WaveCreator[] Spawn;
	/// <summary>
	/// Static, so it would keep the previous scene's total; Awake resets it before summing the wave
	/// sizes.
	/// </summary>
	public static int allMob=0;
	
	private bool pause = false;
	
	private bool evento = false;
	
	private bool timeSpeed = false;
	
	void Awake ()
	{
		allMob = 0;
		if (Spawn.Length >= 1) {
			for (int i = 0; i < Spawn.Length; i++) {
				allMob += Spawn [i].WaveSize;
			}
				
		} else {
			// With no spawners assigned the target is 1, so a single kill wins the level.
			allMob++;
		}
	}

	void Start ()
	{
		// Start runs after every Awake, seeding the shared money from the inspector value that
		// Update then reads back each frame.
		MoneySistem.Money = Money;
	}

	void Update ()
	{



		Money = MoneySistem.Money;
		text1.text = "" + Money;
		text2.text = "" + basa.HP;
		
		if (basa.HP <= 0 && !evento) {
			Time.timeScale = 0;
			Fon [4].SetActive (false);
			Fon [0].SetActive (true);
			Fon [3].SetActive (true);

			if (lose) AudioSource.PlayClipAtPoint(lose, Camera.main.transform.position, VoiceController.effectVolume);

			evento = true;
		}

		// Victory needs an exact match of kills and total, and unlike defeat it leaves time
		// running.
		if (killMob == allMob && !evento) {
			
			Fon [4].SetActive (false);
			Fon [0].SetActive (true);
			Fon [2].SetActive (true);
			if (win) AudioSource.PlayClipAtPoint(win, Camera.main.transform.position, VoiceController.effectVolume);
			// Example: scene 3 on complexity 1 gives ex = 6, and the integer Random.Range(1,3)
			// yields 1 or 2, so the base award is 6 or 12.
			int ex = SceneController.SceneIndex * (ComplexityLevel.Complexity + 1);
			Experiens.ExperiensUp (ex * Random.Range(1,3));
			
			// Thresholds add up: a base at 85 HP gets stars one and two plus both extra awards.
			if (basa.HP >= 60) {
				Stars [0].sprite = CurStar;
				StarController.Save (SceneController.SceneIndex-1, 1);
				Experiens.ExperiensUp (ex * Random.Range(3,5));
			}
			
			if (basa.HP >= 80) {
				Stars [1].sprite = CurStar;
				StarController.Save (SceneController.SceneIndex-1, 2);
				Experiens.ExperiensUp (ex * Random.Range(5,7));
			}
			
			if (basa.HP >= 100) {
				Stars [2].sprite = CurStar;
				StarController.Save (SceneController.SceneIndex-1, 3);
				Experiens.ExperiensUp (ex*Random.Range(7,9));
			}	
			

			PlayerPrefs.SetString ("Experiens", Encryption.CryptInt (Experiens.experiens));
			PlayerPrefs.SetString ("Star"+SceneController.SceneIndex, Encryption.CryptInt (StarController.star[SceneController.SceneIndex-1]));

			Debug.Log(StarController.star[SceneController.SceneIndex-1]);
			Debug.Log(Encryption.UnCryptInt(PlayerPrefs.GetString ("Star"+SceneController.SceneIndex)));
			
			nextLevelController.Unlock ();
			
			evento = true;
		}
		
	}
	public void TimeSpeed (float kf)
	{
		// The first call applies kf; the next call restores normal speed.
		if (!timeSpeed) {
			Time.timeScale = kf;
			timeSpeed = true;
		} else {
			Time.timeScale = 1;
			timeSpeed = false;
		}
	}
	
	public void Pause ()
	{
		
		if (!pause) {
			Time.timeScale = 0;
			Fon [4].SetActive (false);
			Fon [0].SetActive (true);
			Fon [1].SetActive (true);
			pause = true;
		} else {
			Time.timeScale = 1;
			Fon [4].SetActive (true);
			Fon [0].SetActive (false);
			Fon [1].SetActive (false);
			pause = false;
		}
	}
	


}
