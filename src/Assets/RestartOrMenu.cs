/*
 * Shows one menu panel at a time, chosen again every frame from Globals.instanace.WhichMenuPage,
 * which the RestartGame button handlers set. Pages 1 to 5 map to the restart, settings, upgrade,
 * tournament and game-play description panels, and any other value falls back to the restart
 * panel. In a locked game whose BuildMode is "ANDROID", it also writes store download text onto
 * the four upgrade buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartOrMenu : MonoBehaviour {
	public GameObject RestartPanel;
	public GameObject SettingsPanel;
	public GameObject UpgradePanel;
	public GameObject TournamentPanel;
	public GameObject GamePlayDescPanel;
	public Text UpgradeButtonText1;
	public Text UpgradeButtonText2;
	public Text UpgradeButtonText3;
	public Text UpgradeButtonText4;
	public Slider BlitzSlider;
	/// <summary>
	/// Counts slider syncs, so the blitz slider is set from BlitzMode only once per instance and
	/// later user changes are not overwritten every frame.
	/// </summary>
	private int i;


	// Use this for initialization
	void Start () {
	
	}
	string upgradeText;
	// Update is called once per frame
	void Update () {
		// The text is chosen by isIOS and written again every frame while both conditions hold.
		if (Globals.instanace.LockedGame && Globals.instanace.BuildMode=="ANDROID") {
			if (Globals.instanace.isIOS) {
				upgradeText = "Download 'IxnoRaPlus' from App Store";
			} else {
				upgradeText = "Download 'IxnoRaPlus' from Google Play";
			}
			UpgradeButtonText1.text = upgradeText;
			UpgradeButtonText2.text = upgradeText;
			UpgradeButtonText3.text = upgradeText;
			UpgradeButtonText4.text = upgradeText;
		}
		if(Globals.instanace.WhichMenuPage==1){
			RestartPanel.SetActive(true);
			SettingsPanel.SetActive(false);
			UpgradePanel.SetActive(false);
			TournamentPanel.SetActive(false);
			GamePlayDescPanel.SetActive(false);
			//-------------------
			//   blitz mode
			//--------------------
			if (Globals.instanace.TournamentComplete==1) {
				BlitzSlider.gameObject.SetActive(true);
				if (i<1)
				{
					if (Globals.instanace.BlitzMode) {
						BlitzSlider.value = 1f;
					} else {
						BlitzSlider.value = 0f;
					}
					i++;
				}
			} else {
				BlitzSlider.gameObject.SetActive(false);
			}
			// end blitz ---
		}else if(Globals.instanace.WhichMenuPage==2){
			RestartPanel.SetActive(false);
			SettingsPanel.SetActive(true);
			UpgradePanel.SetActive(false);
			TournamentPanel.SetActive(false);
			GamePlayDescPanel.SetActive(false);
		}else if (Globals.instanace.WhichMenuPage == 3) {
			RestartPanel.SetActive(false);
			SettingsPanel.SetActive(false);
			UpgradePanel.SetActive(true);
			TournamentPanel.SetActive(false);
			GamePlayDescPanel.SetActive(false);
		}else if (Globals.instanace.WhichMenuPage == 4) {
			RestartPanel.SetActive(false);
			SettingsPanel.SetActive(false);
			UpgradePanel.SetActive(false);
			TournamentPanel.SetActive(true);
			GamePlayDescPanel.SetActive(false);
		}else if (Globals.instanace.WhichMenuPage == 5) {
			RestartPanel.SetActive(false);
			SettingsPanel.SetActive(false);
			UpgradePanel.SetActive(false);
			TournamentPanel.SetActive(false);
			GamePlayDescPanel.SetActive(true);
		} else
		{
			RestartPanel.SetActive(true);
			SettingsPanel.SetActive(false);
			UpgradePanel.SetActive(false);
			TournamentPanel.SetActive(false);
		}
	}
}
