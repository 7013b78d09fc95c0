/*
 * Runs a dog-selection screen where a camera glides between kennel slots. Owned dogs can be
 * selected, new ones bought in order, and their speed upgraded with coins. The chosen dog then
 * walks and runs out before a gameplay-mode panel appears. Persistent state lives in PlayerPrefs
 * (coins, owned-dog count, current dog, per-dog speeds and upgrade levels, game type and bet), and
 * later scenes read it. The field index tracks the slot the camera is looking at, while
 * "CurrentDog" is the selected slot, and the two differ while browsing. Steps are chained through
 * Invoke delays and coroutines, and starting a game waits seven seconds behind a loading panel
 * before loading a scene by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using SWS;

using UnityEngine.SceneManagement;

/// <summary>
/// Most arrays are parallel and indexed by dog slot 0 to 6, so every inspector array must hold
/// seven entries in the same order. selectDogMethod and UpgradeDogFeatures take 1-based button
/// numbers and subtract one, while buyDog takes the slot number itself, 1 to 6, because slot 0 is
/// never sold here.
/// </summary>
public class DogSelection
	: MonoBehaviour
{
	/// <summary>
	/// Camera animator; its "changeDog" bool is pulsed while switching slots and its "selectedDog"
	/// bool is set once a dog is confirmed.
	/// </summary>
	public Animator CamAnim;
	/// <summary>
	/// Per-slot dog animators driven through the bools "rest", "standup", "barking", "walk" and
	/// "run".
	/// </summary>
	public Animator[] DogAnim;
	/// <summary>
	/// Per-slot door animators; "openDoor" is cleared for all of them in Start and set only for the
	/// current dog in nextPanel.
	/// </summary>
	public Animator[] DoorAnim;

	/// <summary>
	/// cam is the object moved to DogPositions and MainCamera is where the Blur component is
	/// toggled. The five buttons and Scr stay hidden until ActiveControlls runs five seconds after
	/// Start, and nextPanel hides the buttons again.
	/// </summary>
	public GameObject MainCamera, cam, backBtn, playBtn, nBtn, pBtn, Scr;

	public GameObject GameplayTypePanel;
	public GameObject ButtonPressSound;
	public GameObject DogBarking;
	public GameObject loadingpanel, LoadingRabbit;
	public GameObject exitPanel;

	/// <summary>
	/// Shown with blur when coins are too few to buy or upgrade (Buypopup), when the previous dog
	/// is not owned yet (Dogpopup), or when coins are too few for a bet (Betpopup).
	/// </summary>
	public GameObject Buypopup,Betpopup,Dogpopup;
	public GameObject PlayButton;
	public GameObject RacingModule, HuntingModule, HuntingRaceModule;
	public GameObject DefaultImage, RacingImage, HuntingImage, HuntingRaceImage;
	public GameObject RacingBets, HuntingBets, HuntingRaceBets;						//Toggles visibility of betting options based on selected gameplay type

	/// <summary>
	/// Per-slot buy buttons whose active state doubles as the ownership flag: an inactive buy
	/// button means that slot is owned, and buyDog reads it for the previous slot.
	/// </summary>
	public GameObject[] buy;
	/// <summary>
	/// Per-slot select buttons, shown for owned dogs that are not the current one.
	/// </summary>
	public GameObject[] selectDog;
	/// <summary>
	/// Per-slot "selected" markers; only the current dog's marker should be active.
	/// </summary>
	public GameObject[] selectedDog;
	public GameObject[] canvas;
	/// <summary>
	/// Per-slot upgrade buttons, made non-interactable once that dog reaches upgrade level 7.
	/// </summary>
	public GameObject[] upgrade;
	/// <summary>
	/// Once a slot is bought, its PriceImage is hidden and UpgradePriceImage is shown, and
	/// PriceText then holds the next upgrade cost.
	/// </summary>
	public GameObject[] PriceImage,UpgradePriceImage;
	public Button nextbtn, previousbtn;

	/// <summary>
	/// Camera target for each slot; its length also bounds index in next and in Update's button
	/// check.
	/// </summary>
	public Vector3[] DogPositions;

	bool DogIsSelected, once;
	/// <summary>
	/// Both are set to 1 in Start, giving activeCurrentDog two one-second pauses, about two seconds
	/// per slot change.
	/// </summary>
	int dogActiveTime, dogDeactiveTime;
	/// <summary>
	/// Slot the camera is aimed at, seeded from "CurrentDog" so the screen opens on the selected
	/// dog.
	/// </summary>
	int index = 0;
	/// <summary>
	/// Handle to the most recent dogbarking coroutine, kept so next and pervious can stop a bark
	/// still waiting to play.
	/// </summary>
	IEnumerator barking;
	/// <summary>
	/// Purchase prices for slots 1 to 6, stored 0-based: dogPrice[0] is the price of slot 1.
	/// </summary>
	public int[] dogPrice;

	public splineMove[] DogsSpline;
	public Text totalCoins;
	public Text[] PriceText;
	bool betHunting, betRace;

	//Dog features upgrade price
	public int[] UpgradeCoinsAmount1;
	/// <summary>
	/// Upgrade cost tables indexed by the dog's current upgrade level 0 to 6, so each needs seven
	/// entries. Table 1 serves slots 0 and 1, table 2 serves slots 2 to 4, and table 3 serves slots
	/// 5 and 6.
	/// </summary>
	public int[] UpgradeCoinsAmount2, UpgradeCoinsAmount3;

	//Dog Features Showing slider
	public Slider[] Speed, Stamina, Mobility;

	/// <summary>
	/// Restores the ownership display from PlayerPrefs and schedules the intro: the current dog
	/// stands up after 2 s and the controls appear after 5 s.
	/// </summary>
	private void Start()
	{
		dogActiveTime = 1;
		dogDeactiveTime = 1;
		// "CurrentDog" defaults to 0 when never saved, so a fresh install starts on slot 0.
		index = PlayerPrefs.GetInt("CurrentDog");

		Invoke("ActiveCurrentDog", 2);
		for (int i = 0; i < DoorAnim.Length; i++)
		{
			DoorAnim[i].SetBool("openDoor", false);
		}

		// "PlayerDogs" counts dogs bought beyond slot 0, so the bound is inclusive. For example,
		// PlayerDogs = 2 unlocks slots 0, 1 and 2 and hides their buy buttons.
		for (int i = 0; i <= PlayerPrefs.GetInt("PlayerDogs"); i++)
		{
			buy[i].SetActive(false);
			selectDog[i].SetActive(true);
		}
		// Runs after the loop so the current dog shows its selected marker instead of the select
		// button that was just enabled.
		selectDog[PlayerPrefs.GetInt("CurrentDog")].SetActive(false);
		selectedDog[PlayerPrefs.GetInt("CurrentDog")].SetActive(true);

		Invoke("ActiveControlls", 5);
		// Snaps the camera to the current slot so Update's MoveTowards has nothing to glide on the
		// first frame.
		cam.transform.position = DogPositions[index];
	}

	private void ActiveControlls()
	{
		backBtn.SetActive(true);
		playBtn.SetActive(true);
		Scr.SetActive(true);
		nBtn.SetActive(true);
		pBtn.SetActive(true);
	}

	/// <summary>
	/// Runs every frame: requests the banner when the network is reachable and
	/// AdsManager.datePassed is set, enables music, glides the camera, gates the arrow buttons and
	/// refreshes the coin label.
	/// </summary>
	private void Update()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (AdsManager.datePassed)
			{
				AdsManager.instance.ShowBanner();
			}
		}

		//For Music
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			// This script only ever enables the AudioSource; nothing here turns it off when
			// "Music" changes.
			transform.GetComponent<AudioSource>().enabled = true;
		}
		
		// Moves at a fixed 2.35 units per second, so a slot 4.7 units away takes about two seconds
		// to reach.
		cam.transform.position = Vector3.MoveTowards(cam.transform.position, DogPositions[index], 2.35f * Time.deltaTime);
		// The arrow at an end of the list is disabled here; activeCurrentDog turns both arrows
		// back on after each slot change.
		if (index == 0)
		{
			previousbtn.interactable = false;
		}
		else if (index == DogPositions.Length - 1)
		{
			nextbtn.interactable = false;
		}
		totalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}

	/// <summary>
	/// Deducts without checking the balance; UpgradeDogFeatures compares coins against the price
	/// before calling it.
	/// </summary>
	void UpgradeCoins(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - coins);
	}
	/// <summary>
	/// Fires the popup's "Hide" animation trigger and deactivates the popup half a second later,
	/// giving the animation time to play. The same pattern is used by the other popup closers.
	/// </summary>
	public void CloseBuyPopUp()
	{
		Buypopup.GetComponent<Animator>().SetTrigger("Hide");
		Invoke("HideBuyPopup", 0.5f);
	}

	void HideBuyPopup()
	{
		// Turns the blur off along with the popup because it was enabled when the popup opened.
		MainCamera.GetComponent<Blur>().enabled = false; Buypopup.SetActive(false);
	}

	public void CloseBetPopUp()
	{
		Betpopup.GetComponent<Animator>().SetTrigger("Hide");
		Invoke("HideBetPopup", 0.5f);
	}

	/// <summary>
	/// Leaves the blur as it is, unlike the buy and dog popups.
	/// </summary>
	void HideBetPopup() {Betpopup.SetActive(false); }

	public void CloseDogPopUp()
	{
		Dogpopup.GetComponent<Animator>().SetTrigger("Hide");
		Invoke("HideDogPopup", 0.5f);
	}

	void HideDogPopup(){ MainCamera.GetComponent<Blur>().enabled = false; Dogpopup.SetActive(false); }

	/// <summary>
	/// Each branch maps button i to slot i-1 and reads that dog's level from its own
	/// "UpgradeValueN" key (slots 0 to 6 use keys 1, 2, 5, 3, 4, 6, 7). A branch charges the cost
	/// at that level, adds 0.25 to the stored speed and 0.08 to each slider, then raises the level.
	/// Example: at level 0 the price is table[0], the level becomes 1, and PriceText shows
	/// table[1]. After seven upgrades the speed has gained 1.75 and the button is disabled.
	/// </summary>
	public void UpgradeDogFeatures(int i)
	{
		switch (i)
		{
			case 1:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue1")])
				{
					UpgradeCoins(UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue1")]);
					PlayerPrefs.SetFloat("DalmatianSpeed", PlayerPrefs.GetFloat("DalmatianSpeed") + 0.25f);
					// Keeps "CurrentDogSpeed" in step when the upgraded dog is the selected one,
					// because selectDogMethod copies that value only at selection time.
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("DalmatianSpeed"));
					PlayerPrefs.SetInt("UpgradeValue1", PlayerPrefs.GetInt("UpgradeValue1") + 1);
					Speed[0].value += 0.08f;
					Stamina[0].value += 0.08f;
					Mobility[0].value += 0.08f;
					// Level 7 is the cap. The price lookup is skipped there because table index 7
					// would be past the seven-entry table.
					if (PlayerPrefs.GetInt("UpgradeValue1") == 7)
					{
						upgrade[i-1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[0].text = UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue1")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 2:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue2")])
				{
					UpgradeCoins(UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue2")]);
					PlayerPrefs.SetFloat("SheepDogSpeed", PlayerPrefs.GetFloat("SheepDogSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("SheepDogSpeed"));
					PlayerPrefs.SetInt("UpgradeValue2", PlayerPrefs.GetInt("UpgradeValue2") + 1);
					Speed[1].value += 0.08f;
					Stamina[1].value += 0.08f;
					Mobility[1].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue2") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[1].text = UpgradeCoinsAmount1[PlayerPrefs.GetInt("UpgradeValue2")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 3:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue5")])
				{
					UpgradeCoins(UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue5")]);
					PlayerPrefs.SetFloat("DobermanSpeed", PlayerPrefs.GetFloat("DobermanSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("DobermanSpeed"));
					PlayerPrefs.SetInt("UpgradeValue5", PlayerPrefs.GetInt("UpgradeValue5") + 1);
					Speed[2].value += 0.08f;
					Stamina[2].value += 0.08f;
					Mobility[2].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue5") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[2].text = UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue5")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 4:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue3")])
				{
					UpgradeCoins(UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue3")]);
					PlayerPrefs.SetFloat("GermanShepheredWhiteSpeed", PlayerPrefs.GetFloat("GermanShepheredWhiteSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("GermanShepheredWhiteSpeed"));
					PlayerPrefs.SetInt("UpgradeValue3", PlayerPrefs.GetInt("UpgradeValue3") + 1);
					Speed[3].value += 0.08f;
					Stamina[3].value += 0.08f;
					Mobility[3].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue3") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[3].text = UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue3")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 5:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue4")])
				{
					UpgradeCoins(UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue4")]);
					PlayerPrefs.SetFloat("GermanShepheredGoldenSpeed", PlayerPrefs.GetFloat("GermanShepheredGoldenSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("GermanShepheredGoldenSpeed"));
					PlayerPrefs.SetInt("UpgradeValue4", PlayerPrefs.GetInt("UpgradeValue4") + 1);
					Speed[4].value += 0.08f;
					Stamina[4].value += 0.08f;
					Mobility[4].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue4") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[4].text = UpgradeCoinsAmount2[PlayerPrefs.GetInt("UpgradeValue4")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 6:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue6")])
				{
					UpgradeCoins(UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue6")]);
					PlayerPrefs.SetFloat("ChartBrownSpeed", PlayerPrefs.GetFloat("ChartBrownSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("ChartBrownSpeed"));
					PlayerPrefs.SetInt("UpgradeValue6", PlayerPrefs.GetInt("UpgradeValue6") + 1);
					Speed[5].value += 0.08f;
					Stamina[5].value += 0.08f;
					Mobility[5].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue6") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[5].text = UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue6")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
			case 7:
				if (PlayerPrefs.GetInt("TotalCoins") >= UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue7")])
				{
					UpgradeCoins(UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue7")]);
					PlayerPrefs.SetFloat("ChartBlackSpeed", PlayerPrefs.GetFloat("ChartBlackSpeed") + 0.25f);
					if (PlayerPrefs.GetInt("CurrentDog") == i - 1)
						PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("ChartBlackSpeed"));
					PlayerPrefs.SetInt("UpgradeValue7", PlayerPrefs.GetInt("UpgradeValue7") + 1);
					Speed[6].value += 0.08f;
					Stamina[6].value += 0.08f;
					Mobility[6].value += 0.08f;
					if (PlayerPrefs.GetInt("UpgradeValue7") == 7)
					{
						upgrade[i - 1].gameObject.GetComponent<Button>().interactable = false;
					}
					else
					{
						PriceText[6].text = UpgradeCoinsAmount3[PlayerPrefs.GetInt("UpgradeValue7")].ToString();
					}
				}
				else { MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				break;
		}
	}

	/// <summary>
	/// Spawns a copy of the click-sound prefab and destroys it once its clip has played, so
	/// overlapping clicks each get their own object. Nothing plays unless "Sound" equals 1.
	/// </summary>
	private void PlayButtonPressSound()
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			GameObject buttonsound = Instantiate(ButtonPressSound, transform.position, transform.rotation);
			Destroy(buttonsound, buttonsound.transform.GetComponent<AudioSource>().clip.length);
		}
	}

	/// <summary>
	/// Exists so Start can reach the coroutine by name through Invoke, which cannot start
	/// coroutines directly.
	/// </summary>
	private void ActiveCurrentDog()
	{
		StartCoroutine(activeCurrentDog());
	}
	//change dogs
	public void next()
	{
		PlayButtonPressSound();
		if (index < DogPositions.Length - 1)
		{
			nextbtn.interactable = false;
			previousbtn.interactable = false;
			// Stops a bark scheduled by the previous slot so it does not play after the camera has
			// moved on.
			StopCoroutine(barking);
			CamAnim.SetBool("changeDog", true);
			// Clears "changeDog" after 2.49 s so the camera animation runs once per press.
			Invoke("ChgangeDogFalse", 2.49f);
			index++;
			StartCoroutine(activeCurrentDog());
		}
	}

	void ChgangeDogFalse()
	{
		CamAnim.SetBool("changeDog", false);
	}

	/// <summary>
	/// Mirror of next for moving one slot toward slot 0.
	/// </summary>
	public void pervious()
	{
		PlayButtonPressSound();
		if (index > 0)
		{
			nextbtn.interactable = false;
			previousbtn.interactable = false;
			StopCoroutine(barking);
			CamAnim.SetBool("changeDog", true);
			Invoke("ChgangeDogFalse", 2.49f);
			index--;
			StartCoroutine(activeCurrentDog());
		}
	}

	/// <summary>
	/// Sits the neighbouring dogs down, then stands up the dog at index. It first clears "standup"
	/// on the slots at index-1 and index+1, waits dogDeactiveTime, sets them to "rest" while
	/// clearing "rest" on the current dog, then waits dogActiveTime before setting "standup". The
	/// end slots 0 and 6 have only one neighbour. After any branch, the arrows are re-enabled and a
	/// delayed bark is started.
	/// </summary>
	public IEnumerator activeCurrentDog()
	{
		if (index == 0)
		{
			DogAnim[1].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);

			DogAnim[0].SetBool("rest", false);
			DogAnim[1].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[0].SetBool("standup", true);
		}
		if (index == 1)
		{
			DogAnim[0].SetBool("standup", false);
			DogAnim[2].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);
			DogAnim[1].SetBool("rest", false);
			DogAnim[0].SetBool("rest", true);
			DogAnim[2].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[1].SetBool("standup", true);
		}

		if (index == 2)
		{
			DogAnim[1].SetBool("standup", false);
			DogAnim[3].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);
			DogAnim[2].SetBool("rest", false);
			DogAnim[1].SetBool("rest", true);
			DogAnim[3].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[2].SetBool("standup", true);
		}

		if (index == 3)
		{
			DogAnim[2].SetBool("standup", false);
			DogAnim[4].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);
			DogAnim[3].SetBool("rest", false);
			DogAnim[2].SetBool("rest", true);
			DogAnim[4].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[3].SetBool("standup", true);
		}

		if (index == 4)
		{
			DogAnim[3].SetBool("standup", false);
			DogAnim[5].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);
			DogAnim[4].SetBool("rest", false);
			DogAnim[3].SetBool("rest", true);
			DogAnim[5].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[4].SetBool("standup", true);
		}

		if (index == 5)
		{
			DogAnim[4].SetBool("standup", false);
			DogAnim[6].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);
			DogAnim[5].SetBool("rest", false);
			DogAnim[4].SetBool("rest", true);
			DogAnim[6].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[5].SetBool("standup", true);

		}
		if (index == 6)
		{
			DogAnim[5].SetBool("standup", false);
			yield return new WaitForSeconds(dogDeactiveTime);

			DogAnim[6].SetBool("rest", false);
			DogAnim[5].SetBool("rest", true);
			yield return new WaitForSeconds(dogActiveTime);
			DogAnim[6].SetBool("standup", true);
		}
		nextbtn.interactable = true;
		previousbtn.interactable = true;
		// Stores the coroutine handle so the next slot change can stop it.
		StartCoroutine(barking = dogbarking());
	}

	/// <summary>
	/// Plays the bark prefab 1.5 s after a dog stands up, only when "Sound" is 1, and destroys it
	/// after its clip length.
	/// </summary>
	IEnumerator dogbarking()
	{
		yield return new WaitForSeconds(1.5f);
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			GameObject barking = Instantiate(DogBarking, transform.position, transform.rotation);
			Destroy(barking, barking.transform.GetComponent<AudioSource>().clip.length);
		}
	}

	/// <summary>
	/// Subtracts the dog price without a balance check; buyDog compares coins against the price
	/// before calling it.
	/// </summary>
	void updateCash(int price)
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - price);
	}

	/// <summary>
	/// Buys slot Index for dogPrice[Index-1], and only if the previous slot is already owned, so
	/// dogs must be bought in order. The base speed key is written on every call, even when the
	/// purchase is refused. If coins are short the buy popup opens; otherwise, if the previous dog
	/// is still for sale, the dog popup opens. A successful purchase increments "PlayerDogs", which
	/// Start uses to rebuild ownership.
	/// </summary>
	public void buyDog(int Index)
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (AdsManager.datePassed)
			{
				// The ad is requested before the purchase is checked, so it is shown whether or
				// not the purchase succeeds.
				AdsManager.instance.ShowAd(AdSets.AdSet1);
			}
		}

		PlayButtonPressSound();

		switch (Index)
		{
			case 1:
				PlayerPrefs.SetFloat("SheepDogSpeed", 6.5f);
				if (PlayerPrefs.GetInt("TotalCoins") >= dogPrice[0] && !(buy[0].activeInHierarchy))
				{ 
					PriceImage[1].SetActive(false);
					UpgradePriceImage[1].SetActive(true);
					// Slot 1 is priced from table 1, matching UpgradeDogFeatures; slots 2 to 4 use
					// table 2 and slots 5 and 6 use table 3, each starting at level 0.
					PriceText[1].text = UpgradeCoinsAmount1[0].ToString();
					updateCash(dogPrice[0]);
					buy[1].SetActive(false);
					selectDog[1].SetActive(true);
					upgrade[1].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[0])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[0].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
			case 2:
				PlayerPrefs.SetFloat("DobermanSpeed", 7f);
				if(PlayerPrefs.GetInt("TotalCoins") >= dogPrice[1] && !(buy[1].activeInHierarchy))
				{ 
					PriceImage[2].SetActive(false);
					UpgradePriceImage[2].SetActive(true);
					PriceText[2].text = UpgradeCoinsAmount2[0].ToString();
					updateCash(dogPrice[1]);
					buy[2].SetActive(false);
					selectDog[2].SetActive(true);
					upgrade[2].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[1])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[1].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
			case 3:
				PlayerPrefs.SetFloat("GermanShepheredWhiteSpeed", 7.25f);
				if (PlayerPrefs.GetInt("TotalCoins") >= dogPrice[2] && !(buy[2].activeInHierarchy))
				{ 
					PriceImage[3].SetActive(false);
					UpgradePriceImage[3].SetActive(true);
					PriceText[3].text = UpgradeCoinsAmount2[0].ToString();
					updateCash(dogPrice[2]);
					buy[3].SetActive(false);
					selectDog[3].SetActive(true);
					upgrade[3].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[2])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[2].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
			case 4:
				PlayerPrefs.SetFloat("GermanShepheredGoldenSpeed", 7.5f);
				if (PlayerPrefs.GetInt("TotalCoins") >= dogPrice[3] && !(buy[3].activeInHierarchy))
				{ 
					PriceImage[4].SetActive(false);
					UpgradePriceImage[4].SetActive(true);
					PriceText[4].text = UpgradeCoinsAmount2[0].ToString();
					updateCash(dogPrice[3]);
					buy[4].SetActive(false);
					selectDog[4].SetActive(true);
					upgrade[4].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[3])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[3].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
			case 5:
				PlayerPrefs.SetFloat("ChartBrownSpeed", 7.75f);
				if (PlayerPrefs.GetInt("TotalCoins") >= dogPrice[4] && !(buy[4].activeInHierarchy))
				{
					PriceImage[5].SetActive(false);
					UpgradePriceImage[5].SetActive(true);
					PriceText[5].text = UpgradeCoinsAmount3[0].ToString();
					updateCash(dogPrice[4]);
					buy[5].SetActive(false);
					selectDog[5].SetActive(true);
					upgrade[5].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[4])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[4].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
			case 6:
				PlayerPrefs.SetFloat("ChartBlackSpeed", 8.25f);

				if (PlayerPrefs.GetInt("TotalCoins") >= dogPrice[5] && !(buy[5].activeInHierarchy))
				{
					PriceImage[6].SetActive(false);
					UpgradePriceImage[6].SetActive(true);
					PriceText[6].text = UpgradeCoinsAmount3[0].ToString();
					updateCash(dogPrice[5]);
					buy[6].SetActive(false);
					selectDog[6].SetActive(true);
					upgrade[6].SetActive(true);
					PlayerPrefs.SetInt("PlayerDogs", PlayerPrefs.GetInt("PlayerDogs") + 1);
				}
				else if (PlayerPrefs.GetInt("TotalCoins") < dogPrice[5])
				{ MainCamera.GetComponent<Blur>().enabled = true; Buypopup.SetActive(true); }
				else if (buy[5].activeInHierarchy)
				{ MainCamera.GetComponent<Blur>().enabled = true; Dogpopup.SetActive(true); }
				break;
		}

	}

	/// <summary>
	/// Makes slot i-1 the current dog and copies that dog's stored speed into "CurrentDogSpeed" for
	/// gameplay. It then restores the select button only on whichever other slot showed the
	/// selected marker, so select buttons of unowned slots stay hidden. Finally the new dog barks
	/// for 2.5 s.
	/// </summary>
	public void selectDogMethod(int i)
	{
		PlayButtonPressSound();

		switch (i)
		{
			case 1:
				PlayerPrefs.SetInt("CurrentDog", 0);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("DalmatianSpeed"));
				selectedDog[0].SetActive(true);
				selectDog[0].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;
			case 2:
				PlayerPrefs.SetInt("CurrentDog", 1);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("SheepDogSpeed"));
				selectedDog[1].SetActive(true);
				selectDog[1].SetActive(false);
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;

			case 3:
				PlayerPrefs.SetInt("CurrentDog", 2);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("DobermanSpeed"));
				selectedDog[2].SetActive(true);
				selectDog[2].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;

			case 4:
				PlayerPrefs.SetInt("CurrentDog", 3);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("GermanShepheredWhiteSpeed"));
				selectedDog[3].SetActive(true);
				selectDog[3].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;

			case 5:
				PlayerPrefs.SetInt("CurrentDog", 4);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("GermanShepheredGoldenSpeed"));
				selectedDog[4].SetActive(true);
				selectDog[4].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;

			case 6:
				PlayerPrefs.SetInt("CurrentDog", 5);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("ChartBrownSpeed"));
				selectedDog[5].SetActive(true);
				selectDog[5].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[6].activeInHierarchy == true)
				{
					selectedDog[6].SetActive(false);
					selectDog[6].SetActive(true);
				}
				break;

			case 7:
				PlayerPrefs.SetInt("CurrentDog", 6);
				PlayerPrefs.SetFloat("CurrentDogSpeed", PlayerPrefs.GetFloat("ChartBlackSpeed"));
				selectedDog[6].SetActive(true);
				selectDog[6].SetActive(false);
				if (selectedDog[1].activeInHierarchy == true)
				{
					selectedDog[1].SetActive(false);
					selectDog[1].SetActive(true);
				}
				if (selectedDog[2].activeInHierarchy == true)
				{
					selectedDog[2].SetActive(false);
					selectDog[2].SetActive(true);
				}
				if (selectedDog[3].activeInHierarchy == true)
				{
					selectedDog[3].SetActive(false);
					selectDog[3].SetActive(true);
				}
				if (selectedDog[4].activeInHierarchy == true)
				{
					selectedDog[4].SetActive(false);
					selectDog[4].SetActive(true);
				}
				if (selectedDog[0].activeInHierarchy == true)
				{
					selectedDog[0].SetActive(false);
					selectDog[0].SetActive(true);
				}
				if (selectedDog[5].activeInHierarchy == true)
				{
					selectedDog[5].SetActive(false);
					selectDog[5].SetActive(true);
				}
				break;
		}

		// Reads "CurrentDog" just written by the switch; any i outside 1 to 7 leaves it unchanged
		// and the old current dog barks.
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("barking", true);
		Invoke("BarkingFalse", 2.5f);
	}

	/// <summary>
	/// Looks up the current dog again when invoked, so a new selection within 2.5 s leaves the
	/// earlier dog's "barking" flag set.
	/// </summary>
	void BarkingFalse()
	{
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("barking", false);
	}

	/// <summary>
	/// Returns to scene build index 0, after requesting an ad when online and AdsManager.datePassed
	/// is true.
	/// </summary>
	public void BackToHome()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (AdsManager.datePassed)
			{
				AdsManager.instance.ShowAd(AdSets.AdSet2);
			}
		}

		PlayButtonPressSound();
		StartCoroutine(LoadAsynchronously(0));
	}

	/// <summary>
	/// Starts the exit sequence for the chosen dog: it hides the controls, opens its door and
	/// starts the camera animation. WalkNow follows after 2 s, RunNow after another 5 s, and the
	/// mode panel after 3 more, about ten seconds in all.
	/// </summary>
	public void nextPanel()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (AdsManager.datePassed)
			{
				AdsManager.instance.ShowAd(AdSets.AdSet3);
			}
		}

		PlayButtonPressSound();
		backBtn.SetActive(false);
		playBtn.SetActive(false);
		nBtn.SetActive(false);
		pBtn.SetActive(false);
		DoorAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("openDoor", true);
		CamAnim.SetBool("selectedDog", true);
		Invoke("WalkNow", 2);
	}

	/// <summary>
	/// Hides the dog's canvas, switches its animator to walking and enables its splineMove so it
	/// follows its path.
	/// </summary>
	void WalkNow()
	{
		canvas[PlayerPrefs.GetInt("CurrentDog")].SetActive(false);
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("rest",false);
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("standup", false);
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("walk", true);
		DogsSpline[PlayerPrefs.GetInt("CurrentDog")].enabled = true;
		Invoke("RunNow", 5);
	}

	/// <summary>
	/// Switches to the run animation and sets the spline speed to 7 without leaving the path.
	/// </summary>
	void RunNow()
	{
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("walk",false);
		DogAnim[PlayerPrefs.GetInt("CurrentDog")].SetBool("run", true);
		DogsSpline[PlayerPrefs.GetInt("CurrentDog")].ChangeSpeed(7);          //For slowly running
		Invoke("GameModuleSelection", 3);
	}

	/// <summary>
	/// Final step of the exit sequence; the blur stays on behind the mode panel.
	/// </summary>
	void GameModuleSelection()
	{
		GameplayTypePanel.SetActive(true); MainCamera.GetComponent<Blur>().enabled = true;
	}

	/// <summary>
	/// Swaps the mode panel for the exit confirmation and keeps the blur on.
	/// </summary>
	public void quitgame()
	{
		PlayButtonPressSound();
		GameplayTypePanel.SetActive(false);
		exitPanel.SetActive(true); MainCamera.GetComponent<Blur>().enabled = true;
	}

	public void yes()
	{
		PlayButtonPressSound();
		Application.Quit();
	}

	/// <summary>
	/// Reopens the mode panel at once but deactivates the exit panel only after one second, letting
	/// its "Hide" animation play.
	/// </summary>
	public void no()
	{
		PlayButtonPressSound();
		GameplayTypePanel.SetActive(true);
		exitPanel.GetComponent<Animator>().SetTrigger("Hide");
		Invoke("HideQuitPanel", 1);
	}

	void HideQuitPanel() { exitPanel.SetActive(false); }

	/// <summary>
	/// Start the selected game By pressing the button
	/// </summary>
	public void startgame()
	{
		PlayButtonPressSound();
		if (PlayerPrefs.GetString("GameType") == "QuickRace" || PlayerPrefs.GetString("GameType") == "BetRace")
		{
			loadingpanel.SetActive(true);
			LoadingRabbit.SetActive(false);
			Invoke("LoadRacingScene", 7);
		}
		else if (PlayerPrefs.GetString("GameType") == "QuickHunting" || PlayerPrefs.GetString("GameType") == "BetHunting") 
		{
			loadingpanel.SetActive(true);
			Invoke("LoadHuntingScene", 7);
		}
		else if (PlayerPrefs.GetString("GameType") == "QuickHuntingRace" || PlayerPrefs.GetString("GameType") == "BetHuntingRace")
		{
			loadingpanel.SetActive(true);
			Invoke("LoadHuntingRaceScene", 7);
		}
	}

	/// <summary>
	/// Show Racing and hunting gameplay options
	/// </summary>
	/// <param name="i">
	/// The number (i)
	/// 1 = racing
	/// 2 = hunting
	/// 3 = hunting race
	/// </param>
	public void GameModules(int i)
	{
		PlayButtonPressSound();
		switch (i)
		{
			case 1:
				DefaultImage.SetActive(false); 
				RacingImage.SetActive(true);
				// Showing a module also hides its bet panel and the Play button, so the player
				// must pick quick or bet mode again before starting.
				RacingModule.SetActive(true);
				HuntingImage.SetActive(false);
				HuntingModule.SetActive(false);
				HuntingRaceImage.SetActive(false);
				HuntingRaceModule.SetActive(false);
				RacingBets.SetActive(false);
				PlayButton.SetActive(false);
				break;
			case 2:
				DefaultImage.SetActive(false);
				RacingImage.SetActive(false);
				RacingModule.SetActive(false);
				HuntingImage.SetActive(true);
				HuntingModule.SetActive(true);
				HuntingRaceImage.SetActive(false);
				HuntingRaceModule.SetActive(false);
				HuntingBets.SetActive(false);
				PlayButton.SetActive(false);
				break;
			case 3:
				DefaultImage.SetActive(false);
				RacingImage.SetActive(false);
				RacingModule.SetActive(false);
				HuntingImage.SetActive(false);
				HuntingModule.SetActive(false);
				HuntingRaceImage.SetActive(true);
				HuntingRaceModule.SetActive(true);
				HuntingRaceBets.SetActive(false);
				PlayButton.SetActive(false);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Select the quick game type without a bet
	/// </summary>
	/// <param name="i">
	/// (i) for Quick Game Module Identification
	/// </param>
	public void QuickMode(int i)
	{
		PlayButtonPressSound();
		switch (i)
		{
			case 1:
				PlayerPrefs.SetString("GameType", "QuickRace");
				PlayButton.SetActive(true);
				RacingBets.SetActive(false);
				break;
			case 2:
				PlayerPrefs.SetString("GameType", "QuickHunting");
				PlayButton.SetActive(true);
				HuntingBets.SetActive(false);
				break;
			case 3:
				PlayerPrefs.SetString("GameType", "QuickHuntingRace");
				PlayButton.SetActive(true);
				HuntingRaceBets.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Show Bet amount(coins) for betting
	/// </summary>
	/// <param name="i"></param>
	public void BetMode(int i)
	{
		PlayButtonPressSound();
		switch (i)
		{
			case 1:
				Debug.Log(i);
				PlayerPrefs.SetString("GameType", "BetRace");
				RacingBets.SetActive(true);
				PlayButton.SetActive(false);
				break;
			case 2:
				Debug.Log(i);
				PlayerPrefs.SetString("GameType", "BetHunting");
				HuntingBets.SetActive(true);
				PlayButton.SetActive(false);
				break;
			case 3:
				Debug.Log(i);
				PlayerPrefs.SetString("GameType", "BetHuntingRace");
				HuntingRaceBets.SetActive(true);
				PlayButton.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Select the betting amount
	/// </summary>
	/// <param name="i"></param>
	public void SelectBet(int i)
	{
		PlayButtonPressSound();
		switch (i)
		{
			case 1:
				if (PlayerPrefs.GetInt("TotalCoins") >= 50) { PlayerPrefs.SetInt("RaceBet", 50); PlayButton.SetActive(true); }
				else { PlayButton.SetActive(false); MainCamera.GetComponent<Blur>().enabled = true; Betpopup.SetActive(true); }
				break;
			case 2:
				if (PlayerPrefs.GetInt("TotalCoins") >= 100) { PlayerPrefs.SetInt("RaceBet", 100); PlayButton.SetActive(true); }
				else { PlayButton.SetActive(false); MainCamera.GetComponent<Blur>().enabled = true; Betpopup.SetActive(true); }
				break;
			case 3:
				if (PlayerPrefs.GetInt("TotalCoins") >= 250) { PlayerPrefs.SetInt("RaceBet", 250); PlayButton.SetActive(true); }
				else { PlayButton.SetActive(false); MainCamera.GetComponent<Blur>().enabled = true; Betpopup.SetActive(true); }
				break;
			case 4:
				if (PlayerPrefs.GetInt("TotalCoins") >= 500) { PlayerPrefs.SetInt("RaceBet", 500); PlayButton.SetActive(true); }
				else { PlayButton.SetActive(false); MainCamera.GetComponent<Blur>().enabled = true; Betpopup.SetActive(true); }
				break;
			case 5:
				if (PlayerPrefs.GetInt("TotalCoins") >= 1000) { PlayerPrefs.SetInt("RaceBet", 1000); PlayButton.SetActive(true); }
				else { PlayButton.SetActive(false); MainCamera.GetComponent<Blur>().enabled = true; Betpopup.SetActive(true); }
				break;

		}
	}

	/// <summary>
	/// Parameterless wrappers so startgame can schedule each scene load through Invoke.
	/// </summary>
	void LoadRacingScene() { StartCoroutine(LoadAsynchronously(2)); }
	void LoadHuntingScene() { StartCoroutine(LoadAsynchronously(3)); }
	void LoadHuntingRaceScene() { StartCoroutine(LoadAsynchronously(4)); }

	/// <summary>
	/// The parameter index refers to a scene build index and hides the field of the same name. The
	/// loop yields one frame at a time until the load reports done, so the coroutine ends when the
	/// scene switch completes.
	/// </summary>
	IEnumerator LoadAsynchronously(int index)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(index);

		while (!operation.isDone)
		{

			yield return null;
		}
	}
}
