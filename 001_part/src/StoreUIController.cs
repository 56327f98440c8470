/*
 * Runs a gun store screen: it shows prices and stat sliders for each gun, steps through guns, buys
 * them with coins and marks one as equipped. Coins live in the PlayerPrefs key "totalCoins", which
 * is shown every frame and changed through getCash and addCash. A purchase writes "gunN" as
 * "purchased", and equipping writes "equipped" and "curGun". currentSelectedGun is the shared
 * index into every per-gun array. Mission progress read in Start decides whether the equip buttons
 * for guns 1 and 2 appear.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoreUIController : MonoBehaviour {

	[Header("********** Guns Prices **********")]

	[Space(10)]
	public Text gun1_price;
	public Text gun2_price;
	public Text gun3_price;
	public Text gun4_price;

	[Space(10)]
	[Header("********** Guns Details **********")]
	[Space(10)]
	public Image[] gunImages;

	public Slider Damage;
	public Slider Range;
	public Slider Stability;
	public Slider MaxZoom;
	public Slider MagzineSize;
	public Slider Relaod;

	/// <summary>
	/// Indexed by currentSelectedGun. Start reads entries 0 through 3 into the four price labels,
	/// so the serialized array needs at least four entries.
	/// </summary>
	public int[] gunPrices = {0,1500,2500};

	public Image[] lockImg;
	public Image[] buyImg;

	/// <summary>
	/// Starts at 0, the first gun. nextGun and previousGun keep it between 0 and gunImages.Length -
	/// 1.
	/// </summary>
	private int currentSelectedGun;

	public Image[] equip;
	public Image[] equipped;

	public GameObject notEnoughCoins;

	public Text totalScore;
	/// <summary>
	/// Read once in Start and not refreshed while the screen is open. A value of 6 or more makes
	/// the equip buttons for gun 1 (mission one) or gun 2 (mission two) appear.
	/// </summary>
	private int curMissionOne;
	private int curMissionTwo;
	void Awake(){
		// Awake runs before anything can change currentSelectedGun, so only the gun 0 branch of
		// checkGunStatus can match here.
		checkGunStatus();
	}

	void checkGunStatus(){
		// "equipped" is a single flag shared by all guns, not stored per gun.
		if (currentSelectedGun == 0 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [0].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 1 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [1].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 2 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [2].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 3 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [3].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
		
		}

	}


	void Start(){
	
		gun1_price.text=gunPrices[0].ToString();
		gun2_price.text=gunPrices[1].ToString();
		gun3_price.text=gunPrices[2].ToString();
		gun4_price.text=gunPrices[3].ToString();
		curMissionOne=PlayerPrefs.GetInt ("MaxLevels", 0);
		curMissionTwo=PlayerPrefs.GetInt ("MaxLevelstwo", 0);

	}
	void Update(){
		// Refreshed every frame, so coins added elsewhere, such as ad rewards written to
		// "totalCoins", appear without any callback.
		totalScore.text = getTotalCash ().ToString ();
	}

	/// <summary>
	/// This overload only changes which gun's stats are previewed; the parameterless selectGun is
	/// the one that equips.
	/// </summary>
	public void selectGun(int id) {
		currentSelectedGun = id;
		showGunProperties (currentSelectedGun);
	}

	/// <summary>
	/// Any id outside 0 to 3 leaves the sliders showing the previous gun's stats.
	/// </summary>
	void showGunProperties(int id){
		if (id == 0) {

			Damage.value = 0.5f;
			Stability.value = 0.2f;
			Range.value = 0.6f;
			MaxZoom.value = 0.7f;
			Relaod.value = 0.3f;
			MagzineSize.value = 0.1f;
		
		} else if(id == 1) {
			Damage.value = 0.5f;
			Stability.value = 0.5f;
			Range.value = 0.5f;
			MaxZoom.value = 0.5f;
			Relaod.value = 0.5f;
			MagzineSize.value = 0.3f;
		
		}else if(id == 2) {
			Damage.value = 0.8f;
			Stability.value = 0.7f;
			Range.value = 0.9f;
			MaxZoom.value = 0.99f;
			Relaod.value = 0.99f;
			MagzineSize.value = 0.4f;

		}else if(id == 3) {
			Damage.value = 0.99f;
			Stability.value = 0.9f;
			Range.value = 0.99f;
			MaxZoom.value = 0.99f;
			Relaod.value = 0.99f;
			MagzineSize.value = 0.5f;

		}

	}
	public void purchaseGun() {
		int total = PlayerPrefs.GetInt ("totalCoins", 0);
		// When coins fall short, only the message is shown and nothing is deducted. Index 0 has no
		// purchase branch. Example: with 2000 coins, gun 2 at 2500 shows the message, while gun 1
		// at 1500 leaves 500 and stores "gun2". Keys are one higher than the index.
		if (total < gunPrices [currentSelectedGun]) {
			notEnoughCoins.SetActive (true);
		
		}else if (currentSelectedGun == 1) {
			getCash (gunPrices [currentSelectedGun]);
			lockImg [currentSelectedGun].gameObject.SetActive (false);
			buyImg [currentSelectedGun].gameObject.SetActive (false);
			PlayerPrefs.SetString ("gun2", "purchased");
			} else if (currentSelectedGun == 2) {
			getCash (gunPrices [currentSelectedGun]);
			lockImg [currentSelectedGun].gameObject.SetActive (false);
			buyImg [currentSelectedGun].gameObject.SetActive (false);
			PlayerPrefs.SetString ("gun3", "purchased");
			} else if (currentSelectedGun == 3) {
			getCash (gunPrices [currentSelectedGun]);
			lockImg [currentSelectedGun].gameObject.SetActive (false);
			buyImg [currentSelectedGun].gameObject.SetActive (false);
			PlayerPrefs.SetString ("gun4", "purchased");
			}
		
	}
	public void selectGun() {
		
		// Equipping hides this gun's equip button and shows its equipped marker. It then re-shows
		// the other guns' equip buttons: gun 3 always, and guns 1 and 2 only when their mission
		// value is 6 or more.
		equip [currentSelectedGun].gameObject.SetActive (false);
		PlayerPrefs.SetString ("equipped", "true");
		if (currentSelectedGun == 0 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [0].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
		
			if (curMissionOne >=6){
				equip [1].gameObject.SetActive (true);
			}
			if (curMissionTwo >=6) {
				equip [2].gameObject.SetActive (true);
			}
			equip [3].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 1 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [1].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
			equip [0].gameObject.SetActive (true);
			if (curMissionTwo >= 6) {
				equip [2].gameObject.SetActive (true);
			}
			equip [3].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 2 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [2].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
			equip [0].gameObject.SetActive (true);
			if (curMissionOne >=6){
				equip [1].gameObject.SetActive (true);
			}
			equip [3].gameObject.SetActive (true);
		
		} else if(currentSelectedGun == 3 && PlayerPrefs.GetString ("equipped") == "true") {
			equip [3].gameObject.SetActive (false);
			equipped [currentSelectedGun].gameObject.SetActive (true);
			equip [0].gameObject.SetActive (true);
			if (curMissionOne >=6){
				equip [1].gameObject.SetActive (true);
			}
			if (curMissionTwo >=6) {
				equip [2].gameObject.SetActive (true);
			}
		
		}
		// Stores the equipped gun as its array index, 0 to 3.
		PlayerPrefs.SetInt ("curGun", currentSelectedGun);
	}
	public void nextGun(){
		if (currentSelectedGun >= gunImages.Length - 1) {
			return;
		}
		gunImages [currentSelectedGun].gameObject.SetActive (false);
		currentSelectedGun += 1;
		// Only gun index 3 checks a purchase flag here; when "gun4" is purchased, its buy and lock
		// images are hidden.
		if (currentSelectedGun == 3 && PlayerPrefs.GetString ("gun4") == "purchased") {
			buyImg [currentSelectedGun].gameObject.SetActive (false);
			lockImg [currentSelectedGun].gameObject.SetActive (false);
			gunImages[currentSelectedGun].gameObject.SetActive(true);

		}  else {
			// Reached for every other step, including an unpurchased gun 3. It updates the lock
			// state of guns 1 and 2 from mission progress and shows gun 3's buy and lock images
			// whatever the index is.
			if (curMissionOne >=6){
				equip [1].gameObject.SetActive (true);
				lockImg [1].gameObject.SetActive (false);
				gunImages[currentSelectedGun].gameObject.SetActive(true);

			}
			else{
				lockImg [1].gameObject.SetActive (true);
			}
			if (curMissionTwo >=6) {
				equip [2].gameObject.SetActive (true);
				lockImg [2].gameObject.SetActive (false);
				gunImages[currentSelectedGun].gameObject.SetActive(true);

			}  else{
				lockImg [2].gameObject.SetActive (true);
			 }
			buyImg[3].gameObject.SetActive(true);
			lockImg[3].gameObject.SetActive(true);
			gunImages[currentSelectedGun].gameObject.SetActive(true);
		}
		print (currentSelectedGun);
		// Updates the stat sliders only; it does not equip the gun.
		selectGun (currentSelectedGun);
	}
	public void previousGun(){
		if (currentSelectedGun <= 0) {
			return;
		}
		gunImages [currentSelectedGun].gameObject.SetActive (false);
		currentSelectedGun -= 1;
		// Unlike nextGun, this step changes no lock, buy or equip images.
		gunImages [currentSelectedGun].gameObject.SetActive (true);
		selectGun (currentSelectedGun);

	}

	public void okPressed(){
		notEnoughCoins.SetActive (false);

	}

	public int getTotalCash(){
		return PlayerPrefs.GetInt ("totalCoins", 0);
	}
	public void addCash(int quantity){
		int total = PlayerPrefs.GetInt ("totalCoins", 0);
		PlayerPrefs.SetInt ("totalCoins", total + quantity);
	}
	/// <summary>
	/// Subtracts without any bounds check; purchaseGun compares the total with the price before it
	/// calls this.
	/// </summary>
	public void getCash(int quantity){
		int total = PlayerPrefs.GetInt ("totalCoins", 0);
		PlayerPrefs.SetInt ("totalCoins", total - quantity);
	}

}
